/*
 * Drives a race picker built from a popup list, previous and next buttons, a race icon, an
 * optional unit image and a name label. Awake indexes the inspector icons by race and wires the
 * buttons, list changes and scroll wheel to navigation. SetPrefsKey must be called next; it builds
 * the allowed list, fills the popup and restores the saved position. Every change goes through
 * SetRace, which updates the visuals, saves the index, keeps the popup in step and raises
 * OnChange.
 */
using UnityEngine;
using System.Collections.Generic;

public class RaceSelector : MonoBehaviour {

	public UIPopupList list = null;
	public UIButton prevButton = null;
	public UIButton nextButton = null;
	public UI2DSprite texture = null;
	public UI2DSprite unitTexture = null;

	public UILabel raceName = null;
	public List<RaceIcon> raceIcons;
	private Dictionary<Race,RaceIcon> dictRaceIcons = new Dictionary<Race, RaceIcon>();

	private Race currentRace;
	private List<Race> allowedRaces = new List<Race>();
	public System.Action<Race> OnChange;

	private PrefsInt prefsData;


	private Dictionary<string,Race> racesByKey = new Dictionary<string, Race>();
	void Awake () {
		dictRaceIcons.Clear ();

		foreach (RaceIcon raceIcon in raceIcons) {
			// Dictionary.Add throws if two inspector entries share the same race.
			dictRaceIcons.Add(raceIcon.race,raceIcon);
		}

		EventDelegate.Set (prevButton.onClick, PrevRace);
		EventDelegate.Set (nextButton.onClick, NextRace);
		EventDelegate.Set (list.onChange, ChangeList);

		UIEventListener.Get (list.gameObject).onScroll = this.Scroll;
		UIEventListener.Get (prevButton.gameObject).onScroll = this.Scroll;
		UIEventListener.Get (nextButton.gameObject).onScroll = this.Scroll;
	}

	void Scroll (GameObject go, float delta)
	{
		// A positive delta moves to the previous race; zero or a negative delta moves to the next
		// one.
		if (delta > 0) {
			PrevRace();
		} else {
			NextRace();
		} 
	}

	private void ChangeList()
	{
		string raceString = UIPopupList.current.value;
		// Popup items are race keys, so racesByKey maps the text back to a race; an unknown key
		// throws.
		SetRace (racesByKey [raceString]);
	}

	internal Race GetRace  () {
		return currentRace;
	}

	/// <summary>
	/// Steps to the next position in allowedRaces, wrapping to 0 past the end.
	/// </summary>
	private void NextRace() {
		// If currentRace is not in the list, IndexOf returns -1 and navigation starts at index 0.
		int current = allowedRaces.IndexOf(currentRace);
		int index = current + 1;
		if (index >= allowedRaces.Count) {
			index = 0;			
		}
		SetRace(allowedRaces[index]);
	}

	private void PrevRace() {
		int current = allowedRaces.IndexOf(currentRace);
		int index = current - 1;
		// Wraps backwards: with 3 races, stepping back from index 0 lands on index 2. An unknown
		// current race gives -2, which also wraps to the last race.
		if (index < 0) {
			index = allowedRaces.Count - 1;			
		}
		SetRace(allowedRaces[index]);		
	}

	private void SetTextureForRace(Race race) {

		if (dictRaceIcons.ContainsKey (race)) {
			texture.sprite2D = dictRaceIcons [race].icon;	
		} else {
			Debug.Log("Image for race not found");
		}


	}

	private void SetRace(Race race) {
		SetTextureForRace (race);
		currentRace = race;
		
		// The stored preference is the race's position, clamped into the allowed range so a later
		// read indexes allowedRaces safely.
		prefsData.SetValue(Mathf.Clamp(allowedRaces.IndexOf(race),0,allowedRaces.Count-1));

		string raceString = Races.RaceKey(currentRace);
		// SetRace is also reached from the popup's own change; skipping an equal value keeps it
		// from setting the popup again.
		if (list.value != raceString) {
			list.value = raceString;
		}
		raceName.text = Races.RaceString(race);
		
		SetUnitTexture();

		if (OnChange != null) {
			OnChange(race);
		}
	}
	
	private void SetUnitTexture() {
		if (unitTexture != null) {
			SetUnitTexture(unitTexture, GetMonster());
		}
	}
	
	public static void SetUnitTexture(UI2DSprite unitTexture, MonsterKind unitMonsterKind) {
		VersusImages.SetTexture(unitTexture, ref unitMonsterKind, VersusImageKind.Small);
		TweenPosition tween = unitTexture.GetComponent<TweenPosition>();
		if (tween != null) {
			// Rewinding the tween to its start makes the unit image replay its motion on every
			// race change.
			tween.tweenFactor = 0f;
			tween.PlayForward();
			tween.enabled = true;
		}
	}
	
	public MonsterKind GetMonster() {
		return Races.RaceMonster(currentRace);
	}

	/// <summary>
	/// Must be called before any navigation, since prefsData is created here; Race.None is always
	/// the first entry.
	/// </summary>
	internal void SetPrefsKey(string newPrefKey, bool useSessionPlayer = false)
	{
		// Race.None sits at index 0, so a stored index of 0 selects no race.
		List<Race> races = new List<Race>() { Race.None };

		races.AddRange(The.setup.AllowedRaces);

		prefsData = new PrefsInt (newPrefKey);
		SetAllowedRaces (races , useSessionPlayer);

	}

	private void SetAllowedRaces(List<Race> races , bool useSessionPlayer = false) {
		allowedRaces = races;
		List<string> raceNames = new List<string>();
		foreach (Race race in allowedRaces) {

			string raceString = Races.RaceKey(race);
			raceNames.Add(raceString);
			// racesByKey.Add throws on a repeated key, so this can run only once per selector.
			racesByKey.Add(raceString,race);
		}

		list.items = raceNames;

		// The stored index is used only if it falls inside the list. With 4 entries, a stored 5
		// only logs, and currentRace and the display stay unchanged.
		if (allowedRaces.Count > (int)prefsData) {
			currentRace = allowedRaces[(int)prefsData];
			SetRace(currentRace);
		} else {
			Debug.Log("Current race not found:"+prefsData);
		}

	}

	public static void GetPrefsTexture(UI2DSprite leftUnit, string newPrefKey, bool useSessionPlayer = false, int maxHeight = 0) {
		// Sets a unit image from the race stored under a preference key, without needing a
		// selector instance.
		Race firstRace = Races.GetRaceFromPrefs(newPrefKey);

		MonsterKind firstKind = Races.RaceMonster(firstRace);

		SetUnitTexture (leftUnit, firstKind);
	}

}
