/*
 * Runs the Header's recurring work. Start schedules ReadTheList every 15 s from 2 s and
 * ReadTitleData every 15 s from 5 s, restores saved login fields and, for a player signed up
 * earlier but not logged in, logs in to PlayFab. Update watches pairs of Memory values, a current
 * value and an Old copy. When the two differ while logged in, it uploads the matching statistic
 * and copies the value to Old, so each change is sent once. It also resets help scrolling, turns
 * touch drags into TouchScroll and runs help-screen animation timers.
 */
using UnityEngine;
using PlayFab;
using PlayFab.ClientModels;
using System;
using System.Collections.Generic;
using UnityEngine.UI;

public partial class Header : MonoBehaviour
{

    /// <summary>
    /// Sends one statistic update; success and failure are only logged, and Update advances
    /// IPMPointsOld either way.
    /// </summary>
    void SaveIPMPointsStats()
    {
        if (Memory.LoggedIn == 1)
        {
            var request = new UpdatePlayerStatisticsRequest
            {
                // request.Statistics is a list, so multiple StatisticUpdate objects can be defined if required.
                Statistics = new List<StatisticUpdate> {
            new StatisticUpdate { StatisticName = "IPMPoints", Value = Memory.IPMPoints}
            }
            };
            PlayFabClientAPI.UpdatePlayerStatistics(request, result =>
            {
                Debug.Log("IPM Points set");
            },
            error =>
            {
                Debug.LogError(error.ErrorMessage);
            });
        }

    }


    /// <summary>
    /// Same as the IPM save, for RvWPoints.
    /// </summary>
    void SaveRvWPointsStats()
    {
        if (Memory.LoggedIn == 1)
        {
            var request = new UpdatePlayerStatisticsRequest
            {
                // request.Statistics is a list, so multiple StatisticUpdate objects can be defined if required.
                Statistics = new List<StatisticUpdate> {
            new StatisticUpdate { StatisticName = "RvWPoints", Value = Memory.RvWPoints}
            }
            };
            PlayFabClientAPI.UpdatePlayerStatistics(request, result =>
            {
                Debug.Log("RvW Points set");
            },
            error =>
            {
                Debug.LogError(error.ErrorMessage);
            });
        }

    }

    void PlayerDataSaved(UpdateUserDataResult result)
    {
    }


    /// <summary>
    /// Copies TournamentStage2 from title data into Memory.RaceStatus when data came back; on an
    /// error the old status stays.
    /// </summary>
    void ReadTitleData()
    {
        if (Memory.LoggedIn == 1)
        {
            var request = new GetTitleDataRequest { };
            PlayFabClientAPI.GetTitleData(request, result =>
            {
                if (result.Data != null)
                {

                    Memory.RaceStatus = result.Data["TournamentStage2"];
                }

            }, error => { });
        }
    }





    /// <summary>
    /// When Memory already records a login, news and leaderboards are read at once instead of
    /// waiting for Start's first scheduled read 2 s later.
    /// </summary>
    void Awake()
    {
        if (Memory.LoggedIn == 1)
        {

            ReadTitleNews();
            ReadLeaderBoard();
            ReadLeaderMyBoard();
        }
    }

    /// <summary>
    /// Refreshes only on the Main screen, and unlike Awake it does not check LoggedIn.
    /// </summary>
    void ReadTheList()
    {
        if (Memory.GameScreen == "Main")
        {

            ReadTitleNews();
            ReadLeaderBoard();
            ReadLeaderMyBoard();
        }
    }

    // Use this for initialization

