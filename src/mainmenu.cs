/*
 * Drives the main menu. Panels fade with TweenAlpha and are hidden by a delayed Invoke, the theme
 * choice is stored in ATM for the level buttons, and scenes load through LOADER's loadingCode.
 * Awake keeps theme 1 unlocked, removes the level sound object and counts launches toward the rate
 * popup. Start fills the per-theme progress labels and picks a language on the first run.
 */
using UnityEngine;

public class mainmenu : MonoBehaviour {
	[Header ("GUi panels")]
	
	public GameObject settingPanel;
	public GameObject infoPanel;
	public GameObject levelSelectPanel;
	
	public UILabel tm01_info;
	public UILabel tm02_info;
	public UILabel tm03_info;
	
	public GameObject ratePopup;
	
	
	GameObject LOADER;
	

	

	appnext.Interstitial interstitial;
	appnext.FullscreenVideo video;


	void Awake()
	{
		// Counting stops once clickRate sets RATE. Until then OPNCOUNT rises by one per menu load,
		// and the popup appears on the load that finds it at 10, which is the 11th, and the count
		// resets.
		if(PlayerPrefs.GetInt("RATE",0)==0)
		{
			int a=PlayerPrefs.GetInt("OPNCOUNT",0);
			if(a==10){PlayerPrefs.SetInt("OPNCOUNT",0);ratePopup.SetActive(true);}else{PlayerPrefs.SetInt("OPNCOUNT",a+1);}
		}



		if(GameObject.Find("DontDestroySound")==null){
			
		}
		
		else{
			
			// Removes the sound object that levelControl creates and names DontDestroySound, so no
			// copy of it stays in the menu.
			Destroy(GameObject.Find("DontDestroySound"));

		}


		// Theme 1 and its first level are always unlocked, so initInfos and CheckTheme always find
		// at least one key.
		PlayerPrefs.SetInt("T1",1);
		PlayerPrefs.SetInt("1_1",1);
		
		LOADER=GameObject.Find("LOADER");
		
	}
	
	void Start()
	{
		initInfos();


		// SETLANGUAGE makes this block run only once, and later runs leave Localization.language
		// untouched here; system languages not listed fall back to English.
		if(PlayerPrefs.GetInt("SETLANGUAGE",0)==0)
		{
			PlayerPrefs.SetInt("SETLANGUAGE",1);

			
			if(Application.systemLanguage==SystemLanguage.Turkish)
			{
				Localization.language=SystemLanguage.Turkish.ToString();
			}
			else if(Application.systemLanguage==SystemLanguage.English)
			{
				Localization.language=SystemLanguage.English.ToString();
			}
			else if(Application.systemLanguage==SystemLanguage.Portuguese)
			{
				Localization.language=SystemLanguage.Portuguese.ToString();
			}
			
			else if(Application.systemLanguage==SystemLanguage.Russian)
			{
				Localization.language=SystemLanguage.Russian.ToString();
			}
			else if(Application.systemLanguage==SystemLanguage.Spanish)
			{
				Localization.language=SystemLanguage.Spanish.ToString();
			}
			else if(Application.systemLanguage==SystemLanguage.French)
			{
				Localization.language=SystemLanguage.French.ToString();
			}
			else if(Application.systemLanguage==SystemLanguage.Italian)
			{
				Localization.language=SystemLanguage.Italian.ToString();
			}
			else if(Application.systemLanguage==SystemLanguage.German)
			{
				Localization.language=SystemLanguage.German.ToString();
			}
			else 
			{
				Localization.language=SystemLanguage.English.ToString();
			}
		
		

		}
	}




	


	public void Click_OpenSetting()
	{
		settingPanel.GetComponent<TweenAlpha>().from=0f;
		settingPanel.GetComponent<TweenAlpha>().to=1f;
		settingPanel.GetComponent<TweenAlpha>().duration=0.3f;
		settingPanel.GetComponent<TweenAlpha>().ResetToBeginning();
		settingPanel.GetComponent<TweenAlpha>().Play(true);
		settingPanel.SetActive(true);
	}





	public void Click_CloseSetting()
	{
		settingPanel.GetComponent<TweenAlpha>().from=1f;
		settingPanel.GetComponent<TweenAlpha>().to=0f;
		settingPanel.GetComponent<TweenAlpha>().duration=0.3f;
		settingPanel.GetComponent<TweenAlpha>().ResetToBeginning();
		settingPanel.GetComponent<TweenAlpha>().Play(true);
		// The 0.4 s delay outlasts the 0.3 s fade, so the panel is deactivated only after it
		// reaches zero alpha; Invoke finds the method by name, so renaming it breaks the close.
		Invoke("InvokeCloseSetting",0.4f);
	}

