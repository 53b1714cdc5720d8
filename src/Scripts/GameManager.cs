/*
 * Drives the main menu: screen setup at start, switching between the menu and login panels, and
 * joining or leaving game rooms over the socket. Joining sends a join message with the stored
 * token and the configured game name. It then loads the matching scene through JSSceneLoader when
 * one exists, or through SceneManager otherwise. Leaving sends a leaveRoom message. Start uses the
 * DataManager and SoundManager instances, and joining or leaving uses TestSocketIO, so each must
 * already exist when called.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using TMPro;

public class GameManager : MonoBehaviour
{
    public static GameManager Instance;

    [Header("---------------------All Screen Manager--------------------")]
    public GameObject MainManu;
    public GameObject LoginScreen;
    public GameObject InternetPanel;

    [Header("-----------------All Manu Buttons--------------")]
    public Button QuitButton;

    [Header("-----------------All Manu Buttons--------------")]
    public Button versionButton;
    public GameObject versionPopup;

    [Header("-------------------Manu Text----------------")]
    public Text UserNameText;
    public Text BalanceText;
    public Text versionNumber;

    [Header("Note")]
    public GameObject note;
    public TMP_Text note1;
    public TMP_Text note2;

    private void Start()
    {
        print("SetHorizontalView");
        Screen.autorotateToLandscapeLeft = true;
        Screen.autorotateToLandscapeRight = true;
        Screen.orientation = ScreenOrientation.LandscapeLeft;
        Instance = this;
        SoundManager.Instance.MainManu();
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        QuitButton.onClick.AddListener(QuitButtonClick);
        // The saved name and balance appear only once isLogin is 1, which SetGameActive writes on
        // every call.
        if (PlayerPrefs.GetInt("isLogin") == 1)
        {
            UserNameText.text = DataManager.Instance.userName;
            BalanceText.text = DataManager.Instance.creditPoint.ToString();
        }
        Application.targetFrameRate = 60;
        versionNumber.text = "VERSION " + Application.version;
        Invoke("NoteGameSetActive", 30);
    }

    public void NoteGameSetActive()
    {
        note.SetActive(true);
    }

    public void FullScreen(bool isFull)
    {
        Debug.Log("FullScreen ==> " + isFull);
        Screen.fullScreen = isFull;
    }

    /// <summary>
    /// Shows the main menu and hides the login screen. With InGame true it also tells the server
    /// that this user is leaving GameName.
    /// </summary>
    public void MainManuClick(bool InGame, string GameName)
    {
        SetGameActive(true);
        if (InGame)
        {
            JSONObject send = new JSONObject();
            send.AddField("gameName", GameName);
            send.AddField("userId", DataManager.Instance.id);
            TestSocketIO.Instance.SendData("leaveRoom", send);
        }
    }

    public void QuitButtonClick()
    {
        Application.Quit();
    }

    public void PlayerGameStart()
    {
        // Hides the main menu and shows the login screen.
        SetGameActive(false, false, false, false, false, false, true);
    }

    /// <summary>
    /// Only MMValue and LIValue are applied to panels. Each call also stores isLogin as 1 in
    /// PlayerPrefs.
    /// </summary>
    public void SetGameActive(bool MMValue = false, bool RMPValue = false, bool FRPValue = false, bool RPvalue = false, bool FTPvalue = false, bool TCPValue = false, bool LIValue = false)
    {
        MainManu.SetActive(MMValue);
        LoginScreen.SetActive(LIValue);
        PlayerPrefs.SetInt("isLogin", 1);
    }

    public void GameJoinButtonClick(string ButtonName)
    {
        // Each button name maps to a DataManager game name and a scene. An unknown name does
        // nothing, and an empty scene name sends the join without loading any scene.
        switch (ButtonName)
        {
            case "RouletteMini_Green":
                GameJoinClick(DataManager.Instance.RouletteMini, "RouletteMini_Green");
                break;
            case "RouletteMini_Blue":
                GameJoinClick(DataManager.Instance.RouletteMini_2, "RouletteMini_Blue");
                break;
            case "RouletteMini_Spin":
                GameJoinClick(DataManager.Instance.RouletteMini_3, "RouletteMini_Spin");
                break;
            case "Fun_Roulette":
                GameJoinClick(DataManager.Instance.roulette, "");
                break;
            case "spinToWin":
                GameJoinClick(DataManager.Instance.Play2Win, "PLay2WIn");
                break;
            case "spinToWinManual":
                GameJoinClick(DataManager.Instance.Play2WinManual, "PLay2WInSpin");
                break;
            case "FunTarget":
                GameJoinClick(DataManager.Instance.funTarget, "");
                break;
            case "AndarBahar":
                GameJoinClick(DataManager.Instance.andarbahar, "AndarBahar");
                break;
            case "ColorGame":
                GameJoinClick(DataManager.Instance.colorGame, "ColorGame");
                break;
        }
    }

    private void GameJoinClick(string gameName, string sceneName)
    {
        JSONObject send = new JSONObject();
        send.AddField("token", "Bearer " + DataManager.Instance.token);
        send.AddField("gameName", gameName);
        TestSocketIO.Instance.SendData("join", send);
        // The scene load starts right after the join is sent, without waiting for any server
        // reply.
        if (sceneName != "")
        {
            // When a JSSceneLoader exists, it loads the scene with "games" as its first argument;
            // otherwise the scene is loaded by name directly.
            if (JSSceneLoader.Instance != null)
            {
                JSSceneLoader.Instance.LoadScene("games", sceneName);
            }
            else
            {
                SceneManager.LoadScene(sceneName);
            }
        }
    }
}
