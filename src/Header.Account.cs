    /*
     * Handles the player's account and the car's horsepower figure for the Header component. Dyno
     * recomputes Memory.Horsepower from single-character codes at fixed positions of
     * Memory.VehicleID. The PlayFab callbacks record a registration or login: they set
     * Memory.LoggedIn, store the entered fields in PlayerPrefs, copy the display name and email
     * from the login payload, and start the news and leaderboard reads. OnPlayFabError turns
     * failure codes into errorLabel text, and static dictionaries hold score lists shared by every
     * Header.
     */
    using System;
using System.Collections;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Security.Cryptography;
using UnityEngine;
using UnityEngine.UI;
using PlayFab;
using PlayFab.Json;
using PlayFab.ClientModels;

public partial class Header : MonoBehaviour
{
    static public int ClassIndex = 1;

    public static string TempUserName = System.String.Empty;

    /// <summary>
    /// Static, so all Header instances share one pair of score lists keyed by string.
    /// </summary>
    public static System.Collections.Generic.Dictionary<string, uint> TheListHighScores = new System.Collections.Generic.Dictionary<string, uint>();
    public static System.Collections.Generic.Dictionary<string, uint> TheListMyScores = new System.Collections.Generic.Dictionary<string, uint>();

    /// <summary>
    /// Starts from 250 and adds a bonus for each part code; a character outside the listed digits
    /// adds nothing. VehicleID must hold at least 96 characters, or the Substring calls throw.
    /// </summary>
    private void Dyno()
    {
        //Horsepower
        Memory.Horsepower = 250;

        //engines
        if (Memory.VehicleID.Substring(84, 1) == "1")
        {
            Memory.Horsepower += 20;
        }
        else if (Memory.VehicleID.Substring(84, 1) == "2")
        {
            Memory.Horsepower += 220;
        }
        else if (Memory.VehicleID.Substring(84, 1) == "3")
        {
            Memory.Horsepower += 320;
        }


        //exhaust 
        if (Memory.VehicleID.Substring(85, 1) == "1")
        {
            Memory.Horsepower += 20;
        }
        else if (Memory.VehicleID.Substring(85, 1) == "2")
        {
            Memory.Horsepower += 50;
        }
        else if (Memory.VehicleID.Substring(85, 1) == "3")
        {
            Memory.Horsepower += 150;
        }

        //filter 
        if (Memory.VehicleID.Substring(86, 1) == "1")
        {
            Memory.Horsepower += 20;
        }
        else if (Memory.VehicleID.Substring(86, 1) == "2")
        {
            Memory.Horsepower += 40;
        }
        else if (Memory.VehicleID.Substring(86, 1) == "3")
        {
            Memory.Horsepower += 60;
        }

        //tires
        if (Memory.VehicleID.Substring(87, 1) == "1")
        {
            Memory.Horsepower += 30;
        }
        else if (Memory.VehicleID.Substring(87, 1) == "2")
        {
            Memory.Horsepower += 60;
        }
        else if (Memory.VehicleID.Substring(87, 1) == "3")
        {
            // Tire code 3 subtracts 20, where the other tire codes add.
            Memory.Horsepower -= 20;
        }

        //rim
        if (Memory.VehicleID.Substring(88, 1) == "1")
        {
            Memory.Horsepower += 30;
        }
        else if (Memory.VehicleID.Substring(88, 1) == "2")
        {
            Memory.Horsepower += 80;
        }
        else if (Memory.VehicleID.Substring(88, 1) == "3")
        {
            // Rim code 3 also subtracts 20.
            Memory.Horsepower -= 20;
        }

        //suspension
        if (Memory.VehicleID.Substring(89, 1) == "1")
        {
            Memory.Horsepower += 50;
        }
        else if (Memory.VehicleID.Substring(89, 1) == "2")
        {
            Memory.Horsepower += 100;
        }
        else if (Memory.VehicleID.Substring(89, 1) == "3")
        {
            Memory.Horsepower += 170;
        }

        //Tank
        if (Memory.VehicleID.Substring(90, 1) == "1")
        {
            Memory.Horsepower += 20;
        }
        else if (Memory.VehicleID.Substring(90, 1) == "2")
        {
            Memory.Horsepower += 50;
        }
        else if (Memory.VehicleID.Substring(90, 1) == "3")
        {
            Memory.Horsepower += 100;
        }

        //Fuel
        if (Memory.VehicleID.Substring(91, 1) == "1")
        {
            Memory.Horsepower += 50;
        }
        else if (Memory.VehicleID.Substring(91, 1) == "2")
        {
            Memory.Horsepower += 100;
        }
        else if (Memory.VehicleID.Substring(91, 1) == "3")
        {
            Memory.Horsepower += 200;
        }
        else if (Memory.VehicleID.Substring(91, 1) == "4")
        {
            Memory.Horsepower += 250;
        }
        else if (Memory.VehicleID.Substring(91, 1) == "5")
        {
            Memory.Horsepower += 250;
        }
        else if (Memory.VehicleID.Substring(91, 1) == "6")
        {
            Memory.Horsepower += 100;
        }

        //Harness
        if (Memory.VehicleID.Substring(92, 1) == "1")
        {
            Memory.Horsepower += 30;
        }
        else if (Memory.VehicleID.Substring(92, 1) == "2")
        {
            Memory.Horsepower += 80;
        }
        else if (Memory.VehicleID.Substring(92, 1) == "3")
        {
            Memory.Horsepower += 80;
        }
        else if (Memory.VehicleID.Substring(92, 1) == "4")
        {
            Memory.Horsepower += 80;
        }

        //power adders
        if (Memory.VehicleID.Substring(95, 1) == "1")
        {
            // The power adder scales the whole sum and rounds it to a multiple of ten.
            // Convert.ToInt32 rounds to nearest, so 250 × 0.155 = 38.75 → 39 → 390. With no
            // matching adder code the sum is left as it is.
            Memory.Horsepower = System.Convert.ToInt32(Memory.Horsepower * 0.155f) * 10;
        }
        else if (Memory.VehicleID.Substring(95, 1) == "2")
        {
            Memory.Horsepower = System.Convert.ToInt32(Memory.Horsepower * 0.194f) * 10;
        }
        else if (Memory.VehicleID.Substring(95, 1) == "3")
        {
            Memory.Horsepower = System.Convert.ToInt32(Memory.Horsepower * 0.194f) * 10;
        }
        else if (Memory.VehicleID.Substring(95, 1) == "4")
        {
            Memory.Horsepower = System.Convert.ToInt32(Memory.Horsepower * 0.271f) * 10;
        }
        else if (Memory.VehicleID.Substring(95, 1) == "5")
        {
            Memory.Horsepower = System.Convert.ToInt32(Memory.Horsepower * 0.21f) * 10;
        }
        else if (Memory.VehicleID.Substring(95, 1) == "6")
        {
            Memory.Horsepower = System.Convert.ToInt32(Memory.Horsepower * 0.294f) * 10;
        }

    }

