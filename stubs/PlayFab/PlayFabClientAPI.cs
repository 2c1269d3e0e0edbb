// Stand-in for the PlayFab back-end and sign-in service: one title kept in memory (its accounts,
// their statistics, the news and the title data), answering each client call at once. The title
// is set up through the static methods under "The title", which the game never calls.
using System;
using System.Collections.Generic;
using System.Linq;
using PlayFab.ClientModels;

namespace PlayFab
{
    public static class PlayFabSettings
    {
        public static string TitleId { get; set; }
    }

    public enum PlayFabErrorCode
    {
        InvalidParams,
        InvalidUsername,
        InvalidPassword,
        EmailAddressNotAvailable,
        UsernameNotAvailable,
        NotAuthenticated,
    }

    public class PlayFabError
    {
        public PlayFabErrorCode Error { get; set; }
        public string ErrorMessage { get; set; }
        public Dictionary<string, List<string>> ErrorDetails { get; set; } = new Dictionary<string, List<string>>();

        public string GenerateErrorReport()
        {
            return ErrorMessage + string.Concat(ErrorDetails.Select(detail => "\n" + detail.Key + ": " + string.Join(", ", detail.Value)));
        }
    }

    public static class PlayFabClientAPI
    {
        private class Account
        {
            public string Username;
            public string Password;
            public string PlayFabId;
            public string DisplayName;
            public string Email;
            public Dictionary<string, int> Statistics = new Dictionary<string, int>();
            public Dictionary<string, string> Data = new Dictionary<string, string>();
        }

        private static List<Account> accounts = new List<Account>();
        private static Account signedIn;
        private static List<TitleNewsItem> news = new List<TitleNewsItem>();
        private static Dictionary<string, string> titleData = new Dictionary<string, string>();

        // The title

        public static void AddAccount(string username, string password, string displayName, string email)
        {
            accounts.Add(new Account { Username = username, Password = password, DisplayName = displayName, Email = email, PlayFabId = (accounts.Count + 1).ToString("X16") });
        }

        public static void SetStatistic(string username, string statisticName, int value)
        {
            accounts.Single(account => account.Username == username).Statistics[statisticName] = value;
        }

        public static void AddNews(string body)
        {
            news.Add(new TitleNewsItem { Body = body });
        }

        public static void SetTitleData(string key, string value)
        {
            titleData[key] = value;
        }

        // The client calls

        /// <summary>
        /// Adds an account with a username of 3–24 characters, a password of 6–24 and a username
        /// and email no other account has, and signs it in.
        /// </summary>
        public static void RegisterPlayFabUser(RegisterPlayFabUserRequest request, Action<RegisterPlayFabUserResult> resultCallback, Action<PlayFabError> errorCallback)
        {
            var error = (request.Username?.Length ?? 0) is < 3 or > 24 ? Fail(PlayFabErrorCode.InvalidParams, "Username", "Username must be 3 to 24 characters")
                : (request.Password?.Length ?? 0) is < 6 or > 24 ? Fail(PlayFabErrorCode.InvalidParams, "Password", "Password must be 6 to 24 characters")
                : accounts.Exists(account => account.Username == request.Username) ? Fail(PlayFabErrorCode.UsernameNotAvailable, "Username", "Username not available")
                : request.Email != null && accounts.Exists(account => account.Email == request.Email) ? Fail(PlayFabErrorCode.EmailAddressNotAvailable, "Email", "Email address not available")
                : null;
            if (error != null)
            {
                Answer(errorCallback, error);
                return;
            }
            AddAccount(request.Username, request.Password, null, request.Email);
            signedIn = accounts[^1];
            Answer(resultCallback, new RegisterPlayFabUserResult { PlayFabId = signedIn.PlayFabId, Username = signedIn.Username });
        }

        /// <summary>
        /// customData, extraHeaders, request.TitleId and PlayFabSettings.TitleId are all ignored in
        /// this stub. PlayFab returns customData on the result and rejects a call made with no
        /// title ID set.
        /// </summary>
        public static void LoginWithPlayFab(LoginWithPlayFabRequest request, Action<LoginResult> resultCallback, Action<PlayFabError> errorCallback, object customData, Dictionary<string, string> extraHeaders)
        {
            var account = accounts.FirstOrDefault(item => item.Username == request.Username);
            if (account == null)
            {
                Answer(errorCallback, Fail(PlayFabErrorCode.InvalidUsername, "Username", "User not found"));
                return;
            }
            if (account.Password != request.Password)
            {
                Answer(errorCallback, Fail(PlayFabErrorCode.InvalidPassword, "Password", "Invalid username or password"));
                return;
            }
            signedIn = account;
            var result = new LoginResult { PlayFabId = account.PlayFabId };
            if (request.InfoRequestParameters?.GetUserAccountInfo == true)
            {
                result.InfoResultPayload = new GetPlayerCombinedInfoResultPayload
                {
                    AccountInfo = new UserAccountInfo
                    {
                        TitleInfo = new UserTitleInfo { DisplayName = account.DisplayName },
                        PrivateInfo = new UserPrivateAccountInfo { Email = account.Email },
                    },
                };
            }
            Answer(resultCallback, result);
        }

