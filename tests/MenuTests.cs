using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class MenuTests
{
	/// <summary>
	/// Run plays ceil(seconds × 30 − 0.001) frames, so frame is one frame, 0.05 s two, 0.2 s six
	/// and 0.75 s twenty-three.
	/// </summary>
	const float frame = PlayerLoop.frame;
	static VehicleSelectionHandler Vehicles { get { return VehicleSelectionHandler.staticscript_VehicleSelect; } }
	static StaticVariables.eMenuState State { get { return StaticVariables.enum_menuState; } }

	/// <summary>
	/// Resets what lasts between scenes, loads the menu scene with the given state left over and runs it.
	/// </summary>
	static MenuManager_Bus Load(StaticVariables.eMenuState state, float seconds)
	{
		// The prefs live in a file and the statics in the process, so both would otherwise carry
		// over from the test before.
		PlayerPrefs.DeleteAll();
		StaticVariables.enum_menuState = state;
		StaticVariables.sv_sthemeSelected = "Theme1";
		StaticVariables.sv_ilevelSelected = -1;
		StaticVariables.sv_ibusSelected = 0;
		StaticVariables.sv_ibusBuyCount = 0;
		StaticVariables.sv_sSceneToLoad = null;
		MenuManager_Bus menu = MenuScene.Load();
		// With seconds 0 no frame runs, so the caller can still change prefs or statics before the
		// scripts wake.
		PlayerLoop.Run(seconds);
		return menu;
	}

	[Fact]
	public void FirstStartShowsTheTitleThenTheMenu()
	{
		MenuManager_Bus menu = Load(StaticVariables.eMenuState.intro, 0.2f);
		// Six frames in, the intro is still on and the first-start values are saved: 1000 money,
		// one level per theme and a bus string starting 10, which opens the first bus and locks
		// the second.
		Assert.Equal(StaticVariables.eMenuState.intro, State);
		Assert.Equal("1000", menu.mText_moneyValue.text);
		Assert.Equal("0", menu.mText_expValue.text);
		Assert.Equal(1, PlayerPrefs.GetInt(StaticVariables.sv_iprefsUnlockedLevels_theme1));
		Assert.Equal(1, PlayerPrefs.GetInt(StaticVariables.sv_iprefsUnlockedLevels_theme2));
		Assert.StartsWith("10", PlayerPrefs.GetString(StaticVariables.sv_sprefBusUnlocked));

		PlayerLoop.Run(0.05f);
		// Two frames later the title is up with music, and the tap text's alpha changes every
		// frame.
		Assert.Equal(StaticVariables.eMenuState.title, State);
		Assert.True(SoundManager.staticscript_soundMgr.maudio_music.isPlaying);
		float alpha = menu.mText_tapToStart.color.a;
		PlayerLoop.Run(frame);
		Assert.NotEqual(alpha, menu.mText_tapToStart.color.a);

		menu.TitleOut();
		PlayerLoop.Run(0.4f);
		alpha = menu.mText_tapToStart.color.a;
		PlayerLoop.Run(frame);
		// Twelve frames after TitleOut the alpha holds still, and the state turns to menu within
		// the next two frames.
		Assert.Equal(alpha, menu.mText_tapToStart.color.a);
		Assert.Equal(StaticVariables.eMenuState.title, State);
		PlayerLoop.Run(frame * 2);
		Assert.Equal(StaticVariables.eMenuState.menu, State);

		PlayerPrefs.SetInt(StaticVariables.sv_iprefMoney, 250);
		PlayerLoop.Run(frame);
		Assert.Equal("250", menu.mText_moneyValue.text);
	}

	[Fact]
	public void ComingBackFromALevelReentersGarageOrMenu()
	{
		Load(StaticVariables.eMenuState.garage, 0);
		// Set before any frame runs, so the scene wakes with bus 3 selected.
		StaticVariables.sv_ibusSelected = 3;
		PlayerLoop.Run(0.7f);
		Assert.Equal(0, Vehicles.mi_busNumber);
		PlayerLoop.Run(0.05f);
		// The selection is one-based, so bus 3 is index 2 of the eight, and it shows between frame
		// 21 and frame 23.
		Assert.Equal(2, Vehicles.mi_busNumber);
		Assert.True(Vehicles.mg_buses[2].activeSelf);
		Assert.False(Vehicles.mg_buses[3].activeSelf);

		Load(StaticVariables.eMenuState.menu, 1);
		Assert.Equal(6, Vehicles.mi_busNumber);
		Assert.Equal(StaticVariables.eMenuState.menu, State);
	}

	[Fact]
	public void GarageLeavesOnlyWithAnUnlockedBus()
	{
		MenuManager_Bus menu = Load(StaticVariables.eMenuState.menu, 1);
		menu.InputUI("Play");
		Assert.Equal(StaticVariables.eMenuState.garage, State);
		// With the bus string starting 10, index 1 is locked and Play stays in the garage; index 0
		// is open, and its one-based number 1 becomes the selection.
		Vehicles.ShowBus(1);
		menu.InputUI("Play");
		Assert.Equal(StaticVariables.eMenuState.garage, State);
		Vehicles.ShowBus(0);
		menu.InputUI("Play");
		Assert.Equal(StaticVariables.eMenuState.themeSelection, State);
		Assert.Equal(1, StaticVariables.sv_ibusSelected);
		menu.InputUI("Back");
		menu.InputUI("Back");
		Assert.Equal(StaticVariables.eMenuState.menu, State);
	}

	[Fact]
	public void ThemeTwoOpensAt5000ExperienceWithItsOwnLevels()
	{
		MenuManager_Bus menu = Load(StaticVariables.eMenuState.menu, 1);
		menu.InputUI("Play");
		menu.InputUI("Play");
		menu.InputUI("Theme2");
		// With no experience, Theme2 shows its lock text and the off sprite, and Play keeps the
		// theme screen.
		Assert.True(menu.mtext_themeLock.gameObject.activeSelf);
		Assert.Same(menu.msprite_playOff, menu.mImg_btnPlay.sprite);
		menu.InputUI("Play");
		Assert.Equal(StaticVariables.eMenuState.themeSelection, State);

		menu.InputUI("Back");
		Assert.Equal(StaticVariables.eMenuState.garage, State);
		// Going back sets the background alpha to 0.95 at once, and it fades to 0 within 15
		// frames.
		Assert.Equal(0.95f, menu.mImg_bg.color.a);
		PlayerLoop.Run(0.5f);
		Assert.Equal(0, menu.mImg_bg.color.a);

		PlayerPrefs.SetInt(StaticVariables.sv_iprefExperience, 5000);
		PlayerPrefs.SetInt(StaticVariables.sv_iprefsUnlockedLevels_theme2, 3);
		menu.InputUI("Play");
		menu.InputUI("Theme2");
		menu.InputUI("Play");
		Assert.Equal(StaticVariables.eMenuState.levelUnlock, State);
		Assert.Same(ThemeLevelControl.staticscript_themelevel.msprite_theme2Levels[0], ThemeLevelControl.staticscript_themelevel.mImg_levels[0].sprite);
		GameObject[] locks = LevelLockCheck.staticscript_levelLock.mg_locks;
		// Three levels are open, so SelectedTheme hides lock i where i + 1 <= 3: lock 2 (level 3)
		// is hidden and lock 3 (level 4) shows.
		Assert.False(locks[2].activeSelf);
		Assert.True(locks[3].activeSelf);
	}

	[Fact]
	public void LevelSelectionLoadsOnlyUnlockedLevels()
	{
		MenuManager_Bus menu = Load(StaticVariables.eMenuState.menu, 1);
		menu.InputUI("Play");
		menu.InputUI("Play");
		menu.InputUI("Play");
		Assert.Equal(StaticVariables.eMenuState.levelUnlock, State);
		PlayerLoop.Run(0.75f);
		Assert.True(menu.mg_lvlSLider.activeSelf);
		Assert.Equal(0, menu.mscript_swipeControl.currentValue);

		menu.mscript_swipeControl.currentValue = 1;
		// Value 1 is level 2, which is locked while one level is open, so no scene is chosen.
		menu.InputUI("Play");
		Assert.Null(StaticVariables.sv_sSceneToLoad);
		menu.mscript_swipeControl.currentValue = 0;
		menu.InputUI("Play");
		Assert.Equal("NightCity_levels", StaticVariables.sv_sSceneToLoad);
		// The level's scene is stored for the loading scene, and the stub's LoadLevel records the
		// scene asked for.
		Assert.Equal("LoadingScene", Application.loadedLevelName);

		menu.InputUI("Back");
		Assert.Equal(StaticVariables.eMenuState.themeSelection, State);
		PlayerPrefs.SetInt(StaticVariables.sv_iprefExperience, 5000);
		PlayerPrefs.SetInt(StaticVariables.sv_iprefsUnlockedLevels_theme2, 15);
		StaticVariables.sv_ilevelSelected = 15;
		menu.InputUI("Theme2");
		menu.InputUI("Play");
		PlayerLoop.Run(0.75f);
		// Level 15 was the last one chosen, so the slider comes back at zero-based 14.
		Assert.Equal(14, menu.mscript_swipeControl.currentValue);
		menu.InputUI("Play");
		Assert.Equal("DayTown", StaticVariables.sv_sSceneToLoad);
	}

	[Fact]
	public void StoresReturnWhereTheyShould()
	{
		MenuManager_Bus menu = Load(StaticVariables.eMenuState.menu, 1);
		menu.InputUI("Play");
		menu.InputUI("StoreMoney");
		menu.InputUI("StoreMoney");
		menu.InputUI("StoreUnlock");
		// In the money store, a second StoreMoney and a StoreUnlock leave the state as it is, and
		// Close returns to the garage.
		Assert.Equal(StaticVariables.eMenuState.storeMoney, State);
		menu.InputUI("Close");
		Assert.Equal(StaticVariables.eMenuState.garage, State);

		menu.InputUI("StoreUnlock");
		Assert.Equal(StaticVariables.eMenuState.storeUnlock, State);
		menu.InputUI("Close");
		Assert.Equal(StaticVariables.eMenuState.garage, State);
	}

	[Fact]
	public void SettingsShowCompanyThenAboutOnce()
	{
		MenuManager_Bus menu = Load(StaticVariables.eMenuState.menu, 1);
		menu.InputUI("Settings");
		Assert.Equal(StaticVariables.eMenuState.settings, State);
		Assert.Equal(0, menu.mImg_about.color.a);
		PlayerLoop.Run(1);
		// Settings fades the company picture in over a second, while the about picture starts
		// clear.
		Assert.Equal(1, menu.mImg_company.color.a);

		menu.InputUI("About");
		PlayerLoop.Run(1);
		Assert.Equal(0, menu.mImg_company.color.a);
		Assert.Equal(1, menu.mImg_about.color.a);
		menu.InputUI("About");
		PlayerLoop.Run(0.5f);
		Assert.Equal(0, menu.mImg_company.color.a);

		menu.InputUI("Close");
		Assert.Equal(StaticVariables.eMenuState.menu, State);
		Assert.True(menu.mImg_alphaBg.gameObject.activeSelf);
		PlayerLoop.Run(0.6f);
		// The dim background stays up after Close and is hidden within 18 frames.
		Assert.False(menu.mImg_alphaBg.gameObject.activeSelf);
	}

	[Fact]
	public void DailyBonusClosesToThePreviousState()
	{
		MenuManager_Bus menu = Load(StaticVariables.eMenuState.menu, 1);
		menu.InputUI("Play");
		menu.InputUI("DailyBonus");
		Assert.Equal(StaticVariables.eMenuState.dailyBonus, State);
		menu.InputUI("Close");
		// Close returns to the garage the bonus was opened from.
		Assert.Equal(StaticVariables.eMenuState.garage, State);
	}

	[Fact]
	public void ExitNoHidesTheDialog()
	{
		MenuManager_Bus menu = Load(StaticVariables.eMenuState.garage, 1);
		menu.mg_exitGame.SetActive(true);
		menu.InputUI("ExitNo");
		Assert.False(menu.mg_exitGame.activeSelf);
		// ExitNo hides the dialog the test opened and sets the menu state, although the scene was
		// loaded in the garage state.
		Assert.Equal(StaticVariables.eMenuState.menu, State);
	}

	[Fact]
	public void PurchasesAreAppliedAtStart()
	{
		MenuManager_Bus menu = Load(StaticVariables.eMenuState.intro, 0);
		// This is written before any frame runs, so the purchase is there when the scene starts.
		PlayerPrefs.SetInt("ResUnlockAllBusesAndLevels", 1);
		PlayerLoop.Run(frame);
		Assert.Equal("11111111", PlayerPrefs.GetString(StaticVariables.sv_sprefBusUnlocked));
		Assert.Equal(15, menu.mi_theme1lvls);
		Assert.Equal(15, menu.mi_theme2lvls);
		Assert.False(menu.StoreButton.GetComponent<Button>().interactable);

		// Load wipes the prefs, so the second scene starts without the purchase.
		menu = Load(StaticVariables.eMenuState.intro, frame);
		Assert.Equal(1, menu.mi_theme2lvls);
		Assert.True(menu.StoreButton.GetComponent<Button>().interactable);
	}

	[Fact]
	public void DiscountPopupShowsAfterSevenSecondsThenEveryThirdCall()
	{
		MenuManager_Bus menu = Load(StaticVariables.eMenuState.intro, 6.9f);
		Assert.False(menu.DiscountPopUpObj.activeSelf);
		// The popup is still hidden at 207 frames and shown by 210, seven seconds in.
		PlayerLoop.Run(0.1f);
		Assert.True(menu.DiscountPopUpObj.activeSelf);
		menu.DiscountPopUpObj.SetActive(false);
		menu.ShowDiscountPopUp();
		menu.ShowDiscountPopUp();
		Assert.False(menu.DiscountPopUpObj.activeSelf);
		// Once the popup is hidden, the first two calls show nothing and the third shows it.
		menu.ShowDiscountPopUp();
		Assert.True(menu.DiscountPopUpObj.activeSelf);

		menu = Load(StaticVariables.eMenuState.intro, 0);
		PlayerPrefs.SetInt("Discount", 1);
		// With the Discount key at 1, the popup stays hidden through the same seven seconds.
		PlayerLoop.Run(7);
		Assert.False(menu.DiscountPopUpObj.activeSelf);
	}

	[Fact]
	public void SignInLabelFollowsTheSignInState()
	{
		MenuManager_Bus menu = Load(StaticVariables.eMenuState.intro, 1);
		menu.OnGplusButtonClick();
		Assert.Equal("Sign Out", menu.SignTxt.text);
		menu.OnGplusButtonClick();
		Assert.Equal("Sign In", menu.SignTxt.text);

		PlayGameServicesHandler.Instance.isSignedIn = true;
		// Setting the flag raises no event, so the label only catches up between 117 and 120
		// frames later.
		PlayerLoop.Run(3.9f);
		Assert.Equal("Sign In", menu.SignTxt.text);
		PlayerLoop.Run(0.1f);
		Assert.Equal("Sign Out", menu.SignTxt.text);

		menu.gameObject.SetActive(false);
		// SetActive(false) gave the awoken menu OnDisable, and from then on the label no longer
		// follows the sign-in event.
		PlayGameServicesHandler.Instance.PlayGamesButtonClick();
		Assert.Equal("Sign Out", menu.SignTxt.text);
	}

	[Fact]
	public void SocialMediaPopupOpensAndHides()
	{
		MenuManager_Bus menu = Load(StaticVariables.eMenuState.intro, frame);
		Assert.False(menu.socialMediaPopup.activeSelf);
		menu.openSocialMediaPopup();
		Assert.True(menu.socialMediaPopup.activeSelf);
		menu.hideSocialMediaPopup();
		Assert.False(menu.socialMediaPopup.activeSelf);
	}
}
