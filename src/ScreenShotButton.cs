/*
 * A screenshot button shown only when the setup allows screenshots. Awake takes the UIButton from
 * the same object if none is assigned, binds the click to TakeScreenshot and syncs visibility.
 * TakeScreenshot hides the config panel's second level before calling GuiBase.TakeScreenshot.
 */
using UnityEngine;

public class ScreenShotButton : SimpleButton {

    public UIButton screenshotButton;


    internal void DefaultFill (  ) {
		if (screenshotButton == null) {
			screenshotButton = GetComponent<UIButton>();
		}
    }

    void Awake() {
		DefaultFill ();
        if (screenshotButton == null) {
            Debug.LogError("No screenshotButton found!");
            return;
        }

        EventDelegate.Set(screenshotButton.onClick, TakeScreenshot);
		Sync ();
    }

    private void TakeScreenshot () {
		Debug.Log ("Virubajem pauzu!");
        ConfigPanel.instance.HideSecondLevel(true);
        GuiBase.TakeScreenshot();
    }

	private void SyncVisibility() {
        NGUITools.SetActiveSelf(gameObject, The.setup.allowScreenShots);
	}
	
	protected override void Sync() {
		SyncVisibility ();
	}



}
