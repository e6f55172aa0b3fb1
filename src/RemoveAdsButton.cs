/*
 * An ad-removal button whose visibility follows ShowAdsNow, checked in Awake and again whenever
 * Sync is called. Clicking opens the no-ads popup, and Remove hides the button directly. MoreGames
 * opens a store search URL and falls back to a web store page if that call throws.
 */
using UnityEngine;

public class RemoveAdsButton : SimpleButton {

    void Awake() {
        DefaultFill();
		Sync ();
    }

	internal void DefaultFill (  ) {
		
    }

	
	private void SyncVisibility() {
		if (ZenmerexHelper.ShowAdsNow()) {
			NGUITools.SetActiveSelf(gameObject,true);
		} else {
			NGUITools.SetActiveSelf(gameObject,false);	
		}		
	}

	protected override void Sync() {
		SyncVisibility ();
	}

	
	public void Remove () {
		NGUITools.SetActiveSelf(gameObject, false);
	}

    private void OnClick() {
		Debug.Log ("Show NoAdsPopup popup from Button");
        NoAdsPopup.ShowPopup();
    }


	public void MoreGames()
	{
		try {
			Application.OpenURL("market://search?q=pub:Sample+Studio");
		}
		catch (System.Exception) {
			Utils.OpenURL("https://play.google.com/store/apps/dev?id=DEVELOPER_ID");
		}
	}


}
