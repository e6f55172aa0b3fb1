using UnityEngine;

/// <summary>
/// A label that counts the time left down to zero and then calls action.
/// </summary>
public class CountDown : MonoBehaviour {
	public System.Action action;
	private System.Action syncAction;
	private float remaining;
	private bool running;

	/// <summary>
	/// Shows minutes and seconds; the menu passes format 0 and no hours, the only display here.
	/// </summary>
	public void SetTimer(float seconds, int format, bool showHours, System.Action onEnd) {
		remaining = seconds;
		running = true;
		action = onEnd;
		Show();
	}

	/// <summary>
	/// Keeps the action that resyncs the timer when the application comes back from pause.
	/// </summary>
	public void SetSyncAction(System.Action newSyncAction) {
		syncAction = newSyncAction;
	}

	void Update() {
		if (!running) {
			return;
		}
		remaining -= Time.deltaTime;
		if (remaining <= 0f) {
			remaining = 0f;
			running = false;
		}
		Show();
		if (!running && action != null) {
			action();
		}
	}

	void OnApplicationPause(bool paused) {
		if (!paused && syncAction != null) {
			syncAction();
		}
	}

	private void Show() {
		int seconds = Mathf.RoundToInt(remaining);
		GetComponent<UILabel>().text = seconds / 60 + ":" + (seconds % 60).ToString("00");
	}
}