	void InvokeCloseSetting(){settingPanel.SetActive(false);} 


	public void Click_OpenInfo()
	{
		infoPanel.GetComponent<TweenAlpha>().from=0f;
		infoPanel.GetComponent<TweenAlpha>().to=1f;
		infoPanel.GetComponent<TweenAlpha>().duration=0.3f;
		infoPanel.GetComponent<TweenAlpha>().ResetToBeginning();
		infoPanel.GetComponent<TweenAlpha>().Play(true);
		infoPanel.SetActive(true);
	}
	
	
	public void Click_CloseInfo()
	{
		infoPanel.GetComponent<TweenAlpha>().from=1f;
		infoPanel.GetComponent<TweenAlpha>().to=0f;
		infoPanel.GetComponent<TweenAlpha>().duration=0.3f;
		infoPanel.GetComponent<TweenAlpha>().ResetToBeginning();
		infoPanel.GetComponent<TweenAlpha>().Play(true);
		Invoke("InvokeCloseInfo",0.4f);
	}
	
	void InvokeCloseInfo(){infoPanel.SetActive(false);} 
	
	
	/// <summary>
	/// Stores the chosen theme, which the level buttons read, then fades the level select panel in.
	/// </summary>
	public void Click_Thm(int index)
	{
		PlayerPrefs.SetInt("ATM",index);
		
		levelSelectPanel.GetComponent<TweenAlpha>().from=0f;
		levelSelectPanel.GetComponent<TweenAlpha>().to=1f;
		levelSelectPanel.GetComponent<TweenAlpha>().duration=0.3f;
		levelSelectPanel.GetComponent<TweenAlpha>().ResetToBeginning();
		levelSelectPanel.GetComponent<TweenAlpha>().Play(true);
		levelSelectPanel.SetActive(true);
	}
	
	public void Click_CloseLevelSelect()
	{
		levelSelectPanel.GetComponent<TweenAlpha>().from=1f;
		levelSelectPanel.GetComponent<TweenAlpha>().to=0f;
		levelSelectPanel.GetComponent<TweenAlpha>().duration=0.3f;
		levelSelectPanel.GetComponent<TweenAlpha>().ResetToBeginning();
		levelSelectPanel.GetComponent<TweenAlpha>().Play(true);
		Invoke("InvokeCloseLevels",0.4f);
	}
	
	void InvokeCloseLevels(){levelSelectPanel.SetActive(false);} 


	
	public void ClickFastStart()
	{
        int a = PlayerPrefs.GetInt("ATM", 1);

        int b = PlayerPrefs.GetInt("ALV", 1);

        // Reopens the stored level, and both values default to 1; for example, ATM 2 and ALV 7
        // load "T2_L07".
        LOADER.GetComponent<loadingCode>().openLevel("T"+a.ToString()+"_L"+b.ToString("00"));

	}



	void initInfos()
	{
		if(PlayerPrefs.GetInt("T1",0)==1){
			// For each unlocked theme, counts the set keys from level 1 and writes "70/" plus the
			// count at the first gap; with all 70 set, key 71 is the gap, giving "70/70"; labels
			// of locked themes stay unchanged.
			int toplam=0;
			for(int i=1;i!=72;i++)
			{
				if(PlayerPrefs.GetInt("1_"+i.ToString(),0)==1){toplam++;}
				else{tm01_info.text="70/"+toplam.ToString();break;}
			}
		}

		if(PlayerPrefs.GetInt("T2",0)==1){
			int toplam=0;
			for(int i=1;i!=72;i++)
			{
				if(PlayerPrefs.GetInt("2_"+i.ToString(),0)==1){toplam++;}
				else{tm02_info.text="70/"+toplam.ToString();break;}
			}
		}

		if(PlayerPrefs.GetInt("T3",0)==1){
			int toplam=0;
			for(int i=1;i!=72;i++)
			{
				if(PlayerPrefs.GetInt("3_"+i.ToString(),0)==1){toplam++;}
				else{tm03_info.text="70/"+toplam.ToString();break;}
			}
		}


	}

	
	public void clickRate()
	{
		// Setting RATE stops Awake's launch counting for good, whereas clickRateClose only hides
		// the popup and counting goes on.
		PlayerPrefs.SetInt("RATE",1);
		ratePopup.SetActive(false);
		Application.OpenURL("market://details?id=com.obsaren.parking_cardriver4");
	}

	public void clickMoreGame()
	{

		serverstatics.ShowVideoAdd();

	}

	public void clickExbutton()
	{
		Application.OpenURL("market://details?id=com.obsaren.cardriver3");

	}

	public void clickRateClose()
	{
		ratePopup.SetActive(false);
	}
}
