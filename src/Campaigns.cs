using System;
using System.Collections.Generic;

public class Campaigns {
	// Indexed by Campaign.
	private readonly int[] levelsCount = { 10, 12, 15 };
	private readonly int[] requiredStars = { 0, 20, 45 };

	public List<Campaign> GetCampaigns() {
		return new List<Campaign>(Enum.GetValues<Campaign>());
	}

	public int GetLevelsCount(Campaign campaign) {
		return levelsCount[(int)campaign];
	}

	public int GetRequiredStars(Campaign campaign) {
		return requiredStars[(int)campaign];
	}

	/// <summary>
	/// The furthest campaign among the keys, or the first campaign when there are none.
	/// </summary>
	public Campaign GetMaxCampaignFromListWithLevels(Dictionary<Campaign, CampaignInfo> levels) {
		Campaign max = GetCampaigns()[0];
		foreach (Campaign campaign in levels.Keys) {
			if (campaign > max) {
				max = campaign;
			}
		}
		return max;
	}
}