        public static void UpdatePlayerStatistics(UpdatePlayerStatisticsRequest request, Action<UpdatePlayerStatisticsResult> resultCallback, Action<PlayFabError> errorCallback)
        {
            if (SignedOut(errorCallback))
            {
                return;
            }
            request.Statistics.ForEach(statistic => signedIn.Statistics[statistic.StatisticName] = statistic.Value);
            Answer(resultCallback, new UpdatePlayerStatisticsResult());
        }

        public static void GetLeaderboard(GetLeaderboardRequest request, Action<GetLeaderboardResult> resultCallback, Action<PlayFabError> errorCallback)
        {
            // No sign-in is checked here, nor in GetTitleNews, GetTitleData or GetUserData;
            // PlayFab refuses client calls made without a session.
            var ranking = Ranking(request.StatisticName);
            Answer(resultCallback, new GetLeaderboardResult { Leaderboard = ranking.Take(request.MaxResultsCount ?? 100).ToList() });
        }

        public static void GetLeaderboardAroundPlayer(GetLeaderboardAroundPlayerRequest request, Action<GetLeaderboardAroundPlayerResult> resultCallback, Action<PlayFabError> errorCallback)
        {
            if (SignedOut(errorCallback))
            {
                return;
            }
            var ranking = Ranking(request.StatisticName);
            var count = request.MaxResultsCount ?? 10;
            var place = ranking.FindIndex(entry => entry.PlayFabId == signedIn.PlayFabId);
            var first = Math.Max(0, Math.Min((place < 0 ? ranking.Count : place) - count / 2, ranking.Count - count));
            Answer(resultCallback, new GetLeaderboardAroundPlayerResult { Leaderboard = ranking.Skip(first).Take(count).ToList() });
        }

        public static void GetTitleNews(GetTitleNewsRequest request, Action<GetTitleNewsResult> resultCallback, Action<PlayFabError> errorCallback)
        {
            Answer(resultCallback, new GetTitleNewsResult { News = news.ToList() });
        }

        public static void GetTitleData(GetTitleDataRequest request, Action<GetTitleDataResult> resultCallback, Action<PlayFabError> errorCallback)
        {
            Answer(resultCallback, new GetTitleDataResult { Data = new Dictionary<string, string>(titleData) });
        }

        /// <summary>Renames the signed-in player and answers the new name.</summary>
        public static void UpdateUserTitleDisplayName(UpdateUserTitleDisplayNameRequest request, Action<UpdateUserTitleDisplayNameResult> resultCallback, Action<PlayFabError> errorCallback)
        {
            if (SignedOut(errorCallback))
            {
                return;
            }
            // Any name is stored here, even null or a name another player already has. PlayFab
            // checks the name's length and that no other player uses it.
            signedIn.DisplayName = request.DisplayName;
            Answer(resultCallback, new UpdateUserTitleDisplayNameResult { DisplayName = request.DisplayName });
        }

        public static void GetUserData(GetUserDataRequest request, Action<GetUserDataResult> resultCallback, Action<PlayFabError> errorCallback)
        {
            // A null PlayFabId finds no account here and answers Player not found; PlayFab instead
            // reads the signed-in player's data when PlayFabId is not set.
            var account = accounts.FirstOrDefault(item => item.PlayFabId == request.PlayFabId);
            if (account == null)
            {
                Answer(errorCallback, Fail(PlayFabErrorCode.InvalidParams, "PlayFabId", "Player not found"));
                return;
            }
            var data = account.Data.Where(pair => request.Keys == null || request.Keys.Contains(pair.Key));
            Answer(resultCallback, new GetUserDataResult { Data = data.ToDictionary(pair => pair.Key, pair => pair.Value) });
        }

        /// <summary>The players holding the statistic, highest first, Position counted from 0.</summary>
        private static List<PlayerLeaderboardEntry> Ranking(string statisticName)
        {
            return accounts.Where(account => account.Statistics.ContainsKey(statisticName))
                .OrderByDescending(account => account.Statistics[statisticName])
                .Select((account, position) => new PlayerLeaderboardEntry { PlayFabId = account.PlayFabId, DisplayName = account.DisplayName, Position = position, StatValue = account.Statistics[statisticName] })
                .ToList();
        }

        /// <summary>
        /// Hands the answer to the caller's callback. The service answers after the call has
        /// returned, so an exception in the callback is only logged and does not reach the caller.
        /// </summary>
        private static void Answer<T>(Action<T> callback, T answer)
        {
            try
            {
                // The callback runs before the client call returns. PlayFab instead answers on a
                // later frame, once its web request completes.
                callback(answer);
            }
            catch (Exception e)
            {
                UnityEngine.Debug.LogError(callback.Method.Name + ": " + e.GetType().Name + ": " + e.Message);
            }
        }

        /// <summary>True, after answering NotAuthenticated, when nobody is signed in.</summary>
        private static bool SignedOut(Action<PlayFabError> errorCallback)
        {
            if (signedIn == null)
            {
                Answer(errorCallback, Fail(PlayFabErrorCode.NotAuthenticated, "Session", "Not signed in"));
            }
            return signedIn == null;
        }

        private static PlayFabError Fail(PlayFabErrorCode code, string field, string message)
        {
            return new PlayFabError { Error = code, ErrorMessage = message, ErrorDetails = { [field] = new List<string> { message } } };
        }
    }
}
