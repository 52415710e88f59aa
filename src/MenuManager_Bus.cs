using UnityEngine.UI;
using UnityEngine;
using System.Collections;

public class MenuManager_Bus : MonoBehaviour
{
	public static MenuManager_Bus staticscript_menuMgr;					// Creating an instance of the MenuManager script
	

	#region MENU_UI
	[Header("MenuUI")]
	public GameObject mg_topBar;								   // Holds the reference of the top bar gameobject
	public GameObject mg_bottomBar;								   // Holds the reference of the Bottom bar gameobject

	public GameObject mg_btnShare;								   // Holds the reference of the Share button gameobject
	public GameObject mg_btnDailyBonus;							   // Holds the reference of the DailyBonus button gameobject

	public GameObject mg_groupTop;								   // Holds the reference of the top group gameobject
	public GameObject mg_groupBtm;								   // Holds the reference of the bottom group gameobject

	public GameObject mg_title;									   // Holds the reference of the title image
	public GameObject mg_touchText;								   // Holds the reference of the tap to start text
	public GameObject mg_touchArea;								   // Holds the reference of the Touch area
	#endregion

	#region THEMESELECTION_UI
	[Header("ThemeSelectionUI")]
	public GameObject mg_titleTS;								   // Holds the reference of the Title image of the theme selection scene
	public GameObject mg_theme1;								   // Holds the reference of the title of the Theme 1
	public GameObject mg_theme2;								   // Holds the reference of the title of the Theme 2

	public UnityEngine.UI.Image mImg_bg;						   // Holds the reference of the Background image
	public UnityEngine.UI.Image mImg_theme1;					   // Holds the reference of the Background image of the theme 1
	public UnityEngine.UI.Image mImg_theme2;					   // Holds the reference of the Background image of the theme 2

	public Sprite msprite_selectTheme1;							   // Holds the reference of the Sprite of the theme 1 when selected
	public Sprite msprite_selectTheme2;							   // Holds the reference of the Sprite of the theme 2 when selected
	public Sprite msprite_deselectTheme1;						   // Holds the reference of the Sprite of the theme 1 when unselected
	public Sprite msprite_deselectTheme2;						   // Holds the reference of the Sprite of the theme 2 when unselected
	public UnityEngine.UI.Text mtext_themeLock;					   // Holds the reference of the Text that informs if the theme is locked or not 
	#endregion

	#region GARAGE_UI
	[Header("GarageUI")]
	public GameObject mg_btnNext;								   // Holds the reference of the Next Button gameobject
	public GameObject mg_btnPrev;								   // Holds the reference of the Previous Button gameobject
	public GameObject mg_busInfo;
	public GameObject mg_btnUnlockBus;							   // Holds the reference of the unlock bus Button gameobject
	public GameObject mg_buyBtn;
	public GameObject socialMediaBtn;							   // Holds the reference of the social media Button gameobject
	public GameObject mg_BtnVidReward;									// Holds the reference of the Button Video Reward gameobject
	public GameObject mg_Btn5Videos;									// Holds the reference of the Button 5 Video Reward
	#endregion

	#region LEVELSELECTION_UI
	[Header("LevelSelectionUI")]
	public GameObject mg_titleLS;
	public GameObject mg_btnUnlockLevels;						   // Holds the reference of the Unlock Levels button gameobject
	public GameObject mg_scrollContent;							   // Holds the reference of the Content of the scroll view of the level selection scene
	public GameObject mg_lvlSLider;								   // Holds the reference of the Level slider

	public SwipeControl mscript_swipeControl;					   // Holds the reference of the Swipe control script of the scene
	#endregion

	#region STORE
	[Header("Store")]
	public GameObject mg_storeUnlocks;							   // Holds the reference of the store unlocks gameobject
	public GameObject mg_storeMoney;							   // Holds the reference of the store money gameobject
	#endregion

	#region SETTINGS
	[Header("Settings")]
	public GameObject mg_settings;								   // Holds the reference of the Settings gameobject
	public UnityEngine.UI.Image mImg_alphaBg;					   // Holds the reference of the Image with alpha 0.85

	public GameObject mg_btnBack;								   // Holds the reference of the Back Button

	public UnityEngine.UI.Image mImg_btnPlay;					   // Holds the reference of the Play button
	public Sprite msprite_playOn;								   // Holds the reference of the sprite with green colour
	public Sprite msprite_playOff;								   // Holds the reference of the sprite with red colour
	#endregion

	#region DAILYBONUS
	[Header("DailyBonus Group")]
	public GameObject mg_dailyBonusPanel;						   // Holds the reference of the dailybonus gameobject
	#endregion

	#region PRIVATE_VARIABLES
	public StaticVariables.eMenuState enumTemp;					   // A temporary storage to store the state when opening the various panels
	public int mi_themesLock;									   // Stores the unlock of the two themes
	public int mi_theme2lvls;									   // Stores the count of the unlocked levels in theme 2
	public int mi_theme1lvls;									   // Stores the count of the unlocked levels in theme 1
	#endregion

	public Transform mt_rotate;
	#region TEXTS
	[Header("Text Group")]
	public Text mText_expValue;									   // Text holding the Value of the EXP
	public Text mText_moneyValue;								   // Text holding the Value of the money
	public Text mText_tapToStart;								   // Text holding the Tap to play
	public Text SignTxt;
	public bool mb_fadeOut = false;							   // To check if fade out has to be done for the text
	#endregion

	#region ABOUT
	public UnityEngine.UI.Image mImg_blockBG;
	public UnityEngine.UI.Image mImg_company;
	public UnityEngine.UI.Image mImg_about;
	#endregion
	public SwipeControl mscript_swipeHandler;

	public GameObject mg_exitGame;
	#region NetworkPopUps

	public Sprite sprite_signIn;
	public Sprite sprite_signOut;

	public Image mImg_GsignIn;

	
	public GameObject socialMediaPopup;
	public GameObject DiscountPopUpObj;
	public GameObject StoreButton;

	/// <summary>
	/// Starts at 3, so the first call passes the modulo-3 check. After that, only every third call
	/// can show the popup.
	/// </summary>
	private int DiscountCount = 3;
	#endregion

