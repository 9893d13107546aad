/*
 * Each click finds the LevelManager object and sends it ClickPause.
 */
using UnityEngine;

public class pauseButton : MonoBehaviour {

	GameObject LevelManager;
void OnClick()
	{
		LevelManager=GameObject.Find("LevelManager");
		LevelManager.SendMessage("ClickPause");
	}
}
