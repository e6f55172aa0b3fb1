using UnityEngine;

public static class BigConfirmPopup {
	/// <summary>
	/// Opens a new popup whose label shows the text.
	/// </summary>
	public static void ShowPopup(string text) {
		new GameObject("BigConfirmPopup").AddComponent<UILabel>().text = text;
	}
}
