/*
 * Answers questions about the player's progress in The.progress, measured against the table in
 * The.campaigns: unlocking, completion, star requirements and totals. A campaign with no entry
 * counts as no levels and no stars.
 */
using System.Collections.Generic;

/// <summary>
/// Rules over the player's progress, The.progress.
/// </summary>
public static class ProgressLogic {
	private static CampaignInfo GetInfo(Campaign campaign) {
		CampaignInfo info;
		The.progress.levels.TryGetValue(campaign, out info);
		return info;
	}

	/// <summary>
	/// The first campaign is always unlocked, each other one once the campaign before it is completed.
	/// </summary>
	public static bool IsCampaignUnlocked(Campaign campaign) {
		List<Campaign> campaigns = The.campaigns.GetCampaigns();
		int index = campaigns.IndexOf(campaign);
		// Desert is unlocked once Forest's 10 levels are done, and Glacier once Desert's 12 are.
		return index == 0 || IsCampaignCompleted(campaigns[index - 1]);
	}

	public static bool IsCampaignCompleted(Campaign campaign) {
		CampaignInfo info = GetInfo(campaign);
		return info != null && info.lastLevel >= The.campaigns.GetLevelsCount(campaign);
	}

	public static bool IsCampaignRequirementsNotMet(Campaign campaign) {
		// The stars of all campaigns count, so 24 stars meet Desert's 20 but not Glacier's 45.
		return GetTotalStars() < The.campaigns.GetRequiredStars(campaign);
	}

	public static int GetStarsInCampaign(Campaign campaign) {
		CampaignInfo info = GetInfo(campaign);
		return info == null ? 0 : info.stars;
	}

	public static int GetTotalStars() {
		int stars = 0;
		foreach (CampaignInfo info in The.progress.levels.Values) {
			stars += info.stars;
		}
		return stars;
	}

	public static int GetTotalCompletedLevelsCount(Progress progress) {
		int count = 0;
		foreach (CampaignInfo info in progress.levels.Values) {
			// Adds up the last levels, so 10 + 2 = 12.
			count += info.lastLevel;
		}
		return count;
	}

	public static bool HasArtifact(ArtifactKind kind) {
		return The.progress.artifacts.Contains(kind);
	}
}