	private bool b_aboutInfo = false;

	#region AWAKE_ENABLE_DISABLE
	void OnEnable()
	{
		if(staticscript_menuMgr == null)
		{
			staticscript_menuMgr = this;											// Setting an instance of the MenuManager script
		}

		// Every panel is snapped off-screen with zero-time tweens before Start picks which one
		// animates in.
		AwakeMenuOut();
		socialMediaPopup.gameObject.SetActive (false);
		// Subscribed here and removed in OnDisable. The two must stay paired so a disabled menu
		// does not keep getting sign-in events.
		PlayGameServicesHandler.PlayGamesSignInEvent+=CheckSignIn;
	}

	public void openSocialMediaPopup()
	{
		socialMediaPopup.gameObject.SetActive (true);
	}

	public void hideSocialMediaPopup()
	{
		socialMediaPopup.gameObject.SetActive (false);
	}

	void OnDisable()
	{
		if(staticscript_menuMgr != null)
		{
			staticscript_menuMgr = null;											// Setting an instance of the MenuManager script as null
		}
		PlayGameServicesHandler.PlayGamesSignInEvent-= CheckSignIn;
	}

	/// <summary>
	/// Awake runs before Start, so the defaults exist before Start reads money, experience and
	/// level counts.
	/// </summary>
	void Awake()
	{
		PrefsCheck();																// Checking if the prefs are set properly
	}

	/// <summary>
	/// The label follows the sign-in state reported by the event: true means signed in, so the
	/// button offers sign-out.
	/// </summary>
	void CheckSignIn(bool sign)
	{
		if(sign)
		{
			SignTxt.text = "Sign Out";
		}
		else
		{
			SignTxt.text = "Sign In";
		}
	}

	public void PrivacyPolicyClick()
	{
		Application.OpenURL ("https://privacy.example/privacypolicy.html");
	}

	public void OnGplusButtonClick()
	{
		PlayGameServicesHandler.Instance.PlayGamesButtonClick();
	}

	public void OnLeaderBoardClick()
	{
		PlayGameServicesHandler.Instance.ShowLeaderBoard ();
	}

	public void OnAchievementsClick()
	{
		PlayGameServicesHandler.Instance.ShowAcheivements ();
	}

	#endregion

	#region START_UPDATE
	
	void Start()
	{
		#region UnlockbusAndLevels
		// Purchase flags are applied on every menu start. They rewrite the unlock prefs each time
		// rather than once.
		if(PlayerPrefs.GetInt("ResUnlockAllBuses")==1)
		{
			PlayerPrefs.SetString(StaticVariables.sv_sprefBusUnlocked,"11111111");
		}

		if(PlayerPrefs.GetInt("ResUnlockAllLevels")==1)
		{
			PlayerPrefs.SetInt(StaticVariables.sv_iprefsUnlockedLevels_theme1, 15);
			PlayerPrefs.SetInt(StaticVariables.sv_iprefsUnlockedLevels_theme2, 15);
		}
		if(PlayerPrefs.GetInt("ResUnlockAllBusesAndLevels")==1)
		{
			PlayerPrefs.SetString(StaticVariables.sv_sprefBusUnlocked,"11111111");
			PlayerPrefs.SetInt(StaticVariables.sv_iprefsUnlockedLevels_theme1,15);
			PlayerPrefs.SetInt(StaticVariables.sv_iprefsUnlockedLevels_theme2,15);
			// The store button is disabled once everything it sells has been bought.
			StoreButton.GetComponent<Button>().interactable=false;
		}
		if(PlayerPrefs.GetInt("LevelsAndBuses")==1 || PlayerPrefs.GetInt("Discount")==1)
		{
			StoreButton.GetComponent<Button>().interactable=false;
		}
		#endregion

		// Unity's WaitForSeconds runs on scaled time, so a time scale left at 0 by a paused game
		// would keep AlphaOffDelay and the Invoke calls below from ever firing. It is reset before
		// anything is scheduled.
		Time.timeScale = 1;
		mImg_alphaBg.color = new Color(0,0,0,0.85f);
		mscript_swipeControl.startValue = -20;

		// The state left over from an earlier scene decides the entry animation. Garage re-enters
		// the garage after 0.75 s and menu re-enters the menu after 1 s. Any other state plays the
		// title intro, with the state set to intro until TitleIn switches it to title 0.25 s
		// later.
		if(StaticVariables.enum_menuState != StaticVariables.eMenuState.garage && StaticVariables.enum_menuState != StaticVariables.eMenuState.menu)
		{
			Invoke ("TitleIn",0.25f);
			TapToStart ();
			StaticVariables.enum_menuState = StaticVariables.eMenuState.intro;
		}
		else if (StaticVariables.enum_menuState == StaticVariables.eMenuState.menu)
		{
			Invoke ("MenuIn",1);
		}
		else
		{
			Invoke("GarageIn" , 0.75f);
		}

		mi_themesLock = PlayerPrefs.GetInt(StaticVariables.sv_iprefThemeunlocked);
		mtext_themeLock.gameObject.SetActive(false);

		// These reads come after the unlock flags above have been applied, so an unlock-all
		// purchase shows up in these counts in the same run.
		mi_theme1lvls = PlayerPrefs.GetInt(StaticVariables.sv_iprefsUnlockedLevels_theme1);
		mi_theme2lvls = PlayerPrefs.GetInt(StaticVariables.sv_iprefsUnlockedLevels_theme2);						// Getting the unlocked levels of both the themes 

		mText_moneyValue.text = PlayerPrefs.GetInt(StaticVariables.sv_iprefMoney).ToString();
		mText_expValue.text = PlayerPrefs.GetInt(StaticVariables.sv_iprefExperience).ToString();
		// ShowDiscountPopUp reads AdsManager.Instance without a null check. It is scheduled only
		// inside this check, so it never runs while the instance is missing.
		if(AdsManager.Instance!=null)
		{
			AdsManager.Instance.SetStatus(ReachedPage.Menu, 0);
			Invoke("CheckSignInText",5);
			Invoke("ShowDiscountPopUp",7);
		}
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		
	}

