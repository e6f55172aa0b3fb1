// The start: does the host's (Unity's) part for one menu scene and no more. It sets the game's and
// the services' data, makes the scene's objects wired as the scene would wire them, sends Awake and
// then Start, prints the scene, then reads one command a line and prints the scene after each.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

Application.LoadLevel("Menu");
// An optional first argument names a PartnerKind in any case, so "ok" gives Ok, and an unknown
// name makes Enum.Parse throw before the scene is built. No component exists yet, so Login only
// stores the kind.
if (args.Length > 0) {
	Auth.Login(Enum.Parse<PartnerKind>(args[0], true));
}
The.setup.allowScreenShots = true;
The.config.flags.Add(Flag.HasStarring);
// Forest is completed, 10 of its 10 levels, so Desert is unlocked. The 24 + 7 = 31 stars meet
// Desert's 20 but not Glacier's 45.
The.progress.levels[Campaign.Forest] = new CampaignInfo { lastLevel = 10, stars = 24 };
The.progress.levels[Campaign.Desert] = new CampaignInfo { lastLevel = 3, stars = 7 };
// Anna has server progress and Boris has none, so Boris's GetAdditionalData answers with a null
// response.
Progress friendProgress = new Progress();
friendProgress.levels[Campaign.Forest] = new CampaignInfo { lastLevel = 10, stars = 27 };
friendProgress.levels[Campaign.Desert] = new CampaignInfo { lastLevel = 5, stars = 12 };
Friends.GetFriends().Add(new FriendInfo { uid = "1001", name = "Anna", serverProgress = friendProgress });
Friends.GetFriends().Add(new FriendInfo { uid = "1002", name = "Boris" });
// Time.time is still 0, so the offer runs until it reaches 90. SpecialSalesButton.onChangedState
// is not set yet, so no handler runs now.
SpecialSaleManager.StartOffer("Gold pack: 50% off", 90f);

// The URL is set before Awake; the tests show that an empty URL leaves the button hidden and
// without a click handler.
Make<OkGroupButton>("OkGroupButton").okGroupUrl = "https://ok.ru/group/menu";

QualitySlider quality = Make<QualitySlider>("QualitySlider");
// The bar's onChange list is still empty, so setting 1 runs nothing. The tests show Awake moving
// the bar to the engine's level, such as 0.5 for level 1.
quality.gameObject.AddComponent<UIProgressBar>().value = 1f;
quality.AutoDetectCheckbox = Make<UIToggle>("AutoDetect");
quality.QualityLabel = Make<UILabel>("QualityLabel");

RaceSelector races = Make<RaceSelector>("RaceSelector");
races.list = Make<UIPopupList>("RaceList");
races.prevButton = Make<UIButton>("PrevRace");
races.nextButton = Make<UIButton>("NextRace");
races.texture = Make<UI2DSprite>("RaceIcon");
races.raceName = Make<UILabel>("RaceName");
races.unitTexture = Make<UI2DSprite>("RaceUnit");
races.unitTexture.gameObject.AddComponent<TweenPosition>();
// Every Race gets an icon, None included; Resources.Load gives a blank sprite named by its path,
// such as RaceIcons/Orcs.
races.raceIcons = Enum.GetValues<Race>().Select(race => new RaceIcon { race = race, icon = Resources.Load<Sprite>("RaceIcons/" + race) }).ToList();

Make<RateGameButton>("RateGameButton");
Make<RateGamePopup>("RateGamePopup");

RemoveAdsButton removeAds = Make<RemoveAdsButton>("RemoveAdsButton");
Make<NoAdsPopup>("NoAdsPopup");
// Set empties onClick first, so MoreGames is the button's only handler.
EventDelegate.Set(Make<UIButton>("MoreGamesButton").onClick, removeAds.MoreGames);

Make<ConfigPanel>("ConfigPanel").secondLevel = new GameObject("ConfigSecondLevel");
Make<ScreenShotButton>("ScreenShotButton");

// CountDown shares its object with a UILabel because Show writes to the UILabel on its own object
// and throws without one.
SpecialSalesButton sales = Make<UIButton>("SpecialSalesButton").gameObject.AddComponent<SpecialSalesButton>();
sales.remainingTimer = Make<UILabel>("SaleTimer").gameObject.AddComponent<CountDown>();

Make<StarringButton>("StarringButton");

TabControl tabs = Make<TabControl>("Tabs");
tabs.tabBackground = Make<UISprite>("TabBackground");
tabs.tabBackground.depth = 10;
// Contents are set by index while tabs[0] is still TabB; the tests show TabControl sorting the
// tabs by name when the scene starts.
tabs.tabs = new List<TabObject> { MakeTab("TabB"), MakeTab("TabA") };
tabs.tabs[0].tabContents = new GameObject("TabBContents");
tabs.tabs[1].tabContents = new GameObject("TabAContents");

