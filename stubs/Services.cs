// Plain stand-ins for the services that the game talks to and that can't be had here: the sign-in
// service (Auth), the ads service (ZenmerexHelper) and the social network with the game server's
// answers about friends (Friends, FriendInfo).
using System.Collections.Generic;

public static class Auth {
	private static PartnerKind partnerKind = PartnerKind.None;

	public static PartnerKind GetCurrentPartnerKind() {
		return partnerKind;
	}

	public static void Login(PartnerKind kind) {
		partnerKind = kind;
		if (LoginButtons.onChangeLoginState != null) {
			LoginButtons.onChangeLoginState();
		}
	}
}

public static class ZenmerexHelper {
	/// <summary>Nothing can be bought here; only a test sets this.</summary>
	internal static bool adsRemoved;

	public static bool ShowAdsNow() {
		return !adsRemoved;
	}
}

public static class Friends {
	private static readonly List<FriendInfo> friends = new List<FriendInfo>();

	/// <summary>The player's friends, as the host gives them.</summary>
	public static List<FriendInfo> GetFriends() {
		return friends;
	}

	public static int GetFriendsCount() {
		return friends.Count;
	}
}

public class FriendInfo {
	public string uid;
	public string name;
	/// <summary>The progress that the game server holds for this friend; null when it does not know the friend.</summary>
	public Progress serverProgress;

	public string GetFullName() {
		return name;
	}

	/// <summary>Asks the game server for the friend's progress; this stand-in answers at once.</summary>
	public void GetAdditionalData(System.Action<FriendInfoResponse, FriendInfo> callback, bool useCache, bool withProgress) {
		callback(serverProgress == null ? null : new FriendInfoResponse { campaigns = serverProgress }, this);
	}
}
