/*
 * A button visible only when the config has the HasStarring flag, checked in Start; clicking calls
 * The.scenesLogic.LoadStarring.
 */
using UnityEngine;

public class StarringButton : SimpleButton {

    void Awake() {
        DefaultFill();
    }

    internal void DefaultFill() {
    }

    private void Start() {
        Sync();
    }

    private void SyncVisibility() {
        NGUITools.SetActiveSelf(gameObject, The.config.HasFlag(Flag.HasStarring));
    }

    private void OnClick() {
        The.scenesLogic.LoadStarring();
    }

    protected override void Sync() {
        SyncVisibility();
    }

}
