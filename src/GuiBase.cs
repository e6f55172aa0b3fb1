using UnityEngine;

public static class GuiBase {
	/// <summary>
	/// Captures the screen to a file named by the time.
	/// </summary>
	public static void TakeScreenshot() {
		Application.CaptureScreenshot("Screenshot_" + System.DateTime.Now.ToString("yyyyMMdd_HHmmss") + ".png");
	}
}
