/*
 * Settings screen. Awake restores four popups from stored item indices and highlights the stored
 * wheel size; each later choice is saved back as an index into its popup's items. Update applies
 * quality by pushing the stored QUALITY index into QualitySettings whenever the two differ.
 */
using UnityEngine;

public class mainsetting : MonoBehaviour {

[Header("Direksiyon")]
public UISprite big;
public UISprite medium;
public UISprite small;

[Header("Quality Setting")]
public UIPopupList qualityPopup;
public UIPopupList rtsPopup;


[Header("Controls")]
public UIPopupList controlStyle;
public UIPopupList controlSelect;
int onstartAA=0;


void Awake()
{

	{
	int t=PlayerPrefs.GetInt("QUALITY",0);
	// Each stored index must lie within items, or the indexing throws.
	qualityPopup.value=qualityPopup.items[t];
	}
	{
	int t=PlayerPrefs.GetInt("RTS",0);
	rtsPopup.value=rtsPopup.items[t];
	}
	{
	int t=PlayerPrefs.GetInt("ANCHOR",0);
	controlStyle.value=controlStyle.items[t];
	}
	{
	int t=PlayerPrefs.GetInt("CONTROL",0);
	controlSelect.value=controlSelect.items[t];
	}
	{
	// WSIZE defaults to 2, which highlights the medium sprite; any other value leaves all alphas
	// unchanged.
	int t=PlayerPrefs.GetInt("WSIZE",2);
		if(t==1){clickSize1();}
		else if(t==2){clickSize2();}
		else if(t==3){clickSize3();}
	}


}





public void SelectControlSelect()
{
	// Saves the position of the current value in items; a value not found in the list saves
	// nothing.
	for(int i=0;i!=controlSelect.items.Count;i++)
	{
		if(controlSelect.items[i]==controlSelect.value)
		{
			PlayerPrefs.SetInt("CONTROL",i);
			Debug.Log(controlSelect.value);
			return;
		}
	}
}

public void SelectControlStyle()
{
	for(int i=0;i!=controlStyle.items.Count;i++)
	{
		if(controlStyle.items[i]==controlStyle.value)
		{
			PlayerPrefs.SetInt("ANCHOR",i);
			return;
		}
	}
}

public void SelectRTS()
{
	for(int i=0;i!=rtsPopup.items.Count;i++)
	{
		if(rtsPopup.items[i]==rtsPopup.value)
		{
			PlayerPrefs.SetInt("RTS",i);
			return;
		}
	}
}



public void SelectQuality()
{
	// The first two calls only count up onstartAA and return, so only the third and later calls
	// save QUALITY.
	if(onstartAA!=2){onstartAA++;return;}

	for(int i=0;i!=qualityPopup.items.Count;i++)
	{
		if(qualityPopup.items[i]==qualityPopup.value)
		{
			PlayerPrefs.SetInt("QUALITY",i);


 			switch(i)
			{
			// Indices 0 to 2 set AA_APPLY and reload scene 0; any other index is saved without a
			// reload.
			case 0:
				PlayerPrefs.SetInt("AA_APPLY",1);
				Application.LoadLevel(0);
			break;


			case 1:
				PlayerPrefs.SetInt("AA_APPLY",1);
				Application.LoadLevel(0);
			break;
			
			
			case 2:
				PlayerPrefs.SetInt("AA_APPLY",1);
				Application.LoadLevel(0);
				break ;
			}
			
			Debug.Log("QUALITY "+QualitySettings.GetQualityLevel());
			return;
		}
	}
}







void Update()
{
int t=PlayerPrefs.GetInt("QUALITY",0);
if(QualitySettings.GetQualityLevel()!=t)
{


QualitySettings.SetQualityLevel(t);



}

}



public void clickSize1()
{
small.alpha=1;
medium.alpha=0.5f;
big.alpha=0.5f;
	PlayerPrefs.SetInt("WSIZE",1);
}
public void clickSize2()
{
small.alpha=0.5f;
medium.alpha=1f;
big.alpha=0.5f;
	PlayerPrefs.SetInt("WSIZE",2);
}
public void clickSize3()
{
small.alpha=0.5f;
medium.alpha=0.5f;
big.alpha=1f;
	PlayerPrefs.SetInt("WSIZE",3);
}
}
