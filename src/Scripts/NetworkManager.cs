/*
 * Handles sign-in for the login screen as a persistent singleton: it checks the LoginManager
 * fields, posts the credentials, keeps the returned token in DataManager, sends it over the socket
 * as checkLogin, and decodes the token payload to fill the player's id, name and balance. The
 * remember toggle is kept in PlayerPrefs as PlayerRemember (3 on, 1 off) and decides whether the
 * password is saved and refilled at Start. It also returns to the Main scene when the app pauses
 * elsewhere.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.Networking;
using System.Text;
using SimpleJSON;
using UnityEngine.SceneManagement;
using System;

public class NetworkManager : MonoBehaviour
{
    public static NetworkManager Instance;

    /// <summary>
    /// A copy arriving with a later scene destroys itself, so only the first instance survives
    /// scene loads.
    /// </summary>
    void Awake()
    {
        if (Instance != null)
        {
            Destroy(gameObject);
            return;
        }
        Instance = this;
        DontDestroyOnLoad(this);
    }
    void Start()
    {
        GameManager.Instance.PlayerGameStart();
        // Only 3 counts as remembered; 1 (unchecked) and 0 (never set) leave the fields empty.
        if (PlayerPrefs.GetInt("PlayerRemember") == 3)
        {
            LoginManager.Instance.RememberButton.GetComponent<Image>().sprite = LoginManager.Instance.ClickImage;
            LoginManager.Instance.username.text = PlayerPrefs.GetString("UserNameID");
            LoginManager.Instance.password.text = PlayerPrefs.GetString("PasswordID");
        }
    }

    public void LoginScreen()
    {
        Debug.Log("555555555555555555555555555555");
        GameManager.Instance.PlayerGameStart();
    }
    public void LogOutScreen(string data)
    {
        LoginManager.Instance.LogOutPopupText.text = data;
        LoginManager.Instance.LogOutPopup.SetActive(true);
        GameManager.Instance.PlayerGameStart();
    }

    void OnApplicationPause(bool pauseStatus)
    {
        Debug.Log("Application Pause !!!!!!!!!!");

        // Acts only when pausing, not resuming, and not while in Main; JSSceneLoader is used when
        // present, otherwise the scene loads directly.
        if (pauseStatus && SceneManager.GetActiveScene().name != "Main")
        {
            if (JSSceneLoader.Instance != null)
            {
                JSSceneLoader.Instance.LoadScene("manu", "Main");
            }
            else
            {
                SceneManager.LoadScene("Main");
            }
        }
    }
   
    
    public void RememberClick()
    {
        // The button's sprite is the toggle state: ClickImage means remember is on.
        if (LoginManager.Instance.RememberButton.GetComponent<Image>().sprite == LoginManager.Instance.ClickImage)
        {
            LoginManager.Instance.RememberButton.GetComponent<Image>().sprite = LoginManager.Instance.NormalImage;
            PlayerPrefs.SetInt("PlayerRemember", 1);
            // Turning remember off also erases the saved password.
            PlayerPrefs.SetString("PasswordID", "");
        }
        else
        {
            LoginManager.Instance.RememberButton.GetComponent<Image>().sprite = LoginManager.Instance.ClickImage;
            PlayerPrefs.SetInt("PlayerRemember", 3);
        }
    }
    public void LoginClick()
    {
        if (LoginManager.Instance.username.text.Length <= 0)
        {
            LoginManager.Instance.ErrorField.text = "Username Can't Be Empty.";
            return;
        }
        if (LoginManager.Instance.password.text.Length <= 0)
        {
            LoginManager.Instance.ErrorField.text = "Password Can't Be Empty.";
            return;
        }
        LoginManager.Instance.ErrorField.text = "";
        StartCoroutine(SignIn());
    }

    IEnumerator SignIn()
    {
        WWWForm form = new WWWForm();
        form.AddField("userName", LoginManager.Instance.username.text);
        form.AddField("password", LoginManager.Instance.password.text);
        form.AddField("devicename", "PC");
       using (UnityWebRequest www = UnityWebRequest.Post(TestSocketIO.BaseURL+ "/api/auth/player/login", form))
        {
            Debug.Log(form);
            yield return www.SendWebRequest();
            Debug.Log(www.responseCode);
            // The body is parsed before the status check so the server's error field can be shown
            // on failure.
            var loginData = JSON.Parse(www.downloadHandler.text);

            if (www.isNetworkError || www.isHttpError)
            {

                LoginManager.Instance.ErrorField.text = loginData["error"];
            }
            else
            {
                Debug.Log(www.responseCode);
                RegisterData data = JsonUtility.FromJson<RegisterData>(www.downloadHandler.text);
                DataManager.Instance.token = data.token;

                PlayerPrefs.SetString("UserNameID", LoginManager.Instance.username.text);
                // Stores the password only when remember is 3; otherwise an empty string replaces
                // any saved one.
                PlayerPrefs.SetString("PasswordID", PlayerPrefs.GetInt("PlayerRemember") == 3 ? LoginManager.Instance.password.text : "");
                GameManager.Instance.MainManuClick(false," ");
                SoundManager.Instance.WelcomePlay();

                JSONObject tokenData = new JSONObject();
                // The socket gets the token in the same Bearer form used for HTTP headers.
                tokenData.AddField("token", "Bearer " + DataManager.Instance.token);
                TestSocketIO.Instance.SendData("checkLogin", tokenData);


                DecodeToken(data.token);

                LoginManager.Instance.username.text = "";
                LoginManager.Instance.password.text = "";
            }
        }
    }
    /// <summary>
    /// Takes the middle segment of a dot-separated token, converts base64url to standard base64,
    /// pads it, and reads it as RegisterData into DataManager and the name and balance labels;
    /// fewer than three segments leave them unchanged.
    /// </summary>
    void DecodeToken(string token)
    {
        var parts = token.Split('.');
        if (parts.Length > 2)
        {
            var decode = parts[1].Replace('-', '+').Replace('_', '/');
            // Pads to a multiple of four: a 10-character segment gives 4 - 10 % 4 = 2, so two '='
            // are added; a length of 8 gives 4, so none are added.
            var padLength = 4 - decode.Length % 4;
            if (padLength < 4)
            {
                decode += new string('=', padLength);
            }
            var bytes = System.Convert.FromBase64String(decode);
            var originalData = Encoding.UTF8.GetString(bytes);
            Debug.Log(originalData);

            RegisterData data = JsonUtility.FromJson<RegisterData>(originalData);
            DataManager.Instance.id = data.id;
            DataManager.Instance.userName = data.userName;
            DataManager.Instance.creditPoint = data.creditPoint;
            DataManager.Instance.Uname = data.name;

            GameManager.Instance.UserNameText.text = data.userName;
            GameManager.Instance.BalanceText.text = data.creditPoint.ToString();
        }
        StopCoroutine(SignIn());
    }
    public void CloseClick()
    {
        Application.Quit();
    }
}

/// <summary>
/// Used for both the login response, which supplies token, and the decoded token payload, which
/// supplies id, userName, creditPoint and name.
/// </summary>
[System.Serializable]
public class RegisterData
{
    public bool success;
    public string token;
    public string id;
    public string userName;
    public int creditPoint;
    public string name;
    public string paymentLink;
    public string error = "Something Went Wrong";
}


[System.Serializable]
public class PassData
{
    public string success;
    public string token;
    public string error;
}
