/*
 * Opens a URL through the engine's Application.OpenURL.
 */
using UnityEngine;

public static class Utils {
	public static void OpenURL(string url) {
		Application.OpenURL(url);
	}
}