	void FirstTimeAuthentication(){
		
		print("signin Automatically");
		
	}

	
	public void CheckSignInText()
	{
		CheckSignIn(PlayGameServicesHandler.Instance.isSignedIn);
	}

	void Update ()
	{
		if(StaticVariables.enum_menuState == StaticVariables.eMenuState.title)
		{
			// Rotate takes degrees, so this turns about one degree per second, and only while the
			// title is shown.
			mt_rotate.Rotate(Vector3.up , Time.deltaTime);
		}

		if (mImg_blockBG.color.a > 0)
		{
			// Each frame moves the alpha toward 0 by half of deltaTime. After one second about 61%
			// of the starting alpha remains, so the fade slows as it nears zero.
			mImg_blockBG.color = Color.Lerp (mImg_blockBG.color, new Color (0, 0, 0, 0), Time.deltaTime * 0.5f);
		}
		
		// Saved money is read every frame, so a write to it from anywhere shows on the next frame.
		MoneyCheck ();
	}	
	
	#endregion

	public void ShowDiscountPopUp()
	{
		// The popup needs the discount to be on and neither the bundle nor the discount already
		// bought. The counter advances even when the popup is not shown.
		if (AdsManager.Instance.isDiscountOn && PlayerPrefs.GetInt("LevelsAndBuses")==0 && PlayerPrefs.GetInt("Discount")==0 && DiscountCount % 3 == 0)
		{
			DiscountPopUpObj.SetActive(true);
		}
		DiscountCount++;
	}
	#region USER_INPUT_DETAILS
	/// <summary>
	/// The strings must match the values the UI buttons pass in. An unknown string does nothing.
	/// </summary>
	public void InputUI(string _input)
	{
		switch(_input)
		{
		case "Play" :
			if(StaticVariables.enum_menuState == StaticVariables.eMenuState.menu)
			{
				GarageIn();
			}
			else if (StaticVariables.enum_menuState == StaticVariables.eMenuState.themeSelection)
			{
				// Theme 2 goes on to level selection only when unlocked. Otherwise Play does
				// nothing and the lock text stays up.
				if(StaticVariables.sv_sthemeSelected == "Theme1")
				{
					ThemeLevelControl.staticscript_themelevel.levelImageChange(1);
					ThemeSelectionOut();
					LevelSelectionIn();
				}
				else if (StaticVariables.sv_sthemeSelected == "Theme2" && mi_themesLock == 2)
				{
					ThemeLevelControl.staticscript_themelevel.levelImageChange(2);
					ThemeSelectionOut();
					LevelSelectionIn();
				}
			}
			else if (StaticVariables.enum_menuState == StaticVariables.eMenuState.levelUnlock)
			{
				StaticVariables.sv_ilevelSelected = mscript_swipeControl.currentValue+1;
				LoadLevel();
			}
			else if (StaticVariables.enum_menuState == StaticVariables.eMenuState.garage)
			{
				// A locked bus keeps Play from leaving the garage.
				if(VehicleSelectionHandler.staticscript_VehicleSelect.BusLockCheck()){
					StaticVariables.sv_ibusSelected = (VehicleSelectionHandler.staticscript_VehicleSelect.mi_busNumber)+1;
					GarageOut();
					ThemeSelectionIn();
				}
			}
			break;
			
		case "Back":
			if(StaticVariables.enum_menuState == StaticVariables.eMenuState.themeSelection)
			{
				ThemeSelectionOut();
				GarageIn();
			}
			else if (StaticVariables.enum_menuState == StaticVariables.eMenuState.levelUnlock)
			{
				LevelSelectionOut();
				ThemeSelectionIn();
			}
			else if (StaticVariables.enum_menuState == StaticVariables.eMenuState.garage)
			{
				GarageOut();
				MenuIn();
			}
			break;
			
		case "StoreUnlock":
			// Opening a store while a store is already up is refused. A second StoreMoneyIn would
			// otherwise save the store state into enumTemp, and closing would then leave the menu
			// stuck in that store state.
			if(StaticVariables.enum_menuState != StaticVariables.eMenuState.storeMoney && StaticVariables.enum_menuState != StaticVariables.eMenuState.storeUnlock)
			{
				StoreUnlockIn();
			}
			break;

		case "StoreMoney":
			if(StaticVariables.enum_menuState != StaticVariables.eMenuState.storeMoney && StaticVariables.enum_menuState != StaticVariables.eMenuState.storeUnlock)
			{
				StoreMoneyIn();
			}
			break;
        case "Settings":
            SettingsIn();
            break;
		case "Close":
			if(StaticVariables.enum_menuState == StaticVariables.eMenuState.storeMoney)
			{
                StoreMoneyOut();
			}
			else if (StaticVariables.enum_menuState == StaticVariables.eMenuState.storeUnlock)
			{
                StoreUnlockOut();
			}
			else if (StaticVariables.enum_menuState == StaticVariables.eMenuState.settings)
            {
                SettingsOut();
			}
			else if (StaticVariables.enum_menuState == StaticVariables.eMenuState.dailyBonus)
			{
                DailyBonusOut();
			}
			// Money is refreshed after any panel closes, since a store or bonus panel may have
			// changed it.
			MoneyCheck();
			break;

		case "Theme1":
			mImg_theme1.sprite = msprite_selectTheme1;
			mImg_theme2.sprite = msprite_deselectTheme2;
			StaticVariables.sv_sthemeSelected = "Theme1";
			// LevelLockCheck is told about the change after the theme name is set here.
			LevelLockCheck.staticscript_levelLock.SelectedTheme();
			mtext_themeLock.gameObject.SetActive(false);
			mImg_btnPlay.sprite = msprite_playOn;
			break;

		case "Theme2":
			mImg_theme2.sprite = msprite_selectTheme2;
			mImg_theme1.sprite = msprite_deselectTheme1;
			StaticVariables.sv_sthemeSelected = "Theme2";
			LevelLockCheck.staticscript_levelLock.SelectedTheme();
			// Theme 2 decides the play button colour and lock text through its unlock check. Theme
			// 1 is always playable.
			CheckThemeLock();
			break;

		case "DailyBonus":
			DailyBonusIn();
			break;
		case "About":
			// The flag lets the about fade run once. SettingsIn clears it each time the settings
			// open.
			if(b_aboutInfo == false)
			{
				b_aboutInfo = true;
				iTween.ValueTo(this.gameObject,iTween.Hash("from",1f,"to",0f,"OnUpdate","CompanyInfo","OnUpdateTarget",gameObject,"time",1));			// Fade out the Company Info
				iTween.ValueTo(this.gameObject,iTween.Hash("from",0f,"to",1f,"OnUpdate","AboutInfo","OnUpdateTarget",gameObject,"time",1));			// Fade in the About Info
			}
			break;

		case "ExitYes":
			Application.Quit ();
			break;

		case "ExitNo":
			mg_exitGame.SetActive (false);
			// Going back to the menu state lets the next exit request be handled again.
			StaticVariables.enum_menuState = StaticVariables.eMenuState.menu;
			break;
		}
	}	
	#endregion

