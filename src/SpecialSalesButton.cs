/*
 * Shows a button only while a special offer is active, along with a countdown of the offer's
 * remaining time. Awake replaces the button's click handlers with ShowOfferPopup, syncs, and
 * subscribes to the static onChangedState event, which OnDestroy leaves. Each Sync re-reads the
 * active offer and sets visibility. While an offer is active, ReSyncTimer restarts the countdown
 * with ReSyncTimer as its sync action and Sync as its finish action.
 */
using UnityEngine;

public class SpecialSalesButton : MonoBehaviour {

    public delegate void OnChangeSpecialSalesButtonState();

    public static OnChangeSpecialSalesButtonState onChangedState;

    [Required]
    public CountDown remainingTimer;

	// Use this for initialization
    void Awake() {
		CheckButton ();
        Sync();
		onChangedState += Sync;
    }

	private void CheckButton() {
		UIButton button = gameObject.GetComponent<UIButton>();
		if (button != null) {
			if (button.onClick != null) {
				button.onClick.Clear();
			}
			EventDelegate.Set(button.onClick, ShowOfferPopup);
		}	
	}
	
	void OnDestroy() {
		onChangedState -= Sync;
	}

	public void ShowOfferPopup() {

		SpecialSaleManager.ShowOfferPopup ();
		Sync ();
	}

	private void Sync() {
		bool isOfferActive = IsOfferActive();
		if (isOfferActive) {
			ReSyncTimer ();
		}
        NGUITools.SetActiveSelf(gameObject, isOfferActive);
    }

    private bool IsOfferActive() {
		return SpecialSaleManager.ActiveOffer () != null;
    }
    
    private void ReSyncTimer() {
		float remainingSeconds = SpecialSaleManager.SyncSpecialOfferDuration ();
		
		if (remainingTimer != null) {
			if (remainingSeconds > 0f) {
				// Only a positive remaining time starts the countdown.
				remainingTimer.SetTimer(remainingSeconds, 0, false, null);
                remainingTimer.SetSyncAction(ReSyncTimer);
                remainingTimer.action = Sync;
            }
		    else {
                if (IsOfferActive()) {
                    Sync();
                }
            }
        }
    }
}
