/*
 * Checks the menu scripts against the shared static state. Each test makes only the objects it
 * needs, sends the host's messages by name and asserts on widgets, PlayerPrefs and what
 * Application records. GameObject.scene, PlayerPrefs, Time, The and the service classes are
 * static, so the constructor resets what the tests change, and parallel runs are turned off.
 * StartScene and Wait drive messages as Main does.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test builds its part of the menu scene as the host does; the constructor resets the
/// shared state that the tests set.
/// </summary>
public class MenuTests {
	public MenuTests() {
		// Objects of earlier tests leave the scene, so Find and toggle groups see only this test's
		// objects.
		GameObject.scene.Clear();
		// Autotune then reads as on, and any race key reads as position 0, None.
		PlayerPrefs.DeleteAll();
		// Handlers are dropped before Login and StartOffer, so buttons of earlier tests are not
		// called back.
		LoginButtons.onChangeLoginState = null;
		SpecialSalesButton.onChangedState = null;
		Auth.Login(PartnerKind.None);
		// A null offer makes ActiveOffer null whatever end time the old Time.time gives.
		SpecialSaleManager.StartOffer(null, 0f);
		Friends.GetFriends().Clear();
		ZenmerexHelper.adsRemoved = false;
		// PopupExists reads this instance.
		RateGamePopup.instance = null;
		Time.time = 0f;
		QualitySettings.SetQualityLevel(2);
		Application.LoadLevel("Menu");
		The.setup = new Setup();
		The.config = new Config();
		The.progress = new Progress();
	}

	private static T Make<T>(string name) where T : Component {
		return new GameObject(name).AddComponent<T>();
	}

	/// <summary>
	/// Sends every Awake before any Start, over a copy of the scene.
	/// </summary>
	private static void StartScene() {
		List<GameObject> made = GameObject.scene.ToList();
		made.ForEach(go => go.SendMessage("Awake"));
		made.ForEach(go => go.SendMessage("Start"));
	}

	/// <summary>
	/// One frame of the given length: Time.time moves on by it, and each active object gets Update.
	/// </summary>
	private static void Wait(float seconds) {
		Time.deltaTime = seconds;
		Time.time += seconds;
		GameObject.scene.ToList().ForEach(go => go.SendMessage("Update"));
	}

	private static OkGroupButton MakeOkGroupButton(string url) {
		OkGroupButton button = Make<OkGroupButton>("OkGroupButton");
		button.okGroupUrl = url;
		button.gameObject.SendMessage("Awake");
		return button;
	}

	[Fact]
	public void OkGroupButtonShowsForOkPartnersAndOpensTheGroup() {
		// The button is hidden with no partner. Ok and OkAndroid show it, and None hides it again.
		GameObject button = MakeOkGroupButton("https://ok.ru/group/1").gameObject;
		Assert.False(button.activeSelf);
		Auth.Login(PartnerKind.Ok);
		Assert.True(button.activeSelf);
		button.SendMessage("OnClick");
		Assert.Equal("https://ok.ru/group/1", Application.lastOpenedURL);
		Auth.Login(PartnerKind.OkAndroid);
		Assert.True(button.activeSelf);
		Auth.Login(PartnerKind.None);
		Assert.False(button.activeSelf);
	}

	[Fact]
	public void OkGroupButtonHidesInTheGameOrWithoutUrlAndStopsSyncingOnceDestroyed() {
		// Even with an Ok partner the button stays hidden in the Game scene.
		Auth.Login(PartnerKind.Ok);
		Application.LoadLevel(ScenesLogic.GameScene);
		Assert.False(MakeOkGroupButton("https://ok.ru/group/1").gameObject.activeSelf);
		Application.LoadLevel("Menu");
		OkGroupButton noUrl = MakeOkGroupButton(string.Empty);
		Assert.False(noUrl.gameObject.activeSelf);
		Assert.Empty(noUrl.okGroupButton.onClick);

		GameObject destroyed = MakeOkGroupButton("https://ok.ru/group/1").gameObject;
		// After OnDestroy the button no longer follows logins, so None leaves it shown. The object
		// stays in the scene.
		destroyed.SendMessage("OnDestroy");
		Auth.Login(PartnerKind.None);
		Assert.True(destroyed.activeSelf);
	}

	private static QualitySlider MakeQualitySlider() {
		QualitySlider quality = Make<QualitySlider>("QualitySlider");
		quality.gameObject.AddComponent<UIProgressBar>().value = 1f;
		quality.AutoDetectCheckbox = Make<UIToggle>("AutoDetect");
		quality.QualityLabel = Make<UILabel>("QualityLabel");
		quality.gameObject.SendMessage("Awake");
		return quality;
	}

	[Fact]
	public void QualityChosenOnTheSliderStaysAppliedAfterCloseAndDestroy() {
		// Level 2 reads as High. The slider at 0 changes the label at once, but the engine stays
		// at 2 until OnDisable and OnDestroy apply Low, level 0.
		QualitySlider quality = MakeQualitySlider();
		Assert.Equal("Quality: High", quality.QualityLabel.text);
		quality.slider.value = 0f;
		Assert.Equal("Quality: Low", quality.QualityLabel.text);
		Assert.Equal(2, QualitySettings.GetQualityLevel());
		quality.gameObject.SendMessage("OnDisable");
		quality.gameObject.SendMessage("OnDestroy");
		Assert.Equal(0, QualitySettings.GetQualityLevel());
	}

	[Fact]
	public void QualitySliderMapsBothEndsAndTheMiddleAndSetsTheAutoDetectFlag() {
		QualitySettings.SetQualityLevel(1);
		QualitySlider quality = MakeQualitySlider();
		// At level 1 the slider has 3 steps, one per Quality, and sits at 0.5.
		Assert.Equal(3, quality.slider.numberOfSteps);
		Assert.Equal(0.5f, quality.slider.value);
		// Each pair is a slider value and the level expected after OnDisable; 0.4 lies nearer the
		// middle, so it gives Medium.
		foreach ((float value, int level) in new[] { (0f, 0), (1f, 2), (0.4f, 1) }) {
			quality.slider.value = value;
			quality.gameObject.SendMessage("OnDisable");
			Assert.Equal(level, QualitySettings.GetQualityLevel());
		}

		// A click turns the ungrouped toggle off, and the stored autotune setting follows.
		Assert.True(quality.AutoDetectCheckbox.value);
		quality.AutoDetectCheckbox.gameObject.SendMessage("OnClick");
		Assert.False(QualityDetection.IsAutotuneQuality());
	}

	private static RaceSelector MakeRaceSelector() {
		RaceSelector selector = Make<RaceSelector>("RaceSelector");
		selector.list = Make<UIPopupList>("RaceList");
		selector.prevButton = Make<UIButton>("PrevRace");
		selector.nextButton = Make<UIButton>("NextRace");
		selector.texture = Make<UI2DSprite>("RaceIcon");
		selector.raceName = Make<UILabel>("RaceName");
		selector.unitTexture = Make<UI2DSprite>("RaceUnit");
		// Only Orcs has an icon.
		selector.raceIcons = new List<RaceIcon> { new RaceIcon { race = Race.Orcs, icon = Resources.Load<Sprite>("orcs") } };
		selector.gameObject.SendMessage("Awake");
		selector.SetPrefsKey("race");
		return selector;
	}

	[Fact]
	public void RaceSelectorStepsWrapsPicksAndStoresTheRace() {
		RaceSelector selector = MakeRaceSelector();
		Race heard = Race.None;
		selector.OnChange = race => heard = race;
		// The list is None, then the allowed races, by RaceKey. None's text is "No race".
		Assert.Equal(new[] { "RaceNone", "RaceHumans", "RaceOrcs", "RaceElves" }, selector.list.items);
		Assert.Equal("No race", selector.raceName.text);

		// Next goes to Humans and prev back to None. A positive scroll steps back and wraps to
		// Elves; a negative one steps on and wraps to None.
		selector.nextButton.gameObject.SendMessage("OnClick");
		Assert.Equal(Race.Humans, selector.GetRace());
		selector.prevButton.gameObject.SendMessage("OnClick");
		selector.prevButton.gameObject.SendMessage("OnScroll", 1f);
		Assert.Equal(Race.Elves, selector.GetRace());
		selector.list.gameObject.SendMessage("OnScroll", -1f);
		Assert.Equal(Race.None, selector.GetRace());

		selector.list.value = "RaceOrcs";
		Assert.Equal(Race.Orcs, heard);
		Assert.Equal("Orcs", selector.raceName.text);
		Assert.Equal("orcs", selector.texture.sprite2D.name);
		// Orcs is 2 in Race and Troll is 2 in MonsterKind.
		Assert.Equal(MonsterKind.Troll, selector.GetMonster());
		UI2DSprite elsewhere = Make<UI2DSprite>("Elsewhere");
		// GetPrefsTexture reads the race stored under the key and must match the selector's unit
		// image.
		RaceSelector.GetPrefsTexture(elsewhere, "race");
		Assert.Equal(selector.unitTexture.sprite2D.name, elsewhere.sprite2D.name);

		// With Elves and Orcs allowed, the list is None, Elves, Orcs. One next stores position 1,
		// and 1 - 1 = 0 gives AllowedRaces[0], Elves.
		The.setup.AllowedRaces = new List<Race> { Race.Elves, Race.Orcs };
		PlayerPrefs.DeleteAll();
		MakeRaceSelector().nextButton.gameObject.SendMessage("OnClick");
		Assert.Equal(Race.Elves, MakeRaceSelector().GetRace());
		Assert.Equal(Race.Elves, Races.GetRaceFromPrefs("race"));
	}

	[Fact]
	public void RacesAndPrefsIntRules() {
		Assert.DoesNotContain(Race.None, The.setup.AllowedRaces);
		// An unset key reads 0, and 0 - 1 = -1 lies outside the list, giving None.
		Assert.Equal(Race.None, Races.GetRaceFromPrefs("race"));
		PrefsInt prefs = new PrefsInt("race");
		prefs.SetValue(3);
		Assert.Equal("3", prefs.ToString());
		// 3 - 1 is index 2 of Humans, Orcs, Elves, which is Elves; 3 in both enums gives Archer.
		Assert.Equal(Race.Elves, Races.GetRaceFromPrefs("race"));
		Assert.Equal("Elves", Races.RaceString(Race.Elves));
		Assert.Equal(MonsterKind.Archer, Races.RaceMonster(Race.Elves));
	}

	[Fact]
	public void RateButtonShowsThePopupAndHidesWithoutOne() {
		GameObject button = Make<RateGameButton>("RateGameButton").gameObject;
		GameObject popup = Make<RateGamePopup>("RateGamePopup").gameObject;
		StartScene();
		// The popup hides itself in Awake, and the button's click shows it.
		Assert.False(popup.activeSelf);
		button.SendMessage("OnClick");
		Assert.True(popup.activeSelf);

		// With no popup instance, a button hides itself in Start.
		RateGamePopup.instance = null;
		GameObject alone = Make<RateGameButton>("Alone").gameObject;
		alone.SendMessage("Start");
		Assert.False(alone.activeSelf);
	}

	[Fact]
	public void StarringButtonLoadsTheStarringSceneOnlyWithTheFlag() {
		GameObject hidden = Make<StarringButton>("Hidden").gameObject;
		hidden.SendMessage("Start");
		// Without HasStarring the button hides in Start; with it, a click loads the Starring
		// scene.
		Assert.False(hidden.activeSelf);

		The.config.flags.Add(Flag.HasStarring);
		GameObject button = Make<StarringButton>("StarringButton").gameObject;
		button.SendMessage("Start");
		button.SendMessage("OnClick");
		Assert.Equal(ScenesLogic.StarringScene, Application.loadedLevelName);
	}

	[Fact]
	public void RemoveAdsButtonShowsTheNoAdsPopupWhileAdsShow() {
		RemoveAdsButton button = Make<RemoveAdsButton>("RemoveAdsButton");
		GameObject popup = Make<NoAdsPopup>("NoAdsPopup").gameObject;
		StartScene();
		button.gameObject.SendMessage("OnClick");
		Assert.True(popup.activeSelf);
		button.MoreGames();
		Assert.Equal("market://search?q=pub:Sample+Studio", Application.lastOpenedURL);
		button.Remove();
		Assert.False(button.gameObject.activeSelf);

		// Once ads are removed, a new button hides in Awake.
		ZenmerexHelper.adsRemoved = true;
		GameObject bought = Make<RemoveAdsButton>("Bought").gameObject;
		bought.SendMessage("Awake");
		Assert.False(bought.activeSelf);
	}

	[Fact]
	public void ScreenShotButtonHidesTheSecondLevelAndCapturesOnlyWhenAllowed() {
		GameObject hidden = Make<ScreenShotButton>("Hidden").gameObject;
		hidden.SendMessage("Awake");
		// Setup starts with screenshots off, so the button hides.
		Assert.False(hidden.activeSelf);

		The.setup.allowScreenShots = true;
		ConfigPanel panel = Make<ConfigPanel>("ConfigPanel");
		panel.secondLevel = new GameObject("ConfigSecondLevel");
		GameObject button = Make<ScreenShotButton>("ScreenShotButton").gameObject;
		StartScene();
		button.SendMessage("OnClick");
		Assert.False(panel.secondLevel.activeSelf);
		// The file is named by date and time: eight digits, then six.
		Assert.Matches(@"^Screenshot_\d{8}_\d{6}\.png$", Application.lastScreenshot);
	}

	private static SpecialSalesButton MakeSalesButton() {
		SpecialSalesButton button = Make<UIButton>("SpecialSalesButton").gameObject.AddComponent<SpecialSalesButton>();
		button.remainingTimer = Make<UILabel>("SaleTimer").gameObject.AddComponent<CountDown>();
		button.gameObject.SendMessage("Awake");
		return button;
	}

	[Fact]
	public void OfferButtonCountsDownShowsTheOfferAndHidesAtTheEnd() {
		SpecialSalesButton button = MakeSalesButton();
		UILabel timer = button.remainingTimer.GetComponent<UILabel>();
		// With no offer the button hides. StartOffer shows it with 90 s, which is 1:30. After 30
		// s, 60 remain, which is 1:00. At 91 s the count hits zero and the button hides.
		Assert.False(button.gameObject.activeSelf);
		SpecialSaleManager.StartOffer("Gold", 90f);
		Assert.True(button.gameObject.activeSelf);
		Assert.Equal("1:30", timer.text);
		Wait(30f);
		Assert.Equal("1:00", timer.text);
		button.gameObject.SendMessage("OnClick");
		Assert.Equal("Gold", GameObject.Find("BigConfirmPopup").GetComponent<UILabel>().text);
		Wait(61f);
		Assert.False(button.gameObject.activeSelf);
	}

	[Fact]
	public void CountDownResyncsAfterPauseAndCallsItsActionOnceAtZero() {
		SpecialSalesButton button = MakeSalesButton();
		SpecialSaleManager.StartOffer("Gold", 90f);
		GameObject timer = button.remainingTimer.gameObject;
		Time.time = 60f;
		timer.SendMessage("OnApplicationPause", true);
		// Time jumped to 60 with no Update, so the label still shows 1:30. Returning from pause
		// resyncs it to 90 - 60 = 30 s.
		Assert.Equal("1:30", timer.GetComponent<UILabel>().text);
		timer.SendMessage("OnApplicationPause", false);
		Assert.Equal("0:30", timer.GetComponent<UILabel>().text);

		int ended = 0;
		button.remainingTimer.action = () => ended++;
		Wait(31f);
		Wait(1f);
		// 31 s drive the 30 s left below zero, so the timer stops at 0:00 and runs the action. The
		// next Update finds it stopped, so the count stays at one.
		Assert.Equal(1, ended);
		Assert.Equal("0:00", timer.GetComponent<UILabel>().text);
	}

	private static TabObject MakeTab(string name) {
		TabObject tab = Make<TabObject>(name);
		tab.gameObject.AddComponent<UIButton>();
		tab.gameObject.AddComponent<UISprite>();
		tab.gameObject.AddComponent<UIToggle>().group = 1;
		tab.tabContents = new GameObject(name + "Contents");
		return tab;
	}

	private static void AssertTab(TabObject tab, string spriteName, int depth, bool contentsShown) {
		Assert.Equal(spriteName, tab.uiSprite.spriteName);
		Assert.Equal(depth, tab.uiSprite.depth);
		Assert.Equal(contentsShown, tab.tabContents.activeSelf);
	}

	[Fact]
	public void TabsOrderByNameAndAClickActivatesAPassiveTab() {
		TabControl control = Make<TabControl>("Tabs");
		control.tabBackground = Make<UISprite>("TabBackground");
		control.tabBackground.depth = 10;
		control.tabs = new List<TabObject> { MakeTab("TabB"), MakeTab("TabA") };
		StartScene();
		TabObject tabA = control.tabs[0];
		TabObject tabB = control.tabs[1];
		Assert.Equal("TabA", tabA.name);
		// After Start TabA comes first and is active, at depth 11, above the background's 10. TabB
		// is passive at depth 8.
		AssertTab(tabA, "tab", 11, true);
		AssertTab(tabB, "tab-passive", 8, false);

		tabB.gameObject.SendMessage("OnClick");
		AssertTab(tabB, "tab", 11, true);
		// The click swaps the tabs, and TabA then sits at depth 9.
		AssertTab(tabA, "tab-passive", 9, false);
	}

	[Fact]
	public void TechnicalHelpSummarizesProgressAndOpensAPopupForEachFriend() {
		Auth.Login(PartnerKind.Ok);
		The.progress.levels[Campaign.Forest] = new CampaignInfo { lastLevel = 10, stars = 24 };
		The.progress.artifacts.Add(ArtifactKind.UnlockerRuby);
		Progress friendProgress = new Progress();
		friendProgress.levels[Campaign.Desert] = new CampaignInfo { lastLevel = 5, stars = 12 };
		Friends.GetFriends().Add(new FriendInfo { uid = "1", name = "Anna", serverProgress = friendProgress });
		Friends.GetFriends().Add(new FriendInfo { uid = "2", name = "Boris" });
		Make<TechnicalHelpButton>("TechnicalHelpButton").gameObject.SendMessage("OnClick");

		// GetAdditionalData calls back at once, and the friends' popups come before the summary.
		string[] popups = GameObject.scene.Where(go => go.name == "BigConfirmPopup").Select(go => go.GetComponent<UILabel>().text).ToArray();
		Assert.Equal(3, popups.Length);
		// Anna's furthest campaign is Desert at level 5, so her next level is Desert 6: 10 + 6 =
		// 16.
		Assert.EndsWith("campaignInfo = lastLevel=5 stars=12next total index = 16", popups[0]);
		Assert.Equal("Boris\r\nresponse = null", popups[1]);
		// Desert is unlocked, since Forest is done, and available, since 24 stars reach 20.
		// Glacier needs 45.
		Assert.Equal("Partner:Ok\n"
			+ "Forest=Unlocked,Completed,Available,Stars=24\r\n"
			+ "Desert=Unlocked,NotCompleted,Available,Stars=0\r\n"
			+ "Glacier=locked,NotCompleted,NotMetRequirements,Stars=0\r\n"
			+ "Stars total: 24\r\nTotal completed levels: 10\r\nFriends: 2\r\nAnna=1, Boris=2, \r\nHas unlocker: True\r\n", popups[2]);
	}

	[Fact]
	public void CampaignsUnlockInTurnOnceCompletedAndNeedTheirStars() {
		Assert.True(ProgressLogic.IsCampaignUnlocked(Campaign.Forest));
		Assert.False(ProgressLogic.IsCampaignUnlocked(Campaign.Desert));
		// Forest needs all 10 levels: 9 leaves Desert locked.
		The.progress.levels[Campaign.Forest] = new CampaignInfo { lastLevel = 9, stars = 19 };
		Assert.False(ProgressLogic.IsCampaignCompleted(Campaign.Forest));
		Assert.False(ProgressLogic.IsCampaignUnlocked(Campaign.Desert));
		The.progress.levels[Campaign.Forest].lastLevel = 10;
		Assert.True(ProgressLogic.IsCampaignCompleted(Campaign.Forest));
		Assert.True(ProgressLogic.IsCampaignUnlocked(Campaign.Desert));
		Assert.False(ProgressLogic.IsCampaignUnlocked(Campaign.Glacier));
		Assert.True(ProgressLogic.IsCampaignRequirementsNotMet(Campaign.Desert));
		The.progress.levels[Campaign.Desert] = new CampaignInfo { lastLevel = 2, stars = 1 };
		// Desert needs 20 stars in all, and 19 + 1 reaches it.
		Assert.False(ProgressLogic.IsCampaignRequirementsNotMet(Campaign.Desert));
		Assert.Equal(12, ProgressLogic.GetTotalCompletedLevelsCount(The.progress));
	}

	[Fact]
	public void NextLevelCountsTheLevelsOfEarlierCampaignsAndEndsAfterTheLast() {
		Assert.Equal(1, CampaignLevelIndex.GetNextLevelConfig(Campaign.Forest, 0).GetTotalIndex());
		// Glacier level 1 comes after the 10 + 12 levels before it. Desert has 12 levels, so after
		// its 12th there is none.
		Assert.Equal(10 + 12 + 1, CampaignLevelIndex.GetNextLevelConfig(Campaign.Glacier, 0).GetTotalIndex());
		Assert.Null(CampaignLevelIndex.GetNextLevelConfig(Campaign.Desert, 12));
		Dictionary<Campaign, CampaignInfo> levels = new Dictionary<Campaign, CampaignInfo> {
			[Campaign.Desert] = new CampaignInfo(), [Campaign.Forest] = new CampaignInfo()
		};
		// The furthest key wins whatever the insertion order.
		Assert.Equal(Campaign.Desert, The.campaigns.GetMaxCampaignFromListWithLevels(levels));
	}
}
