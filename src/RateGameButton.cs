/*
 * A button shown only when a rate-game popup exists, with visibility checked in Start; the OnClick
 * message opens that popup.
 */
using UnityEngine;

public class RateGameButton : SimpleButton {

    void Awake() {
        DefaultFill();
    }

    internal void DefaultFill() {
    }

    private void Start() {
        Sync();
    }

    private void SyncVisibility() {
        NGUITools.SetActiveSelf(gameObject, RateGamePopup.PopupExists());
    }

    private void OnClick() {
        RateGamePopup.ShowPopup();
    }

    protected override void Sync() {
        SyncVisibility();
    }

}