	#region MAIN_MENU
	public void TitleIn()
	{
		StaticVariables.enum_menuState = StaticVariables.eMenuState.title;
		SoundManager.staticscript_soundMgr.MenuMusic ();
		mg_touchArea.SetActive(true);
		iTween.ScaleTo(mg_title,iTween.Hash("x",1 , "y" , 1 , "time" , 0.5 , "easetype" , iTween.EaseType.easeOutBounce , "islocal" , true));			// Scale the title image to 1
		iTween.ScaleTo(mg_touchText,iTween.Hash("x",1 , "y" , 1 , "time" , 0.5 , "easetype" , iTween.EaseType.easeOutBounce , "islocal" , true));		// Scale the Tap_to_start text to 1
	}

	public void TitleOut()
	{
		// Stops the looping tap-text fade started by TapToStart under the name "Tap". Without this
		// it would keep running after the title has left.
		iTween.StopByName("Tap");																					// Stopping the tween with the name Tap
        iTween.ScaleTo(mg_title,iTween.Hash("x" , 0 , "y" , 0 , "time" , 0.5 , "easetype" , iTween.EaseType.linear , "islocal" , true));				// Scale all the things to 0
        iTween.ScaleTo(mg_touchText,iTween.Hash("x" , 0 , "y" , 0 , "time" , 0.5 , "easetype" , iTween.EaseType.linear , "islocal" , true));	
		mg_touchArea.SetActive(false);
		
		// The menu comes in once the 0.5 s title scale-out has finished.
		Invoke ("MenuIn" , 0.5f);
	}

	public void TapToStart()
	{
			// Loops between 0 and 1 until it is stopped by name. Fade receives each value as the
			// text alpha.
			iTween.ValueTo(this.gameObject , iTween.Hash("Name" , "Tap" , "from" , 0f , "to" , 1f , "OnUpdate"  , "Fade" , "OnUpdateTarget" , gameObject , "looptype" , 
		    iTween.LoopType.pingPong));														// Use the Tween Class to pingPong between 0 and 1 and update the Fade FUnction
	}

	void Fade(float _fadeValue)
	{
        mText_tapToStart.color = new Color(1, 1, 1, _fadeValue);														// Fade the Text in and out
	}
	public void WatchVideoClick()
	{
		AdsManager.Instance.ShowRewardedVideo(RewardType.Coins);
	}
	public void OnUnlockVeh()
	{
		AdsManager.Instance.ShowRewardedVideo(RewardType.Unlock);
	}
	public void MenuIn()
	{
		mg_groupBtm.SetActive(true);
		mg_groupTop.SetActive(true);
		VehicleSelectionHandler.staticscript_VehicleSelect.ShowBus(6) ;
		// The zero-time scale runs after a 0.5 s delay, so the back button disappears only after
		// the garage controls have gone.
		iTween.ScaleTo(mg_btnBack , iTween.Hash("x" , 0 , "y" , 0 , "time" , 0 , "delay" , 0.5f , "easetype" , iTween.EaseType.easeOutBounce , "islocal" , true));					// Scale the Back button to 0
        iTween.MoveTo(mg_topBar, iTween.Hash("y" , 0 , "time" , 0.5 , "easetype" , iTween.EaseType.easeInOutSine , "islocal" , true));																// Move Top Bar in
        iTween.MoveTo(mg_bottomBar, iTween.Hash("y" , 0 , "time" , 0.5 , "easetype" , iTween.EaseType.easeInOutSine , "islocal" , true));																// Move Bottom Bar in
        iTween.ScaleTo(mg_btnShare , iTween.Hash("x" , 1 , "y" , 1 , "time" , 1 , "delay" , 0.6f , "easetype" , iTween.EaseType.easeOutBounce , "islocal" , true));										// Scale the Share Button to 1
        iTween.ScaleTo(mg_btnDailyBonus , iTween.Hash("x" , 1 , "y" , 1 , "time" , 1 , "delay" , 0.3f , "easetype" , iTween.EaseType.easeOutBounce , "islocal" , true));								// Scale the DailyBonus button to 1
		StaticVariables.enum_menuState = StaticVariables.eMenuState.menu;
		VehicleSelectionHandler.staticscript_VehicleSelect.BtnPlayGreen();
	}

	public void MenuOut()
	{
		Debug.Log("Menu Out");
        iTween.MoveTo(mg_topBar, iTween.Hash("y" , 150 , "time" , 0.5 , "easetype" , iTween.EaseType.easeInOutSine , "islocal" , true));															// Move Top Bar out
        iTween.MoveTo(mg_bottomBar, iTween.Hash("y" , -150 , "time" , 0.5 , "easetype" , iTween.EaseType.easeInOutSine , "islocal" , true));														// Move Bottom Bar out
        iTween.ScaleTo(mg_btnShare , iTween.Hash("x" , 0 , "y" , 0,"time" , 0.5 , "easetype" , iTween.EaseType.easeOutBounce , "islocal" , true));													// Scale Share button to 0
        iTween.ScaleTo(mg_btnDailyBonus , iTween.Hash("x" , 0 , "y" , 0 , "time" , 0.5 , "easetype" , iTween.EaseType.easeOutBounce , "islocal" , true));										// Scale the DailyBonus button to 0
	}
	
