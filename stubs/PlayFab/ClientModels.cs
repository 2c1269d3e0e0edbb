// Stand-in for the PlayFab client's request and result types: the members the game's scripts use.
using System.Collections.Generic;

namespace PlayFab.ClientModels
{
    public class GetPlayerCombinedInfoRequestParams
    {
        public bool GetUserAccountInfo { get; set; }
    }

    public class LoginWithPlayFabRequest
    {
        public string Username { get; set; }
        public string Password { get; set; }
        public GetPlayerCombinedInfoRequestParams InfoRequestParameters { get; set; }
        public string TitleId { get; set; }
    }

    public class UserTitleInfo
    {
        public string DisplayName { get; set; }
    }

    public class UserPrivateAccountInfo
    {
        public string Email { get; set; }
    }

    public class UserAccountInfo
    {
        public UserTitleInfo TitleInfo { get; set; }
        public UserPrivateAccountInfo PrivateInfo { get; set; }
    }

    public class GetPlayerCombinedInfoResultPayload
    {
        public UserAccountInfo AccountInfo { get; set; }
    }

    public class LoginResult
    {
        public string PlayFabId { get; set; }
        public GetPlayerCombinedInfoResultPayload InfoResultPayload { get; set; }
    }

    /// <summary>
    /// PlayFab's request also has DisplayName, TitleId and RequireBothUsernameAndEmail; this stub
    /// leaves them out.
    /// </summary>
    public class RegisterPlayFabUserRequest
    {
        public string Username { get; set; }
        public string Email { get; set; }
        public string Password { get; set; }
    }

    public class RegisterPlayFabUserResult
    {
        public string PlayFabId { get; set; }
        public string Username { get; set; }
    }

    public class SendAccountRecoveryEmailResult
    {
    }

    public class UpdateUserTitleDisplayNameRequest
    {
        public string DisplayName { get; set; }
    }

    public class UpdateUserTitleDisplayNameResult
    {
        public string DisplayName { get; set; }
    }

    public class StatisticUpdate
    {
        public string StatisticName { get; set; }
        public int Value { get; set; }
    }

    public class UpdatePlayerStatisticsRequest
    {
        public List<StatisticUpdate> Statistics { get; set; }
    }

    public class UpdatePlayerStatisticsResult
    {
    }

    public class PlayerLeaderboardEntry
    {
        public string PlayFabId { get; set; }
        public string DisplayName { get; set; }
        public int Position { get; set; }
        public int StatValue { get; set; }
    }

    public class GetLeaderboardRequest
    {
        public string StatisticName { get; set; }
        public int? MaxResultsCount { get; set; }
    }

    public class GetLeaderboardResult
    {
        public List<PlayerLeaderboardEntry> Leaderboard { get; set; }
    }

    public class GetLeaderboardAroundPlayerRequest
    {
        public string StatisticName { get; set; }
        public int? MaxResultsCount { get; set; }
    }

    public class GetLeaderboardAroundPlayerResult
    {
        public List<PlayerLeaderboardEntry> Leaderboard { get; set; }
    }

    public class TitleNewsItem
    {
        public string Body { get; set; }
    }

    public class GetTitleNewsRequest
    {
    }

    public class GetTitleNewsResult
    {
        public List<TitleNewsItem> News { get; set; }
    }

    public class GetTitleDataRequest
    {
    }

    public class GetTitleDataResult
    {
        public Dictionary<string, string> Data { get; set; }
    }

    public class GetUserDataRequest
    {
        public string PlayFabId { get; set; }
        public List<string> Keys { get; set; }
    }

    public class GetUserDataResult
    {
        /// <summary>
        /// The values here are plain strings, whereas PlayFab's GetUserDataResult maps each key to
        /// a UserDataRecord whose Value holds the string.
        /// </summary>
        public Dictionary<string, string> Data { get; set; }
    }

    public class UpdateUserDataResult
    {
    }
}

namespace PlayFab.Json
{
    internal class Namespace
    {
    }
}
