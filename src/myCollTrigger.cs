/*
 * Sends the message named function to target whenever an object tagged collTag collides with this
 * one.
 */
using UnityEngine;

public class myCollTrigger : MonoBehaviour {


public GameObject target;
public string function;
public string collTag;




void OnCollisionEnter(Collision collision)
{
if(collision.gameObject.tag==collTag){
target.SendMessage(function);
	}
}
}
