/*
 * On click, builds a diagnostic text report and shows it in a confirmation popup. The report
 * covers the partner kind, each campaign's unlock, completion and requirement state with its
 * stars, the totals, the friend count, each friend's name and uid, and whether the ruby unlocker
 * artifact is owned. For every friend it also requests additional data, and each reply builds and
 * shows its own separate popup about that friend's furthest campaign.
 */
using System.Collections.Generic;
using UnityEngine;

public class TechnicalHelpButton : SimpleButton {
    private void OnClick() {
        string message = string.Empty;

        message += "Partner:" + Auth.GetCurrentPartnerKind() + "\n";
        foreach (Campaign campaign in The.campaigns.GetCampaigns())
        {
            message += campaign + "=";
            if (ProgressLogic.IsCampaignUnlocked(campaign))
            {
                message += "Unlocked,";
            }
            else
            {
                message += "locked,";
            }
            if (ProgressLogic.IsCampaignCompleted(campaign))
            {
                message += "Completed,";
            }
            else
            {
                message += "NotCompleted,";
            }
            if (ProgressLogic.IsCampaignRequirementsNotMet(campaign))
            {
                message += "NotMetRequirements,";
            }
            else
            {
                message += "Available,";
            }
            message += "Stars=" + ProgressLogic.GetStarsInCampaign(campaign);
            // For a campaign that is unlocked, not completed, with requirements met and 5 stars,
            // the line reads "<campaign>=Unlocked,NotCompleted,Available,Stars=5".
            message += "\r\n";
        }
        message += "Stars total: " + ProgressLogic.GetTotalStars();
        message += "\r\n";
        message += "Total completed levels: " + ProgressLogic.GetTotalCompletedLevelsCount(The.progress);
        message += "\r\n";

        message += "Friends: " + Friends.GetFriendsCount();
        message += "\r\n";

        foreach (FriendInfo friend in Friends.GetFriends())
        {
            // All friends go on one line, each as name=uid followed by ", ".
            message += friend.GetFullName() + "=" + friend.uid + ", ";
            // The callback fills its own messageFriend, so the friend details never reach the main
            // report; they appear only in the callback's popup.
            friend.GetAdditionalData((FriendInfoResponse response, FriendInfo thisFriendInfo) =>
            {
                string messageFriend = string.Empty;
                messageFriend += thisFriendInfo.GetFullName() + "\r\n";

                if (response != null)
                {
                    messageFriend += "Got friend info response! for " + thisFriendInfo.name + " uid: " + thisFriendInfo.uid + " " + response.campaigns;

                    if (response.campaigns != null)
                    {
                        messageFriend += "Got friend info response:" + response;

                        Dictionary<Campaign, CampaignInfo> levels = response.campaigns.levels;
                        // Picks the friend's furthest campaign; the ContainsKey check covers a
                        // result that is not a key in the returned levels.
                        Campaign maxCampaign = The.campaigns.GetMaxCampaignFromListWithLevels(levels);
                        if (levels.ContainsKey(maxCampaign))
                        {
                            CampaignInfo campaignInfo = levels[maxCampaign];
                            if (campaignInfo != null)
                            {
                                messageFriend += "campaignInfo = " + campaignInfo;
                                var nextLevelConfig = CampaignLevelIndex.GetNextLevelConfig(maxCampaign, campaignInfo.lastLevel);
                                // BAD_LEVEL marks the case where no next level exists after the
                                // friend's last level.
                                messageFriend += "next total index = " + ((nextLevelConfig == null) ? "BAD_LEVEL" : nextLevelConfig.GetTotalIndex().ToString());
                            }
                            else
                            {
                                messageFriend += "campaignInfo = null";
                            }
                        }
                    }
                }
                else
                {
                    messageFriend += "response = null";
                }

                BigConfirmPopup.ShowPopup(messageFriend);
            }, false, true);
        }


        message += "\r\n";
        message += "Has unlocker: " + ProgressLogic.HasArtifact(ArtifactKind.UnlockerRuby);
        message += "\r\n";
        // The main popup is shown after all friend requests have been issued.
        BigConfirmPopup.ShowPopup(message);
    }
}
