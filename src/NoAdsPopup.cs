using UnityEngine;

/// <summary>
/// The popup that offers to remove ads; it stands hidden in the scene until it is shown.
/// </summary>
public class NoAdsPopup : MonoBehaviour {
	public static NoAdsPopup instance;

	void Awake() {
		instance = this;
		NGUITools.SetActiveSelf(gameObject, false);
	}

	public static void ShowPopup() {
		NGUITools.SetActiveSelf(instance.gameObject, true);
	}
}
