/*
 * Applies the saved R, G and B for this material's name to its _Color; each channel defaults to
 * 255.
 */
using UnityEngine;

public class materialColorMemory : MonoBehaviour {

	public Material material;

	void Start()
	{

		int r=PlayerPrefs.GetInt(material.name+"_R",255);
		int g=PlayerPrefs.GetInt(material.name+"_G",255);
		int b=PlayerPrefs.GetInt(material.name+"_B",255);
		material.SetColor("_Color",new Color32((byte)r,(byte)g,(byte)b,255));

	}

}
