/*
 * Checks Header's PlayFab work against a PlayFabClientAPI that the tests fill with accounts,
 * statistics, news and title data. It covers signing in at start from the name and password saved
 * in PlayerPrefs, registering, sending race results as statistics, and the timed reads of the
 * TheList boards, news and race status. Results land in Memory and in Header's static TheList
 * dictionaries, and errors in its private errorLabel; World.Frames(n, s) runs n frames of s
 * seconds.
 */
using System.Linq;
using System.Reflection;
using PlayFab;
using PlayFab.ClientModels;
using UnityEngine;
using Xunit;
using static World;

public class HeaderTests
{
    /// <summary>A title with a signed-up player dan, whose saved password is PASSWORD.</summary>
    private static void SignedUp(string password = "secret", string screen = "Main")
    {
        Garage(screen, () =>
        {
            PlayFabClientAPI.AddAccount("dan", "secret", "Dan", "dan@example.com");
            PlayerPrefs.SetInt("SignedUp", 1);
            PlayerPrefs.SetString("LoginName", "dan");
            PlayerPrefs.SetString("passwordField", password);
        });
    }

    /// <summary>
    /// errorLabel is private, so it is read by reflection from the Header on the Garage object.
    /// </summary>
    private static string ErrorLabel() => (string)typeof(Header).GetField("errorLabel", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(Find("Garage").GetComponent<Header>());

    private static int Value(string statistic)
    {
        // -1 means Dan has no entry. The value is read as soon as GetLeaderboard returns, so this
        // counts on the callback having run by then.
        var value = -1;
        PlayFabClientAPI.GetLeaderboard(new GetLeaderboardRequest { StatisticName = statistic }, result =>
            value = result.Leaderboard.Find(entry => entry.DisplayName == "Dan")?.StatValue ?? -1, error => { });
        return value;
    }

    [Fact]
    public void The_saved_account_signs_in_at_start()
    {
        SignedUp();
        Assert.Equal(1, Memory.LoggedIn);
        Assert.Equal("Dan", Memory.UserName);
        Assert.Equal("dan", PlayerPrefs.GetString("LoginName", string.Empty));
        Assert.Equal(string.Empty, ErrorLabel());
    }

    [Fact]
    public void A_wrong_password_or_unknown_name_leaves_the_player_signed_out_with_its_error()
    {
        SignedUp("wrong");
        Assert.Equal(0, Memory.LoggedIn);
        // The account exists but the saved password differs, which gives Header's invalidPassword
        // text; a name with no account gives invalidUsername.
        Assert.Equal(new Header().invalidPassword, ErrorLabel());

        Garage("Main", () =>
        {
            PlayerPrefs.SetInt("SignedUp", 1);
            PlayerPrefs.SetString("LoginName", "nobody");
        });
        Assert.Equal(0, Memory.LoggedIn);
        Assert.Equal(new Header().invalidUsername, ErrorLabel());
    }

    /// <summary>Registers through the stand-in with Header's own handlers, as the registration form would.</summary>
    private static void Register(string username, string password)
    {
        var header = Find("Garage").GetComponent<Header>();
        // OnPlayFabError is not public, so it is bound by name through CreateDelegate;
        // OnRegisterResult is passed directly.
        var onError = (System.Action<PlayFabError>)System.Delegate.CreateDelegate(typeof(System.Action<PlayFabError>), header, "OnPlayFabError");
        PlayFabClientAPI.RegisterPlayFabUser(new RegisterPlayFabUserRequest { Username = username, Email = username + "@example.com", Password = password }, header.OnRegisterResult, onError);
    }

    [Fact]
    public void A_registration_signs_the_player_in_renames_it_and_reads_the_tables()
    {
        Garage("Main", () =>
        {
            PlayFabClientAPI.AddAccount("amy", "pw", "Amy", "amy@example.com");
            PlayFabClientAPI.SetStatistic("amy", "TheList", 3);
            PlayFabClientAPI.AddNews("Welcome");
        });
        Register("danny", "secret9");
        Assert.Equal("danny", Memory.UserName);
        Assert.Equal("Display Name Updated To danny", ErrorLabel());
        Assert.Equal(1, Memory.LoggedIn);
        Assert.Equal(1, PlayerPrefs.GetInt("SignedUp", 0));
        // The TheList dictionaries hold each display name's place on the board, counting from 0,
        // not its score. Amy, the only player with a score yet, is place 0.
        Assert.Equal(0u, Header.TheListHighScores["Amy"]);
        Assert.Equal(0u, Header.TheListMyScores["Amy"]);
        Assert.Equal("Welcome", Memory.News);

        Memory.ListRacing = true;
        Memory.TheListNumber = 40;
        // With list racing on, TheListNumber 40 goes out as danny's statistic, and the read 15 s
        // later puts danny at place 0, above Amy's 3.
        Frames(15, 1);
        Assert.Equal(0u, Header.TheListHighScores["danny"]);
        Assert.Equal(0u, Header.TheListMyScores["danny"]);
    }

    [Fact]
    public void A_taken_name_or_a_short_password_leaves_the_player_signed_out_with_its_error()
    {
        Garage("Main", () => PlayFabClientAPI.AddAccount("amy", "pw", "Amy", "amy@example.com"));
        Register("amy", "secret9");
        Assert.Equal(new Header().usernameNotAvailable, ErrorLabel());
        Register("danny", "short");
        Assert.Equal(new Header().invalidPassword, ErrorLabel());
        Assert.Equal(0, Memory.LoggedIn);
    }

    [Fact]
    public void The_main_screen_reads_the_top_ten_the_players_window_and_the_news_every_15_seconds()
    {
        TwelvePlayers();
        Assert.Equal(10, Header.TheListHighScores.Count);
        // P11, with the highest score of 11, is place 0 and P2 is place 9, so the top ten ends
        // before P1. The player's window runs from place 2 to Dan's 11, ten entries.
        Assert.Equal(0u, Header.TheListHighScores["P11"]);
        Assert.Equal(9u, Header.TheListHighScores["P2"]);
        Assert.Equal(11u, Header.TheListMyScores["Dan"]);
        Assert.Equal(2u, Header.TheListMyScores.Values.Min());
        Assert.Equal(10, Header.TheListMyScores.Count);
        Assert.Equal("Track open\nFinals Sunday", Memory.News);

        PlayFabClientAPI.SetStatistic("p1", "TheList", 100);
        PlayFabClientAPI.AddNews("Rain delay");
        // Reads come every 15 seconds, so a changed score is not seen after 10 s but is after 15.
        // News entries are joined with newlines.
        Frames(10, 1);
        Assert.False(Header.TheListHighScores.ContainsKey("P1"));
        Frames(5, 1);
        Assert.Equal(0u, Header.TheListHighScores["P1"]);
        Assert.Equal("Track open\nFinals Sunday\nRain delay", Memory.News);

        // Off the Main screen the timed read stops, so P2's new score never shows.
        Memory.GameScreen = "Garage";
        PlayFabClientAPI.SetStatistic("p2", "TheList", 200);
        Frames(15, 1);
        Assert.False(Header.TheListHighScores.ContainsKey("P2"));
    }

    /// <summary>Dan last of twelve players on TheList, signed in on the Main screen, 2 s in.</summary>
    private static void TwelvePlayers()
    {
        Garage("Main", () =>
        {
            PlayFabClientAPI.AddAccount("dan", "secret", "Dan", "dan@example.com");
            PlayFabClientAPI.SetStatistic("dan", "TheList", 0);
            for (var i = 1; i <= 11; i++)
            {
                PlayFabClientAPI.AddAccount("p" + i, "pw", "P" + i, null);
                PlayFabClientAPI.SetStatistic("p" + i, "TheList", i);
            }
            PlayFabClientAPI.AddNews("Track open");
            PlayFabClientAPI.AddNews("Finals Sunday");
            PlayerPrefs.SetInt("SignedUp", 1);
            PlayerPrefs.SetString("LoginName", "dan");
            PlayerPrefs.SetString("passwordField", "secret");
        });
        Frames(100);
    }

    [Fact]
    public void A_changed_list_number_is_sent_once_and_only_while_list_racing()
    {
        SignedUp();
        Memory.TheListNumber = 55;
        Frames();
        Assert.Equal(-1, Value("TheList"));

        Memory.ListRacing = true;
        Frames();
        Assert.Equal(55, Value("TheList"));
        // Once 55 is sent, a server-side change to 10 stays, because the number is sent again only
        // when it changes.
        PlayFabClientAPI.SetStatistic("dan", "TheList", 10);
        Frames();
        Assert.Equal(10, Value("TheList"));
    }

    [Fact]
    public void Qualifiers_rounds_and_points_go_out_under_their_statistic_on_their_sub_screens()
    {
        SignedUp();
        Memory.QualifyingNumber = 6.5f;
        Memory.GameSubScreen = "Bracket Race";
        Frames();
        // Bracket Race does not send 6.5. On Index Qualifying it goes out under QualifyLeft,
        // truncated to 6, with WhichRace 1; on ODR Qualifying it goes under Qualifying, with
        // WhichRace 2.
        Assert.Equal(-1, Value("QualifyLeft"));
        Memory.GameSubScreen = "Index Qualifying";
        Frames();
        Assert.Equal(6, Value("QualifyLeft"));
        Assert.Equal(1, Memory.WhichRace);
        Memory.QualifyingNumber = 7.5f;
        Memory.GameSubScreen = "ODR Qualifying";
        Frames();
        Assert.Equal(7, Value("Qualifying"));
        Assert.Equal(2, Memory.WhichRace);

        Memory.GameSubScreen = "x275 Race";
        Memory.Round3LeftPosition = 3;
        Memory.Round2LeftPosition = 5;
        Memory.TournamentRoundNumber = 1;
        Frames();
        // In round 1 of x275 Race, Round2LeftPosition goes out as Round2 and Round3 is left alone.
        // On RvW Race in round 2, the right position goes under Round3Ladder.
        Assert.Equal(5, Value("Round2"));
        Assert.Equal(-1, Value("Round3"));
        Memory.TournamentRoundNumber = 2;
        Memory.GameSubScreen = "RvW Race";
        Memory.Round3RightPosition = 4;
        Frames();
        Assert.Equal(4, Value("Round3Ladder"));
        Assert.Equal(-1, Value("Round3"));

        Memory.BracketPoints = 12;
        Memory.RvWPoints = 8;
        Frames();
        Assert.Equal(12, Value("BracketPoints"));
        Assert.Equal(8, Value("RvWPoints"));
    }

    [Fact]
    public void Race_status_follows_the_title_data_from_5_seconds_on()
    {
        SignedUp();
        PlayFabClientAPI.SetTitleData("TournamentStage2", "Round 1");
        // Title data TournamentStage2 is first read at 5 s and again 15 s later.
        Frames(4, 1);
        Assert.Equal(string.Empty, Memory.RaceStatus);
        Frames(1, 1);
        Assert.Equal("Round 1", Memory.RaceStatus);
        PlayFabClientAPI.SetTitleData("TournamentStage2", "Final");
        Frames(15, 1);
        Assert.Equal("Final", Memory.RaceStatus);
    }
}