	public void SettingsOut()
	{
		StaticVariables.enum_menuState = StaticVariables.eMenuState.menu;
        iTween.MoveTo(mg_settings , iTween.Hash("y" , -800, "time" , 0.5 , "easetype" , iTween.EaseType.easeInOutSine , "islocal" , true));										// Move the Settign Panel out
        // The dark overlay is hidden 0.6 s later, just after the 0.5 s slide-out ends, so it does
        // not vanish while the panel is still moving.
        StartCoroutine(AlphaOffDelay(0.6f));
	}

    public void SettingsIn()
    {
		StaticVariables.enum_menuState = StaticVariables.eMenuState.settings;
        mImg_alphaBg.gameObject.SetActive(true);
        iTween.MoveTo(mg_settings , iTween.Hash("y" , 23.7, "time" , 0.5 , "easetype" , iTween.EaseType.easeInOutSine , "islocal" , true));											// Move the Settings panel in
		iTween.ValueTo(this.gameObject,iTween.Hash("from",0f,"to",1f,"OnUpdate","CompanyInfo","OnUpdateTarget",gameObject,"time",1));			// Fade in the Company Info
		// A time of 0 hides the about image at once, while the company image fades in over one
		// second.
		iTween.ValueTo(this.gameObject,iTween.Hash("from",1f,"to",0f,"OnUpdate","AboutInfo","OnUpdateTarget",gameObject,"time",0));			// Fade out the About Info
		b_aboutInfo = false;

    }

	#endregion
	public void AboutInfo(float _fadeValue)
	{
        mImg_about.color = new Color(1, 1, 1, _fadeValue);															// Fade the image in and out
	}

	public void CompanyInfo(float _fadeValue)
	{
        mImg_company.color = new Color ( 1 , 1 , 1 , _fadeValue);														// Fade the image in and out
	}


	#region STORE
	public void StoreMoneyIn()
	{
		enumTemp = StaticVariables.enum_menuState;
		StaticVariables.enum_menuState = StaticVariables.eMenuState.storeMoney;
        iTween.MoveTo(mg_storeMoney , iTween.Hash("y" , 0 , "time" , 0.5 , "easetype" , iTween.EaseType.easeInOutSine , "islocal" , true));												// Move the Store Money Panel in
		mImg_alphaBg.gameObject.SetActive(true);
	}

	public void StoreMoneyOut()
	{
		// Restores whatever state was active before the store opened, saved in enumTemp by
		// StoreMoneyIn.
		StaticVariables.enum_menuState = enumTemp;
        iTween.MoveTo(mg_storeMoney , iTween.Hash("y" , -1500 , "time" , 0.5 , "easetype" , iTween.EaseType.easeInOutSine , "islocal" , true));												// Move the Store Money Panel out
        StartCoroutine(AlphaOffDelay(0.6f));
	}

	public void StoreUnlockIn()
	{
		enumTemp = StaticVariables.enum_menuState;
		StaticVariables.enum_menuState = StaticVariables.eMenuState.storeUnlock;
        iTween.MoveTo(mg_storeUnlocks , iTween.Hash("y" , 0 , "time" , 0.5 , "easetype" , iTween.EaseType.easeInOutSine , "islocal" , true));												// Move the Store Unlock Panel in
		mImg_alphaBg.gameObject.SetActive(true);
	}

	public void StoreUnlockOut()
	{
		// Restores whatever state was active before the store opened, saved in enumTemp by
		// StoreUnlockIn.
		StaticVariables.enum_menuState = enumTemp;
        iTween.MoveTo(mg_storeUnlocks , iTween.Hash("y" , -1500 , "time" , 0.5 , "easetype" , iTween.EaseType.easeInOutSine , "islocal" , true));											// Move the Store Unlock Panel Out
        StartCoroutine(AlphaOffDelay(1));
	}
	#endregion

	#region THEME_SELECTION
	public void ThemeSelectionIn()
	{
		mg_lvlSLider.SetActive (false);
		StaticVariables.enum_menuState = StaticVariables.eMenuState.themeSelection;
		mImg_bg.color = new Color (mImg_bg.color.r , mImg_bg.color.g , mImg_bg.color.b , 0.95f);
        iTween.MoveTo(mg_titleTS , iTween.Hash("y" , 242.39 , "time" , 0.5 , "easetype" , iTween.EaseType.easeInOutSine , "islocal" , true));													// Move the Title of the scene in
        iTween.MoveTo(mg_theme1 , iTween.Hash("x" , -188.9 , "y" , 0 , "time" , 0.5 , "easetype" , iTween.EaseType.easeInOutSine , "islocal" , true));											// Move the theme 1 image in
        iTween.MoveTo(mg_theme2 , iTween.Hash("x" , 195.94 , "y" , 0 , "time" , 0.5 , "easetype" , iTween.EaseType.easeInOutSine , "islocal" , true));											// Move the theme 2 image in
		// Theme 1 is preselected each time this screen opens, which also resets the play button
		// and lock text.
		InputUI ("Theme1");
	}

	public void ThemeSelectionOut()
	{
        iTween.MoveTo(mg_titleTS , iTween.Hash("y" , 1000 , "time" , 0.5 , "easetype" , iTween.EaseType.easeInOutSine , "islocal" , true));													// Move the Title of the scene Out
        iTween.MoveTo(mg_theme1 , iTween.Hash("x" , -800 , "y" , 0 , "time" , 0.5 , "easetype" , iTween.EaseType.easeInOutSine , "islocal" , true));											// Move the theme 1 image Out
        iTween.MoveTo(mg_theme2 , iTween.Hash("x" , 800 , "y" , 0  , "time" , 0.5 , "easetype" , iTween.EaseType.easeInOutSine , "islocal" , true , "OnComplete" , "RemoveBG" , "OnCompleteTarget" , gameObject));		// Move the theme 2 image Out
	}

