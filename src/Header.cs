/*
 * Talks to the PlayFab client API from a Unity MonoBehaviour. It fetches two "TheList"
 * leaderboards (the top entries and the entries around the player), reads title news, and sends
 * single player statistics. Every read and write first requires Memory.LoggedIn to equal 1, and
 * the three reads also require Memory.GameScreen to be "Main". Calls are asynchronous: callbacks
 * later refill the static Header.TheListHighScores and Header.TheListMyScores collections or set
 * Memory.News. News and statistic failures go to the Unity error log, and leaderboard failures go
 * to OnPlayFabError.
 */
using UnityEngine;
using System.Collections.Generic;

using PlayFab;
using PlayFab.ClientModels;

public partial class Header : MonoBehaviour 
{
	private GUISkin gSkin;

	/// <summary>
	/// Scroll offset kept between frames so a scrolled view stays where the user left it.
	/// </summary>
	private Vector2 scrollPosition = Vector2.zero;

	string HelpOld = string.Empty;
	private Vector2 touchDeltaPosition = Vector2.zero;
	private float TouchScroll;
	private float TreeTimer;

	private Vector2 pivotPoint;
	private float TirePressure;
	private float TirePressureCounter;

	#region Play_Fab

	/// <summary>
	/// Login form state kept as fields so typed values survive across repaints and other parts of
	/// this partial class can read them.
	/// </summary>
	string Code = "----";
	string LoginName = string.Empty;
	string emailField = string.Empty;
	string passwordField = string.Empty;
	string confirmPasswordField = string.Empty;
	string PlayFabId = string.Empty;

	private bool isEmail = true;
	private bool isPassword = true;
	private bool Register = true;
	private bool returnedError;

	private bool Login;
	private bool ForgotPassword;

	/// <summary>
	/// Matches an email-like string: a local part of alphanumerics optionally joined by +, -, _ or
	/// . before alphanumerics, then @, then dotted domain labels ending in a 2 to 17 character
	/// alphanumeric label.
	/// </summary>
	private const string pattern = @"^([0-9a-zA-Z]([\+\-_\.][0-9a-zA-Z]+)*)+@(([0-9a-zA-Z][-\w]*[0-9a-zA-Z]*\.)+[a-zA-Z0-9]{2,17})$";
	
	/// <summary>
	/// These public fields are serialized by Unity, so the Inspector can replace the message texts;
	/// the ranges they mention are not checked in this code.
	/// </summary>
	public string emailNotAvailable = "That email address is already taken.";
	public string usernameNotAvailable = "That username is already taken.";
	public string invalidPassword = "Password is incorrect or invalid (6-24 characters).";
	public string invalidUsername = "Username is invalid (3-24 characters).";

	/// <summary>
	/// Holds the text of the last error to show on the form; empty means no error.
	/// </summary>
	string errorLabel = string.Empty;

	/// <summary>
	/// Requests the top ten entries of the "TheList" statistic; nothing is sent unless logged in
	/// and on the main screen.
	/// </summary>
	private void ReadLeaderBoard()
	{
		if (Memory.LoggedIn == 1 && Memory.GameScreen == "Main")
		{
			var request = new GetLeaderboardRequest
			{
				StatisticName = "TheList",
				MaxResultsCount = 10
			};
			// The result arrives later in ConstructTheList, so the collection keeps its old
			// contents until the reply comes.
			PlayFabClientAPI.GetLeaderboard(request, ConstructTheList, OnPlayFabError);
		}
	}

	/// <summary>
	/// Rebuilds TheListHighScores from a leaderboard reply, mapping each entry's name to its
	/// position.
	/// </summary>
	void ConstructTheList(GetLeaderboardResult result)
	{
		// Cleared first so entries from an earlier reply never mix with the new ones.
		Header.TheListHighScores.Clear();
		
		foreach (var item in result.Leaderboard)
		{
			// Entries without a display name fall back to their PlayFab id as the key, so every
			// entry still gets a label.
			if (item.DisplayName != null)
				Header.TheListHighScores.Add(item.DisplayName, (uint) item.Position);
			else
				Header.TheListHighScores.Add(item.PlayFabId, (uint) item.Position);
		}
	}
	
	/// <summary>
	/// Same as ReadLeaderBoard but asks for up to ten entries around the current player instead of
	/// the top ones.
	/// </summary>
	private void ReadLeaderMyBoard()
	{
		if (Memory.LoggedIn == 1 && Memory.GameScreen == "Main")
		{
			var request = new GetLeaderboardAroundPlayerRequest
			{
				StatisticName = "TheList",
				MaxResultsCount = 10
			};
			// ConstructTheMyList fills TheListMyScores from the reply, while the top-list
			// collection stays unchanged.
			PlayFabClientAPI.GetLeaderboardAroundPlayer(request, ConstructTheMyList, OnPlayFabError);
		}
	}
	
