using UnityEngine;

/// <summary>
/// The special offer that the game server runs for a number of seconds of Time.time.
/// </summary>
public static class SpecialSaleManager {
	private static string offer;
	private static float endTime;

	public static void StartOffer(string newOffer, float seconds) {
		offer = newOffer;
		endTime = Time.time + seconds;
		if (SpecialSalesButton.onChangedState != null) {
			SpecialSalesButton.onChangedState();
		}
	}

	/// <summary>
	/// The running offer, or null once its time is up.
	/// </summary>
	public static string ActiveOffer() {
		return Time.time < endTime ? offer : null;
	}

	public static float SyncSpecialOfferDuration() {
		return ActiveOffer() == null ? 0f : endTime - Time.time;
	}

	/// <summary>
	/// Shows the offer; buying it is not possible here.
	/// </summary>
	public static void ShowOfferPopup() {
		if (ActiveOffer() != null) {
			BigConfirmPopup.ShowPopup(offer);
		}
	}
}
