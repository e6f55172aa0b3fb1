/// <summary>
/// A level of a campaign, numbered from 1.
/// </summary>
public class CampaignLevelIndex {
	public Campaign campaign;
	public int level;

	/// <summary>
	/// The level after lastLevel in the campaign, or null after the campaign's last level.
	/// </summary>
	public static CampaignLevelIndex GetNextLevelConfig(Campaign campaign, int lastLevel) {
		if (lastLevel >= The.campaigns.GetLevelsCount(campaign)) {
			return null;
		}
		return new CampaignLevelIndex { campaign = campaign, level = lastLevel + 1 };
	}

	/// <summary>
	/// The level's number counted over all campaigns, the levels of the ones before it included.
	/// </summary>
	public int GetTotalIndex() {
		int index = level;
		foreach (Campaign previous in The.campaigns.GetCampaigns()) {
			if (previous == campaign) {
				break;
			}
			index += The.campaigns.GetLevelsCount(previous);
		}
		return index;
	}
}
