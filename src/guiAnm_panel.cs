/*
 * Fades the panel in from alpha 0 to 1 over 0.5 s, restarting its TweenAlpha from the beginning on
 * each call.
 */
using UnityEngine;

public class guiAnm_panel : MonoBehaviour {


    public void _openPanel()
    {
        GetComponent<TweenAlpha>().duration = 0.5f;
        GetComponent<TweenAlpha>().from = 0f;
        GetComponent<TweenAlpha>().to = 1f;
        GetComponent<TweenAlpha>().enabled = true;
        GetComponent<TweenAlpha>().ResetToBeginning();
        GetComponent<TweenAlpha>().Play(true);
    }
}