	/// <summary>
	/// Runs when the theme-2 exit tween completes. The background is cleared only if the state is
	/// garage by then, meaning Back was pressed. Moving on to level selection keeps the dimmed
	/// background.
	/// </summary>
	public void RemoveBG()
	{
		if(StaticVariables.enum_menuState == StaticVariables.eMenuState.garage)
		{
			mImg_bg.color = new Color (mImg_bg.color.r , mImg_bg.color.g , mImg_bg.color.b , 0f);
		}
	}
	#endregion

	#region LEVEL_SELECTION
	public void LevelSelectionIn()
	{
		StaticVariables.enum_menuState = StaticVariables.eMenuState.levelUnlock;
		mtext_themeLock.gameObject.SetActive(false);
		// The value passed to LevelIn becomes the swipe control's current value unchanged, while
		// Play stores the current value plus one. 15 is the highest stored level, since the unlock
		// paths write 15, so it is held at 14 here.
		if(StaticVariables.sv_ilevelSelected==15) {
			StaticVariables.sv_ilevelSelected=14;
		}
		StartCoroutine (LevelIn (0.75f, StaticVariables.sv_ilevelSelected));

        iTween.MoveTo(mg_titleLS , iTween.Hash("y" , 242.39  , "time" , 0.5 , "easetype" , iTween.EaseType.easeInOutSine , "islocal" , true));													// Move the Title of the scren in
        iTween.ScaleTo(mg_btnUnlockLevels , iTween.Hash("x" , 1 , "y" , 1 , "time" , 0.5 , "easetype" , iTween.EaseType.easeOutBounce , "islocal" , true));										// Scale the Unlock Levels Button to 1
		Debug.Log("LevelSelectionUI_IN");
	}

	public void LevelSelectionOut()
	{
		// -20 matches the start value set in Start and leaves the slider at its resting position.
		mscript_swipeControl.currentValue = -20;

        iTween.MoveTo(mg_titleLS , iTween.Hash("y" , 1000, "time" , 0 , "easetype" , iTween.EaseType.easeInOutSine , "islocal" , true));															// Move the Title button Out
        iTween.ScaleTo(mg_btnUnlockLevels , iTween.Hash("x" , 0 , "y" , 0 , "time" , 0 , "easetype" , iTween.EaseType.easeOutBounce , "islocal" , true));									// Scale the Unlock Level button Out
        iTween.MoveTo(mg_scrollContent , iTween.Hash("x" , 10000 , "time" , 0 , "easetype" , iTween.EaseType.easeInOutElastic , "islocal" , true));													// Move the content of the scroll view Out

		// Skipped while in intro: AwakeMenuOut calls this during OnEnable, when the buttons have
		// already been snapped to zero.
		if(StaticVariables.enum_menuState != StaticVariables.eMenuState.intro)
		{
            iTween.ScaleTo(mg_btnShare , iTween.Hash("x" , 0 , "y" , 0 , "time" , 0.5 , "easetype" , iTween.EaseType.easeOutBounce , "islocal" , true));										// Scale the Share button out
            iTween.ScaleTo(mg_btnDailyBonus , iTween.Hash("x" , 0 , "y" , 0 , "time" , 0.5 , "easetype" , iTween.EaseType.easeOutBounce , "islocal" , true));								// Scale the DailyBonus Button out
		}

	}
	#endregion