    void validateEmail()
    {
        // Tests emailField against the pattern field and stores the outcome in isEmail instead of
        // returning it.
        isEmail = Regex.IsMatch(emailField, pattern);
    }

    void validatePassword()
    {
        // True only when both password entries match and are non-empty.
        isPassword = passwordField == confirmPasswordField && !(passwordField.Length <= 0);
    }

    /// <summary>
    /// Runs after registration. It asks for the display name to be set to the username, answered by
    /// NameUpdated, and marks the player signed up and logged in without waiting for that reply.
    /// </summary>
    public void OnRegisterResult(RegisterPlayFabUserResult result)
    {
        PlayFabClientAPI.UpdateUserTitleDisplayName(new UpdateUserTitleDisplayNameRequest
        {
            DisplayName = result.Username
        }, NameUpdated, OnPlayFabError);
        // SignedUp = 1 makes Start try an automatic login on the next launch.
        PlayerPrefs.SetInt("SignedUp",1);
        PlayerPrefs.SetString("emailField", emailField);
        PlayerPrefs.SetString("passwordField", passwordField);
        PlayerPrefs.SetString("confirmPasswordField", confirmPasswordField);
        Memory.LoggedIn = 1;
        ReadTitleNews();
        ReadLeaderBoard();
        ReadLeaderMyBoard();
    }

    /// <summary>
    /// Only clears the error and keeps the id; unlike OnLoginResult it does not set LoggedIn or
    /// load any lists.
    /// </summary>
    public void OnLoginSuccess(LoginResult result)
    {

        errorLabel = string.Empty;
        PlayFabId = result.PlayFabId;

    }

