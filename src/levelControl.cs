/*
 * Runs one level's outcome and menu flow. A finish or a crash opens the matching panel once, and
 * progress is kept in PlayerPrefs as ALV, ATM and "<ATM>_<level>" unlock keys. Finishing or
 * skipping advances ALV and sets the next key before any Next click, so ClickNext and
 * ClickNextSkip load ALV as already stored. CheckTheme recounts the keys after each advance to
 * open themes 2 and 3.
 */
using UnityEngine;

public class levelControl : MonoBehaviour {
	
	
	[Header("GUI")]
	public GameObject GUI_onsuccess;
	public GameObject GUI_oncrash;
	public GameObject GUI_playscreen;
	public GameObject GUI_onpause;
	public GameObject GUI_setting;
	[Header("SOUND") ]
	public GameObject DontDestroySound;
	
	/// <summary>
	/// success and crash block each other, so whichever of _OnFinish or _OnCrash runs first wins;
	/// later calls only hide the play screen.
	/// </summary>
	bool success;
	bool crash;
	GameObject LOADER;
	GameObject addStatics;
	public bool sfxEn=true;
	
	

	
	
	public void _OnFinish()
	{
		GUI_playscreen.SetActive(false);
		if (crash==false &&success==false)
		{
			success=true;
			
			GUI_onsuccess.GetComponent<guiAnm_panel>()._openPanel();

			int a=PlayerPrefs.GetInt("ALV",1);

			// Below level 70 the next level is unlocked and stored; for example, ALV 12 in ATM 1
			// sets "1_13" and ALV 13. At level 70 the next theme starts at level 1 if ATM is below
			// 3; in theme 3 nothing changes.
			if(a+1!=71){ a++;PlayerPrefs.SetInt(PlayerPrefs.GetInt("ATM",1).ToString()+"_"+a.ToString(),1);PlayerPrefs.SetInt("ALV",a);CheckTheme();}
			else {

				if(PlayerPrefs.GetInt("ATM",1)<3)
				{
					a=1;
					PlayerPrefs.SetInt("ALV",1);
					PlayerPrefs.SetInt("ATM",PlayerPrefs.GetInt("ATM",1)+1);
					PlayerPrefs.SetInt(PlayerPrefs.GetInt("ATM",1).ToString()+"_"+a.ToString(),1);
					CheckTheme();
				}

			}
		
		
		}
	}
	
	
	
	public void _OnCrash(GameObject crashObject)
	{
		GUI_playscreen.SetActive(false);
		if (success==false && crash==false)
		{
			crash=true;
			GUI_oncrash.GetComponent<guiAnm_panel>()._openPanel();
		}
		
		
	}
	
	public void SfxON()
	{
		sfxEn=true;
		PlayerPrefs.SetInt("SFX",0);
	}
	
	public void SfxOFF()
	{		
		sfxEn=false;
		PlayerPrefs.SetInt("SFX",1);
	}
	
	void Start()
	{
		// SFX 0, which is also the default, means effects are on; SfxON stores that same 0.
		if(PlayerPrefs.GetInt("SFX",0)==0)
		{
			sfxEn=true;
		}
		else
		{
			sfxEn=false;
		}
		
		try
		{
			// The clone is renamed so that this Find and mainmenu's Awake can locate it; any
			// exception in this block is ignored.
			if(GameObject.Find("DontDestroySound")==null){
				
				Instantiate(DontDestroySound).name="DontDestroySound";
			
			}
			else{
				
				Debug.Log ("Var");
				
				}
		}
		catch{}
		
		
		addStatics=GameObject.Find("addStatics");
		
		LOADER=GameObject.Find("LOADER");
		
		// Throws if the scene has no object named addStatics.
		addStatics.GetComponent<serverstatics>().UpdateAds();
		
	}

	public void ClickNextSkip(bool skip=false)
	{
		int a=PlayerPrefs.GetInt("ALV",1);
		
		
		// On the final level of the last theme the main scene is loaded instead.
		if(PlayerPrefs.GetInt("ATM",1)==3 && a==70)
		{
			Application.LoadLevel("main");
			return;
		}


		// Marks the already advanced level as unlocked again before loading it; for example, ATM 2
		// and ALV 5 load "T2_L05".
		PlayerPrefs.SetInt(PlayerPrefs.GetInt("ATM",1).ToString()+"_"+a.ToString(),1);
		
		PlayerPrefs.SetInt("ALV",a);

		CheckTheme();
		
		LOADER.GetComponent<loadingCode>().openLevel("T"+PlayerPrefs.GetInt("ATM",1).ToString()+"_L"+a.ToString("00"));

	}
	