	#region AWAKE OUT
	public void AwakeMenuOut()
	{
		mImg_alphaBg.gameObject.SetActive(false);
		mImg_bg.color = new Color (mImg_bg.color.r , mImg_bg.color.g , mImg_bg.color.b , 0f);
		mg_lvlSLider.SetActive (false);
		iTween.ScaleTo(mg_btnBack , iTween.Hash("x" , 0 , "y" , 0 , "time" , 0 , "islocal" , true));												// Scale the Back button to 0
        iTween.MoveTo(mg_topBar, iTween.Hash("y" , 150 , "time" , 0 , "islocal" , true));															// Move Top Bar out
        iTween.MoveTo(mg_bottomBar, iTween.Hash("y" , -150 , "time" , 0 , "islocal" , true));														// Move Bottom Bar out
        iTween.ScaleTo(mg_btnShare , iTween.Hash("x" , 0 , "y" , 0 , "time" , 0 , "islocal" , true));													// Scale Share button to 0
        iTween.ScaleTo(mg_btnDailyBonus , iTween.Hash("x" , 0 , "y" , 0 , "time" , 0 , "islocal" , true));										// Scale the DailyBonus button to 0
        iTween.MoveTo(mg_titleTS , iTween.Hash("y" , 1000 , "time" , 0 , "islocal" , true));															// Move the Title of the scene Out
        iTween.MoveTo(mg_theme1 , iTween.Hash("x" , -800 , "y" , 0 , "time" , 0 , "islocal" , true));											// Move the theme 1 image Out
        iTween.MoveTo(mg_theme2 , iTween.Hash("x" , 800 , "y" , 0 , "time" , 0 , "islocal" , true , "OnComplete" , "RemoveBG" , "OnCompleteTarget" , gameObject));		// Move the theme 2 image Out
        iTween.MoveTo(mg_settings , iTween.Hash("y" , -1500, "time" , 0 , "islocal" , true));														// Move the Settign Panel out
        iTween.MoveTo(mg_storeUnlocks , iTween.Hash("y" , -1500 , "time" , 0 , "islocal" , true));											// Move the Store Unlock Panel Out
        iTween.MoveTo(mg_storeMoney , iTween.Hash("y" , -1500 , "time" , 0 , "islocal" , true));												// Move the Store Money Panel out
        iTween.MoveTo(mg_dailyBonusPanel , iTween.Hash("y" , -1500 , "time" , 0 , "islocal" , true));										// Move the Daily Bonus Panel out
        iTween.ScaleTo(mg_title , iTween.Hash("x" , 0 , "y" , 0 , "time" , 0 , "islocal" , true));													// Scale Title to 0
        iTween.ScaleTo(mg_touchText , iTween.Hash("x" , 0 , "y" , 0 , "time" , 0 , "islocal" , true));												// Scale the Tap to start text to 0
        iTween.MoveTo(mg_buyBtn , iTween.Hash("x" , 832 , "time" , 0 , "islocal" , true));																// Move the Buy button out
		mg_touchArea.SetActive(false);
		// The garage and level-selection controls are hidden through their own exit methods, so
		// their off-screen positions are defined in one place.
		GarageOut();
		LevelSelectionOut();
	}
	#endregion
	#region GARAGE
	public void GarageIn()
	{
		// Coming from the menu, the top and bottom bars are already in place, so they only slide
		// in from other states.
		if(StaticVariables.enum_menuState != StaticVariables.eMenuState.menu)
		{
			iTween.MoveTo(mg_topBar, iTween.Hash("y" , 0 , "time" , 0.5 , "easetype" , iTween.EaseType.easeInOutSine , "islocal" , true));												// Move Top Bar in
			iTween.MoveTo(mg_bottomBar, iTween.Hash("y" , 0 , "time" , 0.5 , "easetype" , iTween.EaseType.easeInOutSine , "islocal" , true));												// Move Bottom Bar in
		}
		StaticVariables.enum_menuState = StaticVariables.eMenuState.garage;
		VehicleSelectionHandler.staticscript_VehicleSelect.ShowBus(StaticVariables.sv_ibusSelected);
        iTween.ScaleTo(mg_btnShare , iTween.Hash("x" , 0 , "y" , 0 , "time" , 0.5 , "easetype" , iTween.EaseType.easeOutBounce , "islocal" , true));										// Scale the Share Button to 0
        iTween.ScaleTo(mg_btnDailyBonus , iTween.Hash("x" , 0 , "y" , 0 , "time" , 0.5 , "easetype" , iTween.EaseType.easeOutBounce , "islocal" , true));								// Scale the DailyBonus button to 0
		mg_groupBtm.SetActive(false);
		mg_groupTop.SetActive(false);
		// sv_ibusSelected is stored one-based, because the Play handler saves mi_busNumber plus
		// one. One is subtracted here to get the index ShowBus takes, and a value of 0 keeps the
		// bus shown by the call above.
		if(StaticVariables.sv_ibusSelected > 0)
		{
			VehicleSelectionHandler.staticscript_VehicleSelect.ShowBus(StaticVariables.sv_ibusSelected-1) ;
		}
		
		iTween.ScaleTo(mg_btnBack , iTween.Hash("x" , 1 , "y" , 1 , "time" , 0.5 , "easetype" , iTween.EaseType.easeInOutSine , "islocal" , true));											// Scale the Back button to 1
        iTween.MoveTo(mg_btnNext, iTween.Hash("x" , 560 , "time" , 0.5 , "easetype" , iTween.EaseType.easeInOutSine , "islocal" , true));													// Move the Next button in 
        iTween.MoveTo(mg_btnPrev, iTween.Hash("x" , -560 , "time" , 0.5 , "easetype" , iTween.EaseType.easeInOutSine , "islocal" , true));													// Move the Prev button in
        iTween.ScaleTo(mg_btnUnlockBus , iTween.Hash("x" , 1 , "y" , 1 , "time" , 0.5 , "easetype" , iTween.EaseType.easeInOutSine , "islocal" , true));										// Scale the bus unlock button to 1
        iTween.ScaleTo(socialMediaBtn, iTween.Hash("x", 1, "y", 1, "time", 0.5, "easetype", iTween.EaseType.easeInOutSine, "islocal", true));           // Scale the social media button to 1
		iTween.ScaleTo(mg_BtnVidReward, iTween.Hash("x", 1, "y", 1, "time", 0.5, "easetype", iTween.EaseType.easeInOutSine, "islocal", true));           // Scale the Button Video Reward to 1
        mg_Btn5Videos.SetActive(false);																																	// Disable the Button 5 Video Reward
		iTween.MoveTo(mg_busInfo , iTween.Hash("x" , 434 , "time" , 0.5 , "easetype" , iTween.EaseType.easeInOutSine , "islocal" , true));
        iTween.MoveTo(mg_buyBtn , iTween.Hash("x" , 494.8 , "time" , 0.5 , "easetype" , iTween.EaseType.easeInOutSine , "islocal" , true));											// Move the Buy button in
		
		// Runs on every multiple of five, including a count of 0.
		if(StaticVariables.sv_ibusBuyCount % 5 == 0)
		{
			Debug.Log("Show Buy Bus Native Popup"); 
			Invoke ("UnlockBusNativeCall", 0.25f);
		}
	}

	public void GarageOut()
	{
		iTween.MoveTo(mg_btnNext , iTween.Hash("x" , 800 , "time" , 0 , "easetype" , iTween.EaseType.easeInOutSine , "islocal" , true));													// Move the Next button Out
		iTween.MoveTo(mg_btnPrev, iTween.Hash("x" , -800 , "time" , 0 , "easetype" , iTween.EaseType.easeInOutSine , "islocal" , true));												// Move the Prev button Out
        iTween.ScaleTo(mg_btnUnlockBus , iTween.Hash("x" , 0 , "y" , 0 , "time" , 0 , "easetype" , iTween.EaseType.easeInOutSine , "islocal" , true));									// Scale the Bus Unlock button Out
        iTween.ScaleTo(socialMediaBtn, iTween.Hash("x", 0, "y", 0, "time", 0, "easetype", iTween.EaseType.easeInOutSine, "islocal", true));												// Scale the social Media Button Out
		iTween.MoveTo(mg_busInfo , iTween.Hash("x" , 832 , "time" , 0 , "easetype" , iTween.EaseType.easeInOutSine , "islocal" , true));													// Move the Bus Info Out
        iTween.MoveTo(mg_buyBtn , iTween.Hash("x" , 832 , "time" , 0 , "islocal" , true));																// Move the Buy button Out
        mg_Btn5Videos.SetActive(false);																																	// Disable the Button 5 Video Reward
		iTween.ScaleTo(mg_BtnVidReward , iTween.Hash("x" , 0 , "y" , 0 , "time" , 0.5 , "easetype" , iTween.EaseType.easeInOutSine , "islocal" , true));									// Scale the Button Video Reward Out
	}
	#endregion

