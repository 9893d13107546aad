/*
 * Sets the label once in Awake to "Level " plus ALV; for example, 5 gives "Level 05".
 */
using UnityEngine;

public class levelLB : MonoBehaviour {

	void Awake () {
	
		GetComponent<UILabel>().text="Level "+PlayerPrefs.GetInt("ALV",1).ToString("00");

	}
}