	/// <summary>
	/// Rebuilds TheListMyScores the same way ConstructTheList does: it clears first, then falls
	/// back from display name to PlayFab id.
	/// </summary>
	void ConstructTheMyList(GetLeaderboardAroundPlayerResult result)
	{
		Header.TheListMyScores.Clear();
		
		foreach (var item in result.Leaderboard)
		{
			if (item.DisplayName != null)
				Header.TheListMyScores.Add(item.DisplayName, (uint) item.Position);
			else
				Header.TheListMyScores.Add(item.PlayFabId, (uint) item.Position);
		}
	}

	/// <summary>
	/// Loads all title news items into Memory.News as one newline-joined string, under the same
	/// login and screen checks as the leaderboards.
	/// </summary>
	private void ReadTitleNews()
	{
		if (Memory.LoggedIn == 1 && Memory.GameScreen == "Main")
		{
			PlayFabClientAPI.GetTitleNews(new GetTitleNewsRequest(),
				(result) => { 
					// An empty news list gives empty news.
					Memory.News = result.News.Count > 0 ? result.News[0].Body : string.Empty;
				
					// Starting at index 1 avoids a leading newline; for bodies A, B and C the
					// result is "A\nB\nC".
					for (int i = 1; i < result.News.Count; i++)
					{
						Memory.News = Memory.News + '\n' + result.News[i].Body;
					}
				}, (error) => { 
					// A failed fetch only logs the report and leaves Memory.News unchanged.
					Debug.LogError(error.GenerateErrorReport());});	
		}
	}
	
	/// <summary>
	/// Sends Memory.TheListNumber as the "TheList" statistic, which is the statistic both
	/// leaderboard reads rank by.
	/// </summary>
	private void SavePlayerStats()
	{	
		// When not logged in, nothing is sent and nothing is queued for later.
		if (Memory.LoggedIn == 1)
		{
			var request = new UpdatePlayerStatisticsRequest {
				Statistics = new List<StatisticUpdate> {
					new StatisticUpdate {StatisticName = "TheList", Value = Memory.TheListNumber},
				}
			};	            
		// The success callback only logs; no local state changes whichever way the call ends.
		PlayFabClientAPI.UpdatePlayerStatistics(request,
			(result) => { 
				Debug.Log("List set");
			}, (error) => { 
				Debug.LogError(error.ErrorMessage);});
		}
	}
	
	/// <summary>
	/// Sends the qualifying number under the statistic name "QualifyLeft".
	/// </summary>
	private void SavePlayerQualifierStatsLeft()
	{	
		if (Memory.LoggedIn == 1)
		{
			// The (int) cast is needed because StatisticUpdate.Value takes an int.
			var request = new UpdatePlayerStatisticsRequest {
				Statistics = new List<StatisticUpdate> {
					new StatisticUpdate {StatisticName = "QualifyLeft", Value = (int)Memory.QualifyingNumber},
				}
			};	            
		PlayFabClientAPI.UpdatePlayerStatistics(request,
			(result) => { 
				Debug.Log("Qualifier set");
			}, (error) => { 
				Debug.LogError(error.ErrorMessage);});
		}
	}
	
	/// <summary>
	/// Sends the same Memory.QualifyingNumber as the left variant but under "Qualifying", so the
	/// two methods differ only in which statistic they update.
	/// </summary>
	private void SavePlayerQualifierStatsRight()
	{	
		if (Memory.LoggedIn == 1)
		{
			var request = new UpdatePlayerStatisticsRequest {
				Statistics = new List<StatisticUpdate> {
					new StatisticUpdate {StatisticName = "Qualifying", Value = (int)Memory.QualifyingNumber},
				}
			};	            
		PlayFabClientAPI.UpdatePlayerStatistics(request,
			(result) => { 
				Debug.Log("Qualifier set");
			}, (error) => { 
				Debug.LogError(error.ErrorMessage);});
		}
	}
	
	/// <summary>
	/// Sends the player's left round 2 position as "Round2"; the round 3 to 5 methods below follow
	/// the same pattern, each with its own name and Memory field.
	/// </summary>
	private void SavePlayerRound2Stats()
	{	
		if (Memory.LoggedIn == 1)
		{
			var request = new UpdatePlayerStatisticsRequest {
				Statistics = new List<StatisticUpdate> {
					new StatisticUpdate {StatisticName = "Round2", Value = Memory.Round2LeftPosition},
				}
			};	            
		PlayFabClientAPI.UpdatePlayerStatistics(request,
			(result) => { 
				Debug.Log("Round 2 set");
			}, (error) => { 
				Debug.LogError(error.ErrorMessage);});
		}
	}
	