	#region DAILY_BONUS
	public void DailyBonusIn()
	{
		// The current state is saved so DailyBonusOut can return to it.
		enumTemp = StaticVariables.enum_menuState;
		StaticVariables.enum_menuState = StaticVariables.eMenuState.dailyBonus;
        iTween.MoveTo(mg_dailyBonusPanel , iTween.Hash("y" , 0 , "time" , 0.5 , "easetype" , iTween.EaseType.easeInOutSine , "islocal" , true));										// Move the Daily Bonus Panel in
		mImg_alphaBg.gameObject.SetActive(true);
	}

	public void DailyBonusOut()
	{
        iTween.MoveTo(mg_dailyBonusPanel , iTween.Hash("y" , -1500 , "time" , 0.5 , "easetype" , iTween.EaseType.easeInOutSine , "islocal" , true));										// Move the Daily Bonus Panel out
        StartCoroutine(AlphaOffDelay(0.6f));
		StaticVariables.enum_menuState = enumTemp;
	}
	#endregion

	#region CHECKTHEMELOCK
	public void CheckThemeLock()
	{
		// Theme 2 opens at 5000 experience or 15 unlocked theme-2 levels. Once opened, the saved
		// value 2 stays set, and the Play handler checks mi_themesLock against 2.
		if( PlayerPrefs.GetInt(StaticVariables.sv_iprefExperience) >=5000 || PlayerPrefs.GetInt(StaticVariables.sv_iprefsUnlockedLevels_theme2) >= 15)
		{
			PlayerPrefs.SetInt(StaticVariables.sv_iprefThemeunlocked,2);
			mi_themesLock = 2;
			mtext_themeLock.gameObject.SetActive(false);
			mImg_btnPlay.sprite = msprite_playOn;
		}
		else
		{
			mtext_themeLock.gameObject.SetActive(true);
			mImg_btnPlay.sprite = msprite_playOff;
		}
	}
	#endregion

	#region LEVEL_SELECTION_FUNCTIONS
	IEnumerator LevelIn(float _delay, int _current)
	{
		// The slider stays hidden until the delay passes, which outlasts the 0.5 s theme-selection
		// tweens started at the same time.
		yield return new WaitForSeconds(_delay);
		mg_lvlSLider.SetActive (true);
		// A negative value means no level to restore. The slider then jumps to the last unlocked
		// level: a stored count is one-based, so 3 unlocked levels gives current value 2.
		if(_current < 0)
		{
			if(StaticVariables.sv_sthemeSelected == "Theme1")
			{
				mscript_swipeControl.currentValue = PlayerPrefs.GetInt(StaticVariables.sv_iprefsUnlockedLevels_theme1)-1;
			}
			else if (StaticVariables.sv_sthemeSelected == "Theme2")
			{
				mscript_swipeControl.currentValue = PlayerPrefs.GetInt(StaticVariables.sv_iprefsUnlockedLevels_theme2)-1;
			}
		}
		else
		{
			mscript_swipeControl.currentValue = _current;
		}
	}

	public void LoadLevel()
	{
		if(StaticVariables.sv_sthemeSelected == "Theme1")
		{
			// Nothing loads when the selected level is above the theme's unlocked count. The Play
			// press is then ignored.
			if(StaticVariables.sv_ilevelSelected <= PlayerPrefs.GetInt(StaticVariables.sv_iprefsUnlockedLevels_theme1))
			{
				// The target scene name must be set before the loading scene is loaded.
				StaticVariables.sv_sSceneToLoad = "NightCity_levels";
				Application.LoadLevel("LoadingScene");
			}
		}
		else if (StaticVariables.sv_sthemeSelected == "Theme2")
		{
			if(StaticVariables.sv_ilevelSelected <= PlayerPrefs.GetInt(StaticVariables.sv_iprefsUnlockedLevels_theme2))
			{
				StaticVariables.sv_sSceneToLoad = "DayTown";
				Application.LoadLevel("LoadingScene");
			}
		}
	}
	#endregion



	/// <summary>
	/// Defaults are written only for missing keys, so saved progress is never overwritten. A new
	/// player starts with 1000 money, no experience and one playable level per theme.
	/// </summary>
	public void PrefsCheck()
	{
		if(!PlayerPrefs.HasKey(StaticVariables.sv_iprefExperience))
		{
			PlayerPrefs.SetInt(StaticVariables.sv_iprefExperience , 0);
		}
		if(!PlayerPrefs.HasKey(StaticVariables.sv_iprefMoney))
		{
			PlayerPrefs.SetInt(StaticVariables.sv_iprefMoney , 1000);
			Debug.LogError ("Coming Here");
		}
		if(!PlayerPrefs.HasKey (StaticVariables.sv_iprefsUnlockedLevels_theme1))
		{
			PlayerPrefs.SetInt(StaticVariables.sv_iprefsUnlockedLevels_theme1, 1 );
		}
		if(!PlayerPrefs.HasKey(StaticVariables.sv_iprefsUnlockedLevels_theme2))
		{
			PlayerPrefs.SetInt(StaticVariables.sv_iprefsUnlockedLevels_theme2, 1);
		}
		if(!PlayerPrefs.HasKey(StaticVariables.sv_sprefBusUnlocked))
		{
			PlayerPrefs.SetString(StaticVariables.sv_sprefBusUnlocked,"1000000000");
		}
	}
	
	public void MoneyCheck()
	{
		mText_moneyValue.text = PlayerPrefs.GetInt(StaticVariables.sv_iprefMoney).ToString();
	}
	
	/// <summary>
	/// Hides the dark overlay after the given delay, which lets the panel slide out over it first.
	/// </summary>
	IEnumerator AlphaOffDelay( float _delay)
	{
		yield return new WaitForSeconds(_delay);
		mImg_alphaBg.gameObject.SetActive(false);
	}

	#region MonetisationCalls
	public void UnlockBusNativeCall()
	{
	}
	#endregion

}
