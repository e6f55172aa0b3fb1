/*
 * Shows a button that opens the configured URL, but only outside game scenes, only when the URL is
 * non-empty, and only when the current partner is Ok or OkAndroid. Awake binds the click handler,
 * syncs once and subscribes Sync to login-state changes. OnDestroy removes that subscription.
 */
using UnityEngine;

public class OkGroupButton : SimpleButton {

	public UIButton okGroupButton = null;
	public string okGroupUrl = string.Empty;

	internal void DefaultFill() {
		if (okGroupButton == null) {
			okGroupButton = GetComponent<UIButton>();
		}
	}

	void Awake() {
		DefaultFill();
		if (okGroupButton == null) {
			Debug.LogError("No okGroupButton found!");
			return;
		}

		// With an empty URL no click handler is bound, and SyncVisibility keeps the button hidden
		// anyway.
		if( okGroupButton != null && okGroupUrl != string.Empty)
		{
			EventDelegate.Set(okGroupButton.onClick, delegate() {
				Utils.OpenURL(okGroupUrl);
			});
		}

		Sync ();
		LoginButtons.onChangeLoginState += Sync;
	}

	void OnDestroy() {
		LoginButtons.onChangeLoginState -= Sync;
	}

	protected override void Sync() {
		SyncVisibility();
	}
	
	private void SyncVisibility() {
		if(okGroupButton == null) {
			Debug.LogError("No okGroupButton found!");
			return;
		}

		// Game scenes take priority: the button is hidden there whatever the URL or partner is.
		if (The.scenesLogic.IsGameScene()) {
			NGUITools.SetActiveSelf(okGroupButton.gameObject, false);
			return;
		}

		if ( okGroupUrl != string.Empty && (Auth.GetCurrentPartnerKind() == PartnerKind.Ok || Auth.GetCurrentPartnerKind() == PartnerKind.OkAndroid) )
		{
			NGUITools.SetActiveSelf(okGroupButton.gameObject, true);
		}
		else
		{
			NGUITools.SetActiveSelf(okGroupButton.gameObject, false);
		}
	}


}