    /// <summary>
    /// Callback of Start's automatic login. That request asked for account info, so
    /// InfoResultPayload.AccountInfo carries the display name and email read below.
    /// </summary>
    public void OnLoginResult(LoginResult result)
    {

        PlayerPrefs.SetInt("SignedUp", 1);
        Memory.LoggedIn = 1;
        ReadTitleNews();
        ReadLeaderBoard();
        ReadLeaderMyBoard();

        PlayerPrefs.SetString("LoginName", LoginName);
        PlayerPrefs.SetString("passwordField", passwordField);

        Memory.UserName = result.InfoResultPayload.AccountInfo.TitleInfo.DisplayName;
        PlayerPrefs.SetString("UserName", Memory.UserName);
        emailField = result.InfoResultPayload.AccountInfo.PrivateInfo.Email;

        errorLabel = string.Empty;

        PlayFabId = result.PlayFabId;

        GetUserDataRequest request = new GetUserDataRequest { PlayFabId = PlayFabId, Keys = null};

        PlayFabClientAPI.GetUserData(request, result2 =>
        {
        }, error =>
        {
        });
    }

    /// <summary>
    /// Its body is the same as OnLoginResult, step for step.
    /// </summary>
    public void OnLoginResultMainScreen(LoginResult result)
    {

        PlayerPrefs.SetInt("SignedUp", 1); 
        Memory.LoggedIn = 1;
        ReadTitleNews();
        ReadLeaderBoard();
        ReadLeaderMyBoard();

        PlayerPrefs.SetString("LoginName", LoginName);
        PlayerPrefs.SetString("passwordField", passwordField);

        Memory.UserName = result.InfoResultPayload.AccountInfo.TitleInfo.DisplayName;
        PlayerPrefs.SetString("UserName", Memory.UserName);
        emailField = result.InfoResultPayload.AccountInfo.PrivateInfo.Email;

        errorLabel = string.Empty;

        PlayFabId = result.PlayFabId;

        GetUserDataRequest request = new GetUserDataRequest { PlayFabId = PlayFabId, Keys = null};

        PlayFabClientAPI.GetUserData(request, result2 =>
        {
        }, error =>
        {
        });
    }

    public void OnLoginFailure(PlayFabError error)
    {
        Debug.Log("Device Login Failure");
    }

    public void OnRecoveryResult(SendAccountRecoveryEmailResult result)
    {
        Debug.Log("Email Sent");
    }

    /// <summary>
    /// Overwrites Memory.UserName with the name the server confirmed and shows it in errorLabel.
    /// </summary>
    public void NameUpdated(UpdateUserTitleDisplayNameResult result)
    {
        Memory.UserName = result.DisplayName;
        errorLabel = "Display Name Updated To " + result.DisplayName;
    }

    void OnPlayFabError(PlayFabError error)
    {

        // returnedError is set for every failure, but errorLabel changes only for the four codes
        // below; any other code leaves the previous message.
        returnedError = true;
        Debug.Log("Got an error: " + error.Error);
        // Invalid Password and Invalid Username are errors during the login process
        if ((error.Error == PlayFabErrorCode.InvalidParams && error.ErrorDetails.ContainsKey("Password")) || (error.Error == PlayFabErrorCode.InvalidPassword))
        {

            // InvalidParams counts as a password error only when ErrorDetails names Password. This
            // test runs first, so details naming both fields show the password message.
            errorLabel = invalidPassword;

        }
        else if ((error.Error == PlayFabErrorCode.InvalidParams && error.ErrorDetails.ContainsKey("Username")) || (error.Error == PlayFabErrorCode.InvalidUsername))
        {

            errorLabel = invalidUsername;

        }
        else if (error.Error == PlayFabErrorCode.EmailAddressNotAvailable)
        {

            errorLabel = emailNotAvailable;

        }
        else if (error.Error == PlayFabErrorCode.UsernameNotAvailable)
        {

            errorLabel = usernameNotAvailable;

        }

    }

    /// <summary>
    /// Must be started as a coroutine. Waiting for the end of the frame lets ReadPixels copy the
    /// finished frame of the whole screen into an RGB24 texture, which is destroyed after Apply.
    /// </summary>
    IEnumerator PostScreenshot()
    {
        yield return new WaitForEndOfFrame();

        int width = Screen.width;
        int height = Screen.height;

        Texture2D tex = new Texture2D(width, height, TextureFormat.RGB24, false);
        tex.ReadPixels(new Rect(0f, 0f, width, height), 0, 0);
        tex.Apply();

        Destroy(tex);

    }

}