    void Start()
    {
        // InvokeRepeating finds ReadTheList and ReadTitleData by name, so renaming either method
        // stops these calls.
        InvokeRepeating("ReadTheList", 2.0f, 15f);
        InvokeRepeating("ReadTitleData", 5.0f, 15f);
        Code = Memory.InstallationID;

        LoginName = PlayerPrefs.GetString("LoginName", string.Empty);
        emailField = PlayerPrefs.GetString("emailField", string.Empty);
        passwordField = PlayerPrefs.GetString("passwordField", string.Empty);
        confirmPasswordField = PlayerPrefs.GetString("confirmPasswordField", string.Empty);



        PlayFabSettings.TitleId = "YOUR_TITLE_ID"; // Please change this value to your own titleId from PlayFab Game Manager





        // Set to 1 by a successful registration or login; together with LoggedIn == 0 it triggers
        // the automatic login below.
        Memory.SignedUp = PlayerPrefs.GetInt("SignedUp", 0);
        emailField = PlayerPrefs.GetString("emailField", string.Empty);
        passwordField = PlayerPrefs.GetString("passwordField", string.Empty);
        confirmPasswordField = PlayerPrefs.GetString("confirmPasswordField", string.Empty);


        if (Memory.SignedUp == 1 && Memory.LoggedIn == 0)
        {
            returnedError = false;


            // Asking for account info makes the login result carry the display name and email that
            // OnLoginResult reads.
            var getPlayerCombinedInfoRequestParams = new GetPlayerCombinedInfoRequestParams
            {
                GetUserAccountInfo = true
            };

            var requestL = new LoginWithPlayFabRequest
            {
                Username = LoginName,
                Password = passwordField,

                InfoRequestParameters = getPlayerCombinedInfoRequestParams,
                TitleId = "YOUR_TITLE_ID"
            };

            // Failures go to OnPlayFabError. returnedError is cleared just before this, so it
            // reflects this attempt only.
            PlayFab.PlayFabClientAPI.LoginWithPlayFab(requestL, this.OnLoginResult, this.OnPlayFabError, null, null);
        }
    }

    // Update is called once per frame

