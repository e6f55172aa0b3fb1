using System.Linq;

/// <summary>
/// None comes first.
/// </summary>
public enum Race {
	None,
	Humans,
	Orcs,
	Elves
}

/// <summary>
/// The monster of each race, in the order of Race.
/// </summary>
public enum MonsterKind {
	None,
	Knight,
	Troll,
	Archer
}

public static class Races {
	/// <summary>
	/// The key that names a race, in the race list and in the localization.
	/// </summary>
	public static string RaceKey(Race race) {
		return "Race" + race;
	}

	public static string RaceString(Race race) {
		return Localization.Get(RaceKey(race));
	}

	public static MonsterKind RaceMonster(Race race) {
		return (MonsterKind)(int)race;
	}

	/// <summary>
	/// RaceSelector stores the race's position in its list: None, then the allowed races. Position 0,
	/// or one outside the list, reads as None.
	/// </summary>
	public static Race GetRaceFromPrefs(string key) {
		return The.setup.AllowedRaces.ElementAtOrDefault((int)new PrefsInt(key) - 1);
	}
}