	private void SavePlayerRound3Stats()
	{	
		if (Memory.LoggedIn == 1)
		{
			var request = new UpdatePlayerStatisticsRequest {
				Statistics = new List<StatisticUpdate> {
					new StatisticUpdate {StatisticName = "Round3", Value = Memory.Round3LeftPosition},
				}
			};	            
		PlayFabClientAPI.UpdatePlayerStatistics(request,
			(result) => { 
				Debug.Log("Round 3 set");
			}, (error) => { 
				Debug.LogError(error.ErrorMessage);});
		}
	}
	
	private void SavePlayerRound4Stats()
	{	
		if (Memory.LoggedIn == 1)
		{
			var request = new UpdatePlayerStatisticsRequest {
				Statistics = new List<StatisticUpdate> {
					new StatisticUpdate {StatisticName = "Round4", Value = Memory.Round4LeftPosition},
				}
			};	            
		PlayFabClientAPI.UpdatePlayerStatistics(request,
			(result) => { 
				Debug.Log("Round 4 set");
			}, (error) => { 
				Debug.LogError(error.ErrorMessage);});
		}
	}
	
	private void SavePlayerRound5Stats()
	{	
		if (Memory.LoggedIn == 1)
		{
			var request = new UpdatePlayerStatisticsRequest {
				Statistics = new List<StatisticUpdate> {
					new StatisticUpdate {StatisticName = "Round5", Value = Memory.Round5LeftPosition},
				}
			};	            
		PlayFabClientAPI.UpdatePlayerStatistics(request,
			(result) => { 
				Debug.Log("Round 5 set");
			}, (error) => { 
				Debug.LogError(error.ErrorMessage);});
		}
	}
	
	/// <summary>
	/// The right-side round methods send the Memory.RoundNRightPosition values under "RoundNLadder"
	/// names, so they stay separate from the left-side "RoundN" statistics.
	/// </summary>
	private void SavePlayerRound2StatsRight()
	{	
		if (Memory.LoggedIn == 1)
		{
			var request = new UpdatePlayerStatisticsRequest {
				Statistics = new List<StatisticUpdate> {
					new StatisticUpdate {StatisticName = "Round2Ladder", Value = Memory.Round2RightPosition},
				}
			};	            
		PlayFabClientAPI.UpdatePlayerStatistics(request,
			(result) => { 
				Debug.Log("Round 2 Right set");
			}, (error) => { 
				Debug.LogError(error.ErrorMessage);});
		}
	}
	
	private void SavePlayerRound3StatsRight()
	{	
		if (Memory.LoggedIn == 1)
		{
			var request = new UpdatePlayerStatisticsRequest {
				Statistics = new List<StatisticUpdate> {
					new StatisticUpdate {StatisticName = "Round3Ladder", Value = Memory.Round3RightPosition},
				}
			};	            
		PlayFabClientAPI.UpdatePlayerStatistics(request,
			(result) => { 
				Debug.Log("Round 3 Right set");
			}, (error) => { 
				Debug.LogError(error.ErrorMessage);});
		}
	}
	
	private void SavePlayerRound4StatsRight()
	{	
		if (Memory.LoggedIn == 1)
		{
			var request = new UpdatePlayerStatisticsRequest {
				Statistics = new List<StatisticUpdate> {
					new StatisticUpdate {StatisticName = "Round4Ladder", Value = Memory.Round4RightPosition},
				}
			};	            
		PlayFabClientAPI.UpdatePlayerStatistics(request,
			(result) => { 
				Debug.Log("Round 4 Right set");
			}, (error) => { 
				Debug.LogError(error.ErrorMessage);});
		}
	}
	
	private void SavePlayerRound5StatsRight()
	{	
		if (Memory.LoggedIn == 1)
		{
			var request = new UpdatePlayerStatisticsRequest {
				Statistics = new List<StatisticUpdate> {
					new StatisticUpdate {StatisticName = "Round5Ladder", Value = Memory.Round5RightPosition},
				}
			};	            
		PlayFabClientAPI.UpdatePlayerStatistics(request,
			(result) => { 
				Debug.Log("Round 5 Right set");
			}, (error) => { 
				Debug.LogError(error.ErrorMessage);});
		}
	}
	
	/// <summary>
	/// Sends Memory.BracketPoints as "BracketPoints"; the point methods below each send one Memory
	/// points value under its own statistic name in the same way.
	/// </summary>
	private void SaveBracketPointsStats()
	{	
		if (Memory.LoggedIn == 1)
		{
			var request = new UpdatePlayerStatisticsRequest {
				Statistics = new List<StatisticUpdate> {
					new StatisticUpdate {StatisticName = "BracketPoints", Value = Memory.BracketPoints},
				}
			};	            
		PlayFabClientAPI.UpdatePlayerStatistics(request,
			(result) => { 
				Debug.Log("Bracket Points set");
			}, (error) => { 
				Debug.LogError(error.ErrorMessage);});
		}
	}
	
