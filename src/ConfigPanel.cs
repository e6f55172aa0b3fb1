using UnityEngine;

/// <summary>
/// The settings panel of the scene, with its second-level menu.
/// </summary>
public class ConfigPanel : MonoBehaviour {
	public static ConfigPanel instance;
	public GameObject secondLevel;

	void Awake() {
		instance = this;
	}

	public void HideSecondLevel(bool immediately) {
		NGUITools.SetActive(secondLevel, false);
	}
}
