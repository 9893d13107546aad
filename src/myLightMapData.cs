/*
 * Serializable pair of a GameObject, prob, and a Vector4, tOfset.
 */
using UnityEngine;


[System.Serializable]
public class myLightMapData
{
public GameObject prob;
public Vector4 tOfset;
}
