using System.Collections.Generic;

/// <summary>
/// The campaigns in the order that they are played.
/// </summary>
public enum Campaign {
	Forest,
	Desert,
	Glacier
}

public enum ArtifactKind {
	UnlockerRuby
}

public class CampaignInfo {
	/// <summary>
	/// The number of the last completed level, counted from 1.
	/// </summary>
	public int lastLevel;
	public int stars;

	public override string ToString() {
		return "lastLevel=" + lastLevel + " stars=" + stars;
	}
}

/// <summary>
/// A player's progress: the campaigns played and the artifacts owned.
/// </summary>
public class Progress {
	public Dictionary<Campaign, CampaignInfo> levels = new Dictionary<Campaign, CampaignInfo>();
	public List<ArtifactKind> artifacts = new List<ArtifactKind>();
}

/// <summary>
/// The game server's answer about a friend.
/// </summary>
public class FriendInfoResponse {
	public Progress campaigns;
}
