/*
 * Animates a moving obstacle in an endless cycle. Start sets up the tween for anmType and
 * schedules close, close plays the return motion and schedules open, and open plays the outward
 * motion and schedules close again. Types 01 and 03 move the object with tp, while 02 and 04
 * rotate it with tr. A collision with an object tagged "car" disables the tween and cancels the
 * pending Invoke, freezing types 01 to 03; type 04 keeps cycling.
 */
using UnityEngine;

public class mechanic_anm : MonoBehaviour {

	public anm_type anmType;
public enum anm_type{mechanic_01,mechanic_02,mechanic_03,mechanic_04}

public TweenPosition tp;
public TweenRotation tr;

/// <summary>
/// Type 01 uses startPos_y and stopPos_y as local z positions, and type 03 uses them as local y.
/// </summary>
public float startPos_y;
public float stopPos_y;

public float openTime;
public float closeTime;


void Start () {

if(anmType==anm_type.mechanic_03)
{
tp.ResetToBeginning();
tp.from=new Vector3(transform.localPosition.x,startPos_y,transform.localPosition.z);
tp.to=new Vector3(transform.localPosition.x,stopPos_y,transform.localPosition.z);
tp.duration=1f;
// Start waits openTime for types 03 and 01 but closeTime for 02 and 04; after that, open always
// waits closeTime and close always waits openTime.
Invoke("close",openTime);

}
else if(anmType==anm_type.mechanic_02)
{
tr.ResetToBeginning();
tr.from=new Vector3(0,0,270);
tr.to=new Vector3(-90,0,270);
tr.duration=2;
Invoke("close",closeTime);
}
else if(anmType==anm_type.mechanic_01)
{
tp.ResetToBeginning();
tp.from=new Vector3(transform.localPosition.x,transform.localPosition.y,startPos_y);
tp.to=new Vector3(transform.localPosition.x,transform.localPosition.y,stopPos_y);
tp.duration=3;
Invoke("close",openTime);
}
else if(anmType==anm_type.mechanic_04)
{
tr.ResetToBeginning();
tr.from=new Vector3(0,0,31);
tr.to=new Vector3(0,0,0);
// Type 04 keeps the tween's existing duration, while each other type sets one in Start.
tr.PlayForward();
Invoke("close",closeTime);
}

}


void open()
{




if(anmType==anm_type.mechanic_03)
{
	tp.ResetToBeginning();
	tp.from=new Vector3(tp.from.x,startPos_y,tp.from.z);
	// tp.from was rebuilt on the line above, so x and z stay as first captured in Start.
	tp.to=new Vector3(tp.from.x,stopPos_y,tp.from.z);
	tp.PlayForward();
	Invoke("close",closeTime);
}
else if(anmType==anm_type.mechanic_02)
{
	tr.ResetToBeginning();
	tr.from=new Vector3(0,tr.from.y,tr.from.z);
	tr.to=new Vector3(-90,tr.from.y,tr.from.z);
	tr.PlayForward();
	Invoke("close",closeTime);
}
else if(anmType==anm_type.mechanic_01)
{
	tp.ResetToBeginning();
	tp.from=new Vector3(transform.localPosition.x,transform.localPosition.y,startPos_y);
	tp.to=new Vector3(transform.localPosition.x,transform.localPosition.y,stopPos_y);
	tp.PlayForward();
	Invoke("close",closeTime);
}
else if(anmType==anm_type.mechanic_04)
{

	tr.ResetToBeginning();
	tr.from=new Vector3(0,0,31);
	tr.to=new Vector3(0,0,0);
	tr.PlayForward();
	Invoke("close",closeTime);
}
}

void close()
{


if(anmType==anm_type.mechanic_03)
{
	tp.ResetToBeginning();
	tp.from=new Vector3(tp.from.x,stopPos_y,tp.from.z);
	tp.to=new Vector3(tp.from.x,startPos_y,tp.from.z);
	tp.PlayForward();
	Invoke("open",openTime);
}
else if(anmType==anm_type.mechanic_02)
{
	tr.ResetToBeginning();
	tr.from=new Vector3(-90,tr.from.y,270);
	tr.to=new Vector3(0,tr.from.y,270);
	tr.PlayForward();
	Invoke("open",openTime);
}
else if(anmType==anm_type.mechanic_01)
{
	tp.ResetToBeginning();
	tp.from=new Vector3(transform.localPosition.x,transform.localPosition.y,stopPos_y);
	tp.to=new Vector3(transform.localPosition.x,transform.localPosition.y,startPos_y);
	tp.PlayForward();
	Invoke("open",openTime);
}
else if(anmType==anm_type.mechanic_04)
{
	tr.ResetToBeginning();
	tr.from=new Vector3(0,0,0);
	tr.to=new Vector3(0,0,31);
	tr.PlayForward();
	Invoke("open",openTime);
}

}


void OnCollisionEnter(Collision collision)
{
if(collision.gameObject.tag=="car"){

	if(anmType==anm_type.mechanic_03)
	{
		tp.enabled=false;
		// CancelInvoke drops the scheduled open or close, so the cycle does not resume.
		CancelInvoke();
	}
	else if(anmType==anm_type.mechanic_02)
	{
		tr.enabled=false;
		CancelInvoke();
	}
	else if(anmType==anm_type.mechanic_01)
	{
		tp.enabled=false;
		CancelInvoke();
	}
	else if(anmType==anm_type.mechanic_04)
	{

	}

}
}

}