    void Update()
    {
        // TheList stats upload only while ListRacing is true. Old is advanced only then, so a
        // change made while not racing is sent once racing resumes.
        if (Memory.LoggedIn == 1 && Memory.TheListNumber != Memory.TheListNumberOld && Memory.ListRacing == true)
        {
            SavePlayerStats();
            Memory.TheListNumberOld = Memory.TheListNumber;
        }

        if (Memory.LoggedIn == 1 && Memory.QualifyingNumber != Memory.QualifyingNumberOld)
        {
            // Five qualifying sub-screens save through the Left method with WhichRace = 1, and the
            // next five through the Right method with WhichRace = 2. On any other sub-screen
            // QualifyingNumberOld is not advanced, so the save waits until one of these screens
            // shows.
            if (Memory.GameSubScreen == "Bracket Qualifying" || Memory.GameSubScreen == "Index Qualifying" || Memory.GameSubScreen == "x275 Qualifying" || Memory.GameSubScreen == "Nitrous X Qualifying" || Memory.GameSubScreen == "Ultra Street Qualifying")
            {
                SavePlayerQualifierStatsLeft();
                Memory.QualifyingNumberOld = Memory.QualifyingNumber;
                Memory.WhichRace = 1;
            }
        }

        if (Memory.LoggedIn == 1 && Memory.QualifyingNumber != Memory.QualifyingNumberOld)
        {
            if (Memory.GameSubScreen == "No Time Qualifying" || Memory.GameSubScreen == "ODR Qualifying" || Memory.GameSubScreen == "OPM Qualifying" || Memory.GameSubScreen == "IPM Qualifying" || Memory.GameSubScreen == "RvW Qualifying")
            {
                SavePlayerQualifierStatsRight();
                Memory.QualifyingNumberOld = Memory.QualifyingNumber;
                Memory.WhichRace = 2;
            }
        }





        // Each round block needs TournamentRoundNumber one below the round it saves and a position
        // within the places that go through: 8 for round 2, 4 for round 3, 2 for round 4, 1 for
        // round 5. With round number 1 on 'Index Race', a move of Round2LeftPosition from 9 to 5
        // saves round 2 and sets Old to 5.
        if (Memory.LoggedIn == 1 && Memory.TournamentRoundNumber == 1 && Memory.Round2LeftPosition != Memory.Round2LeftPositionOld && Memory.Round2LeftPosition <= 8)
        {
            if (Memory.GameSubScreen == "Bracket Race" || Memory.GameSubScreen == "Index Race" || Memory.GameSubScreen == "x275 Race" || Memory.GameSubScreen == "Nitrous X Race" || Memory.GameSubScreen == "Ultra Street Race")
            {
                SavePlayerRound2Stats();
                Memory.Round2LeftPositionOld = Memory.Round2LeftPosition;
            }
        }

        // The right-hand blocks use the other five race classes, matching the Left/Right split of
        // qualifying.
        if (Memory.LoggedIn == 1 && Memory.TournamentRoundNumber == 1 && Memory.Round2RightPosition != Memory.Round2RightPositionOld && Memory.Round2RightPosition <= 8)
        {
            if (Memory.GameSubScreen == "No Time Race" || Memory.GameSubScreen == "ODR Race" || Memory.GameSubScreen == "OPM Race" || Memory.GameSubScreen == "IPM Race" || Memory.GameSubScreen == "RvW Race")
            {
                SavePlayerRound2StatsRight();
                Memory.Round2RightPositionOld = Memory.Round2RightPosition;
            }
        }






        if (Memory.LoggedIn == 1 && Memory.TournamentRoundNumber == 2 && Memory.Round3LeftPosition != Memory.Round3LeftPositionOld && Memory.Round3LeftPosition <= 4)
        {
            if (Memory.GameSubScreen == "Bracket Race" || Memory.GameSubScreen == "Index Race" || Memory.GameSubScreen == "x275 Race" || Memory.GameSubScreen == "Nitrous X Race" || Memory.GameSubScreen == "Ultra Street Race")
            {
                SavePlayerRound3Stats();
                Memory.Round3LeftPositionOld = Memory.Round3LeftPosition;
            }
        }

        if (Memory.LoggedIn == 1 && Memory.TournamentRoundNumber == 2 && Memory.Round3RightPosition != Memory.Round3RightPositionOld && Memory.Round3RightPosition <= 4)
        {
            if (Memory.GameSubScreen == "No Time Race" || Memory.GameSubScreen == "ODR Race" || Memory.GameSubScreen == "OPM Race" || Memory.GameSubScreen == "IPM Race" || Memory.GameSubScreen == "RvW Race")
            {
                SavePlayerRound3StatsRight();
                Memory.Round3RightPositionOld = Memory.Round3RightPosition;
            }
        }




        if (Memory.LoggedIn == 1 && Memory.TournamentRoundNumber == 3 && Memory.Round4LeftPosition != Memory.Round4LeftPositionOld && Memory.Round4LeftPosition <= 2)
        {
            if (Memory.GameSubScreen == "Bracket Race" || Memory.GameSubScreen == "Index Race" || Memory.GameSubScreen == "x275 Race" || Memory.GameSubScreen == "Nitrous X Race" || Memory.GameSubScreen == "Ultra Street Race")
            {
                SavePlayerRound4Stats();
                Memory.Round4LeftPositionOld = Memory.Round4LeftPosition;
            }
        }

        if (Memory.LoggedIn == 1 && Memory.TournamentRoundNumber == 3 && Memory.Round4RightPosition != Memory.Round4RightPositionOld && Memory.Round4RightPosition <= 2)
        {
            if (Memory.GameSubScreen == "No Time Race" || Memory.GameSubScreen == "ODR Race" || Memory.GameSubScreen == "OPM Race" || Memory.GameSubScreen == "IPM Race" || Memory.GameSubScreen == "RvW Race")
            {
                SavePlayerRound4StatsRight();
                Memory.Round4RightPositionOld = Memory.Round4RightPosition;
            }
        }




        if (Memory.LoggedIn == 1 && Memory.TournamentRoundNumber == 4 && Memory.Round5LeftPosition != Memory.Round5LeftPositionOld && Memory.Round5LeftPosition <= 1)
        {
            if (Memory.GameSubScreen == "Bracket Race" || Memory.GameSubScreen == "Index Race" || Memory.GameSubScreen == "x275 Race" || Memory.GameSubScreen == "Nitrous X Race" || Memory.GameSubScreen == "Ultra Street Race")
            {
                SavePlayerRound5Stats();
                Memory.Round5LeftPositionOld = Memory.Round5LeftPosition;
            }
        }

        if (Memory.LoggedIn == 1 && Memory.TournamentRoundNumber == 4 && Memory.Round5RightPosition != Memory.Round5RightPositionOld && Memory.Round5RightPosition <= 1)
        {
            if (Memory.GameSubScreen == "No Time Race" || Memory.GameSubScreen == "ODR Race" || Memory.GameSubScreen == "OPM Race" || Memory.GameSubScreen == "IPM Race" || Memory.GameSubScreen == "RvW Race")
            {
                SavePlayerRound5StatsRight();
                Memory.Round5RightPositionOld = Memory.Round5RightPosition;
            }
        }




        // One pair per points class. While logged out Old is never advanced, so a change made
        // offline is uploaded on the first frame after login.
        if (Memory.LoggedIn == 1 && Memory.BracketPoints != Memory.BracketPointsOld)
        {
            SaveBracketPointsStats();
            Memory.BracketPointsOld = Memory.BracketPoints;
        }

        if (Memory.LoggedIn == 1 && Memory.IndexPoints != Memory.IndexPointsOld)
        {
            SaveIndexPointsStats();
            Memory.IndexPointsOld = Memory.IndexPoints;
        }

        if (Memory.LoggedIn == 1 && Memory.x275Points != Memory.x275PointsOld)
        {
            Savex275PointsStats();
            Memory.x275PointsOld = Memory.x275Points;
        }

        if (Memory.LoggedIn == 1 && Memory.NXPoints != Memory.NXPointsOld)
        {
            SaveNXPointsStats();
            Memory.NXPointsOld = Memory.NXPoints;
        }

        if (Memory.LoggedIn == 1 && Memory.USPoints != Memory.USPointsOld)
        {
            SaveUSPointsStats();
            Memory.USPointsOld = Memory.USPoints;
        }

        if (Memory.LoggedIn == 1 && Memory.NTPoints != Memory.NTPointsOld)
        {
            SaveNTPointsStats();
            Memory.NTPointsOld = Memory.NTPoints;
        }

        if (Memory.LoggedIn == 1 && Memory.ODRPoints != Memory.ODRPointsOld)
        {
            SaveODRPointsStats();
            Memory.ODRPointsOld = Memory.ODRPoints;
        }

        if (Memory.LoggedIn == 1 && Memory.OPMPoints != Memory.OPMPointsOld)
        {
            SaveOPMPointsStats();
            Memory.OPMPointsOld = Memory.OPMPoints;
        }

        if (Memory.LoggedIn == 1 && Memory.IPMPoints != Memory.IPMPointsOld)
        {
            SaveIPMPointsStats();
            Memory.IPMPointsOld = Memory.IPMPoints;
        }

        if (Memory.LoggedIn == 1 && Memory.RvWPoints != Memory.RvWPointsOld)
        {
            SaveRvWPointsStats();
            Memory.RvWPointsOld = Memory.RvWPoints;
        }

        // A sub-screen change scrolls the help text back to the top; HelpOld holds the last
        // sub-screen seen.
        if (Memory.GameSubScreen != HelpOld)
        {
            scrollPosition = Vector2.zero;
            HelpOld = Memory.GameSubScreen;
        }


        if (Input.touchCount > 0)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Moved)
            {
                touchDeltaPosition = Input.GetTouch(0).deltaPosition;
                // The first touch's vertical drag is scaled by screen width over 1200 and divided
                // by 3.5. A 35 px drag on a 1200-wide screen gives 10. TouchScroll keeps its last
                // value when no touch moves.
                TouchScroll = Screen.width / 1200.0f * touchDeltaPosition.y / 3.5f;
            }
        }

        // On Help6 TreeTimer runs from 0 to a little over 4 s and restarts; the other help screens
        // below use an 8 s cycle.
        if (Memory.GameScreen == "Help6")
        {
            if (TreeTimer > 4.0f)
            {
                TreeTimer = 0.0f;
            }
            else
            {
                TreeTimer = TreeTimer + Time.deltaTime;
            }


            // TirePressure climbs with elapsed time only while the counter is between 1 and 7.5 s,
            // wrapping to 0 past 6.5. It is held at 0 before 1 s and at 6.5 after 7.5 s. A counter
            // of exactly 1.0 or 7.5 matches no branch.
            if (TirePressureCounter > 1.0f && TirePressureCounter < 7.5f)
            {
                if (TirePressure > 6.5f)
                {
                    TirePressure = 0.0f;
                }
                else
                {
                    TirePressure = TirePressure + Time.deltaTime;
                }
            }
            else if (TirePressureCounter < 1.0f)
            {
                TirePressure = 0.0f;
            }
            else if (TirePressureCounter > 7.5f)
            {
                TirePressure = 6.5f;
            }


            // The counter restarts past 8.5 s, so the tire pressure cycle repeats about every 8.5
            // s.
            if (TirePressureCounter > 8.5f)
            {
                TirePressureCounter = 0.0f;
            }
            else
            {
                TirePressureCounter = TirePressureCounter + Time.deltaTime;
            }
        }
        else if (Memory.GameScreen == "Help0" || Memory.GameSubScreen == "TandT" || Memory.GameSubScreen == "Computer" || Memory.GameScreen == "Help5")
        {
            if (TreeTimer > 8.0f)
            {
                TreeTimer = 0.0f;
            }
            else
            {
                TreeTimer = TreeTimer + Time.deltaTime;
            }
        }

    }
}
