using UnityEngine;

/// <summary>
/// The rating popup that stands hidden in the scene until it is shown.
/// </summary>
public class RateGamePopup : MonoBehaviour {
	public static RateGamePopup instance;

	void Awake() {
		instance = this;
		NGUITools.SetActiveSelf(gameObject, false);
	}

	public static bool PopupExists() {
		return instance != null;
	}

	public static void ShowPopup() {
		NGUITools.SetActiveSelf(instance.gameObject, true);
	}
}