	public void ClickNext()
	{

		serverstatics.ShowInterstitial();

		int a=PlayerPrefs.GetInt("ALV",1);


		if(PlayerPrefs.GetInt("ATM",1)==3 && a==70)
		{
			Application.LoadLevel("main");
			return;
		}

		PlayerPrefs.SetInt(PlayerPrefs.GetInt("ATM",1).ToString()+"_"+a.ToString(),1);

		PlayerPrefs.SetInt("ALV",a);

		CheckTheme();

		LOADER.GetComponent<loadingCode>().openLevel("T"+PlayerPrefs.GetInt("ATM",1).ToString()+"_L"+a.ToString("00"));

	}
	 
	
	public void ClickPause()
	{
		GUI_playscreen.SetActive(false);
		GUI_onpause.GetComponent<guiAnm_panel>()._openPanel();
		GUI_onpause.SetActive(true);
	}
	public void ClickPauseContunie()
	{
		GUI_onpause.SetActive(false);
		GUI_playscreen.SetActive(true);
	}
	public void ClickMain()
	{
		LOADER.GetComponent<loadingCode>().openLevel("main");
	}
	
	public void ClickRestart()
	{

		serverstatics.ShowInterstitial();

		int a=PlayerPrefs.GetInt("ALV",1);
		LOADER.GetComponent<loadingCode>().openLevel("T"+PlayerPrefs.GetInt("ATM",1).ToString()+"_L"+a.ToString("00"));
	}


	public void ClickSkipLevel()
	{
		// ESCAPE counts the remaining skips and starts from 30; at 0 this button does nothing.
		if(PlayerPrefs.GetInt("ESCAPE",30)>0)
		{
			serverstatics.ShowVideoAdd();

			int escape=PlayerPrefs.GetInt("ESCAPE",30);
			escape--;
			PlayerPrefs.SetInt("ESCAPE",escape);


			int a=PlayerPrefs.GetInt("ALV",1);

			if(a+1!=71){ a++;PlayerPrefs.SetInt(PlayerPrefs.GetInt("ATM",1).ToString()+"_"+a.ToString(),1);PlayerPrefs.SetInt("ALV",a);CheckTheme();}
			else {
				
				if(PlayerPrefs.GetInt("ATM",1)<3)
				{
					a=1;
					PlayerPrefs.SetInt("ALV",1);
					PlayerPrefs.SetInt("ATM",PlayerPrefs.GetInt("ATM",1)+1);
					PlayerPrefs.SetInt(PlayerPrefs.GetInt("ATM",1).ToString()+"_"+a.ToString(),1);
					CheckTheme();
				}
				
			}

			// Loads the level just advanced to, without the interstitial.
			ClickNextSkip();
		}
	}
	
	
	public void ClickSetting()
	{

		GUI_playscreen.SetActive(false);
		GUI_setting.GetComponent<guiAnm_panel>()._openPanel();
		GUI_setting.SetActive(true);

	}
	public void ClickCloseSetting()
	{

		GUI_playscreen.SetActive(true);
		GUI_setting.SetActive(false);
	}



	void CheckTheme()
	{
		int toplam=0;
		// For each theme, counts the set keys from level 1 up to the first gap; keys set after a
		// gap are not counted.
		for (int m = 1; m != 4; m++) {
			for (int i = 1; i != 71; i++) {
				if (PlayerPrefs.GetInt (m.ToString () + "_" + i.ToString (), 0) == 1) {
					toplam++;
				} else {
					break;
				}
			}
		}

		// A count above 64, for example theme 1 levels 1–65, opens theme 2 and its level 1;
		// EVENT_T2 lets the analytics event go out only once.
		if (toplam > 64) {
			PlayerPrefs.SetInt ("T2", 1);
			PlayerPrefs.SetInt ("2_1", 1);
			if(PlayerPrefs.GetInt("EVENT_T2",0)==0){PlayerPrefs.SetInt("EVENT_T2",1);GoogleAnalytics.Client.SendEventHit("OPEN_THEME","THEME_02","OPEN",0,false);}
		}


		// Theme 3 needs more than 129 in total, for example all 70 levels of theme 1 plus 60 of
		// theme 2.
		if (toplam > 129) {
			PlayerPrefs.SetInt ("T3", 1);
			PlayerPrefs.SetInt ("3_1", 1);
			if(PlayerPrefs.GetInt("EVENT_T3",0)==0){PlayerPrefs.SetInt("EVENT_T3",1);GoogleAnalytics.Client.SendEventHit("OPEN_THEME","THEME_03","OPEN",0,false);}
		}
		
		Debug.Log ("Open level "+toplam.ToString());
	}
	
	
}