	private void SaveIndexPointsStats()
	{	
		if (Memory.LoggedIn == 1)
		{
			var request = new UpdatePlayerStatisticsRequest {
				Statistics = new List<StatisticUpdate> {
					new StatisticUpdate {StatisticName = "IndexPoints", Value = Memory.IndexPoints},
				}
			};	            
		PlayFabClientAPI.UpdatePlayerStatistics(request,
			(result) => { 
				Debug.Log("Index Points set");
			}, (error) => { 
				Debug.LogError(error.ErrorMessage);});
		}
	}
	
	/// <summary>
	/// Statistic name and Memory field both use the x275 spelling as shown.
	/// </summary>
	private void Savex275PointsStats()
	{	
		if (Memory.LoggedIn == 1)
		{
			var request = new UpdatePlayerStatisticsRequest {
				Statistics = new List<StatisticUpdate> {
					new StatisticUpdate {StatisticName = "x275Points", Value = Memory.x275Points},
				}
			};	            
		PlayFabClientAPI.UpdatePlayerStatistics(request,
			(result) => { 
				Debug.Log("x275 Points set");
			}, (error) => { 
				Debug.LogError(error.ErrorMessage);});
		}
	}
	
	/// <summary>
	/// The statistic name "NitrousXPoints" differs from the NXPoints field name, so lookups
	/// elsewhere must use the statistic name.
	/// </summary>
	private void SaveNXPointsStats()
	{	
		if (Memory.LoggedIn == 1)
		{
			var request = new UpdatePlayerStatisticsRequest {
				Statistics = new List<StatisticUpdate> {
					new StatisticUpdate {StatisticName = "NitrousXPoints", Value = Memory.NXPoints},
				}
			};	            
		PlayFabClientAPI.UpdatePlayerStatistics(request,
			(result) => { 
				Debug.Log("Nitrous X Points set");
			}, (error) => { 
				Debug.LogError(error.ErrorMessage);});
		}
	}
	
	private void SaveUSPointsStats()
	{	
		if (Memory.LoggedIn == 1)
		{
			var request = new UpdatePlayerStatisticsRequest {
				Statistics = new List<StatisticUpdate> {
					new StatisticUpdate {StatisticName = "USPoints", Value = Memory.USPoints},
				}
			};	            
		PlayFabClientAPI.UpdatePlayerStatistics(request,
			(result) => { 
				Debug.Log("Ultra Street Points set");
			}, (error) => { 
				Debug.LogError(error.ErrorMessage);});
		}
	}
	
	private void SaveNTPointsStats()
	{	
		if (Memory.LoggedIn == 1)
		{
			var request = new UpdatePlayerStatisticsRequest {
				Statistics = new List<StatisticUpdate> {
					new StatisticUpdate {StatisticName = "NTPoints", Value = Memory.NTPoints},
				}
			};	            
		PlayFabClientAPI.UpdatePlayerStatistics(request,
			(result) => { 
				Debug.Log("No Time Points set");
			}, (error) => { 
				Debug.LogError(error.ErrorMessage);});
		}
	}
	
	private void SaveODRPointsStats()
	{	
		if (Memory.LoggedIn == 1)
		{
			var request = new UpdatePlayerStatisticsRequest {
				Statistics = new List<StatisticUpdate> {
					new StatisticUpdate {StatisticName = "ODRPoints", Value = Memory.ODRPoints},
				}
			};	            
		PlayFabClientAPI.UpdatePlayerStatistics(request,
			(result) => { 
				Debug.Log("ODR Points set");
			}, (error) => { 
				Debug.LogError(error.ErrorMessage);});
		}
	}
	
	/// <summary>
	/// Last of the single-statistic senders; each call updates one statistic, so several values
	/// need several separate calls.
	/// </summary>
	private void SaveOPMPointsStats()
	{	
		if (Memory.LoggedIn == 1)
		{
			var request = new UpdatePlayerStatisticsRequest {
				Statistics = new List<StatisticUpdate> {
					new StatisticUpdate {StatisticName = "OPMPoints", Value = Memory.OPMPoints},
				}
			};	            
		PlayFabClientAPI.UpdatePlayerStatistics(request,
			(result) => { 
				Debug.Log("OPM Points set");
			}, (error) => { 
				Debug.LogError(error.ErrorMessage);});
		}
	}
	#endregion
}
