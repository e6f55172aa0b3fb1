using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The engine's quality levels, lowest first.
/// </summary>
public enum Quality {
	Low,
	Medium,
	High
}

public static class QualityDetection {
	private const string AutotuneKey = "AutotuneQuality";

	public static IEnumerable<Quality> GetAllowedQualityLevels() {
		return Enum.GetValues<Quality>();
	}

	public static int GetLevel() {
		return QualitySettings.GetQualityLevel();
	}

	public static Quality GetQualityLevel() {
		return (Quality)GetLevel();
	}

	public static void SetQuality(int level) {
		QualitySettings.SetQualityLevel(level);
	}

	/// <summary>
	/// Auto-detection is on until the player turns it off.
	/// </summary>
	public static bool IsAutotuneQuality() {
		return PlayerPrefs.GetInt(AutotuneKey, 1) == 1;
	}

	public static void SetAutotuneQuality(bool autotune) {
		PlayerPrefs.SetInt(AutotuneKey, autotune ? 1 : 0);
	}

	public static string Localize(Quality quality) {
		return Localization.Get("Quality" + quality);
	}
}
