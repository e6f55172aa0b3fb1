using UnityEngine;

/// <summary>
/// An int kept in PlayerPrefs under a key, 0 until it is set.
/// </summary>
public class PrefsInt {
	private readonly string key;

	public PrefsInt(string key) {
		this.key = key;
	}

	public void SetValue(int value) {
		PlayerPrefs.SetInt(key, value);
	}

	public static explicit operator int(PrefsInt prefs) {
		return PlayerPrefs.GetInt(prefs.key, 0);
	}

	public override string ToString() {
		return ((int)this).ToString();
	}
}
