/*
 * Each click finds targetName and sends it the message named function.
 */
using UnityEngine;

public class inplayButtons : MonoBehaviour {

public string targetName;
public string function;
GameObject target;
void OnClick()
{
    target = GameObject.Find(targetName);
    target.SendMessage(function);
}


}
