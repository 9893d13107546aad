/*
 * Level select button whose GameObject name is its level number. It shows the unlock state in the
 * colour of its child named "Sprite" and, once unlocked, stores ALV and loads that level on click.
 */
using UnityEngine;

public class levelButton : MonoBehaviour {

public int levelNo;
public UILabel levelLB;
public UISprite backColor;
Color32 orange;
bool enb;
GameObject LOADER;

void Awake()
{
levelNo=System.Convert.ToInt16(gameObject.name);
levelLB.text=levelNo.ToString("00");
for(int i=0;i!=transform.childCount;i++)
{
if(transform.GetChild(i).name=="Sprite"){backColor=transform.GetChild(i).GetComponent<UISprite>();orange=backColor.color;}
}

}

void Start()
{
LOADER=GameObject.Find("LOADER");
}

void OnEnable()
{
// The key is "<ATM>_<level>", for example "2_7"; a value of 0 or no key greys the button and
// blocks clicks.
int i=PlayerPrefs.GetInt(PlayerPrefs.GetInt("ATM",0).ToString()+"_"+levelNo.ToString(),0);
if(i==0)
{
enb=false;
backColor.color=new Color32(84,84,84,255);
}
else
{
backColor.color=orange;
enb=true;
}
}




void OnClick()
{
if(enb)
{
PlayerPrefs.SetInt("ALV",levelNo);
LOADER.GetComponent<loadingCode>().openLevel("T"+PlayerPrefs.GetInt("ATM",0).ToString()+"_L"+levelNo.ToString("00"));
}
}
}