Make<TechnicalHelpButton>("TechnicalHelpButton");

// A copy is walked because scripts may make objects during a message, and List.ForEach throws when
// its list changes. Every Awake runs before any Start, so instances set in Awake exist in Start.
// An object hidden in Awake, such as NoAdsPopup, gets no Start.
List<GameObject> made = GameObject.scene.ToList();
made.ForEach(go => go.SendMessage("Awake"));
made.ForEach(go => go.SendMessage("Start"));
// The selected race is kept in PlayerPrefs under PlayerRace, where Races.GetRaceFromPrefs reads
// it.
races.SetPrefsKey("PlayerRace");
Print();

string line;
while ((line = Console.ReadLine()) != null) {
	// Repeated spaces are dropped, and a line of fewer than two words, such as "wait" alone, only
	// prints the usage.
	string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
	if (words.Length < 2) {
		Console.WriteLine("Commands: NAME MESSAGE [NUMBER] | NAME = VALUE | wait SECONDS | login PARTNER");
		continue;
	}
	// Handlers run through reflection, so their exceptions arrive wrapped and the inner one
	// carries the script's message. A bad number or name in Run throws unwrapped.
	try {
		Run(words);
	} catch (Exception e) {
		// As in Unity, a script's exception is logged and the scene goes on.
		Debug.LogError((e.InnerException ?? e).Message);
	}
	Print();
}

static T Make<T>(string name) where T : Component {
	return new GameObject(name).AddComponent<T>();
}

static TabObject MakeTab(string name) {
	TabObject tab = Make<TabObject>(name);
	tab.gameObject.AddComponent<UIButton>();
	tab.gameObject.AddComponent<UISprite>();
	// The scene puts the tabs' toggles in one group.
	tab.gameObject.AddComponent<UIToggle>().group = 1;
	return tab;
}

static void Run(string[] words) {
	// "wait 30" moves Time.time on by 30 and sends one Update; a 90 s offer timer then goes from
	// 1:30 to 1:00.
	if (words[0] == "wait") {
		Time.deltaTime = float.Parse(words[1], CultureInfo.InvariantCulture);
		Time.time += Time.deltaTime;
		GameObject.scene.ToList().ForEach(go => go.SendMessage("Update"));
		return;
	}
	if (words[0] == "login") {
		Auth.Login(Enum.Parse<PartnerKind>(words[1], true));
		return;
	}
	// Find sees only active objects, so a hidden one can't be addressed.
	GameObject target = GameObject.Find(words[0]);
	if (target == null) {
		Console.WriteLine("No active object is named " + words[0] + ".");
	} else if (words[1] == "=" && target.GetComponent<UIProgressBar>() != null) {
		target.GetComponent<UIProgressBar>().value = float.Parse(words[2], CultureInfo.InvariantCulture);
	} else if (words[1] == "=") {
		target.GetComponent<UIPopupList>().value = words[2];
	} else {
		// "PrevRace OnScroll 1" sends 1 as a float. With no number null is sent, which
		// GameObject.SendMessage turns into 0 for a handler that takes an argument.
		target.SendMessage(words[1], words.Length > 2 ? float.Parse(words[2], CultureInfo.InvariantCulture) : null);
	}
}

static void Print() {
	foreach (GameObject go in GameObject.scene) {
		string shows = go.name + (go.activeSelf ? " shown" : " hidden");
		if (go.GetComponent<UILabel>() != null) {
			// "\r\n" is replaced before "\n" so no carriage return is left. A null text prints as
			// empty quotes, because ?. skips both replacements.
			shows += " text=\"" + go.GetComponent<UILabel>().text?.Replace("\r\n", " / ").Replace("\n", " / ") + "\"";
		}
		if (go.GetComponent<UISprite>() != null) {
			shows += " sprite=" + go.GetComponent<UISprite>().spriteName + " depth=" + go.GetComponent<UISprite>().depth;
		}
		if (go.GetComponent<UI2DSprite>() != null) {
			shows += " sprite=" + go.GetComponent<UI2DSprite>().sprite2D?.name;
		}
		if (go.GetComponent<UIToggle>() != null) {
			shows += " toggle=" + (go.GetComponent<UIToggle>().value ? "on" : "off");
		}
		if (go.GetComponent<UIProgressBar>() != null) {
			shows += " slider=" + go.GetComponent<UIProgressBar>().value.ToString(CultureInfo.InvariantCulture);
		}
		if (go.GetComponent<UIPopupList>() != null) {
			shows += " list=" + go.GetComponent<UIPopupList>().value;
		}
		Console.WriteLine(shows);
	}
	Console.WriteLine("engine: level=" + Application.loadedLevelName + " quality=" + QualitySettings.GetQualityLevel()
		+ " url=" + Application.lastOpenedURL + " screenshot=" + Application.lastScreenshot);
}
