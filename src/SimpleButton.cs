/*
 * Base for menu buttons: it requires a UIButton, a UIButtonScale and a BoxCollider on the object.
 * SyncInternal lets other classes trigger the overridable Sync.
 */
using UnityEngine;

[RequireComponent(typeof(UIButton))]
[RequireComponent(typeof(UIButtonScale))]
[RequireComponent(typeof(BoxCollider))]
public class SimpleButton : MonoBehaviour {

	public SimpleButton() {

	}

	public void OnApplicationPause (bool paused) {

	}


	public void OnApplicationFocus (bool focusStatus) {

	}


	protected virtual void Sync() {
		Debug.Log ("Virtual sync of simple button: " + name);
	}



	internal void SyncInternal () {
		Sync ();
	}
}
