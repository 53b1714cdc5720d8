/*
 * Owns the one persistent Socket.IO connection. Every request goes out as a req event holding en
 * and data. Each res event goes to one game's response handler, chosen by the game name of the
 * last join sent. A logout response instead returns to Main and shows the logout screen. Open and
 * close events drive the no-internet screen unless the close was forced, and join time and past
 * numbers are stored here for a game scene to read.
 */
using System;
using System.Collections;
using SocketIO;
using UnityEngine;
using UnityEngine.SceneManagement;

public class TestSocketIO : MonoBehaviour
{
    public static TestSocketIO Instance;
    /// <summary>
    /// The GAME_SERVER_URL environment variable wins; otherwise the local address is used.
    /// </summary>
    public static string BaseURL => Environment.GetEnvironmentVariable("GAME_SERVER_URL") ?? "http://127.0.0.1:3000";

    [Header("-------------------Game Responses----------------")]
    public SocketResponse socketResponse;
    public P2WSocketResponse p2WSocketResponse;
    public FTSocketResponse fTSocketResponse;
    public Color_SocketResponse colorSocketResponse;
    public FRSocketResponse fRSocketResponse;
    public ABSocketResponse aBSocketResponse;
    public Roullate_Mini_SocketResponse roullate_Mini_SocketResponse;

    [Header("-------------------Join Data----------------")]
    public float TLeft;
    public string Number;
    public JSONObject JSonGamedata;

    private SocketIOComponent socket;
    /// <summary>
    /// Changed only by join requests, so every later response goes to that game's handler until the
    /// next join.
    /// </summary>
    private string gameName = "";
    private bool isClosed;
    /// <summary>
    /// Set when the socket is closed on purpose, so OnClose then skips the no-internet screen.
    /// </summary>
    private bool isForceClose;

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
        socket = GetComponent<SocketIOComponent>();
        socket.url = BaseURL;
        socket.On("open", OnOpen);
        socket.On("close", OnClose);
        socket.On("res", OnResponse);
        socket.Connect();
    }

    public void SendData(string en, JSONObject data)
    {
        // Remembers the joined game for routing before the request is sent.
        if (en == "join")
        {
            gameName = data.GetField("gameName").ToString().Trim('"');
        }
        JSONObject send = new JSONObject();
        send.AddField("en", en);
        send.AddField("data", data);
        socket.Emit("req", send);
    }

    void OnResponse(SocketIOEvent e)
    {
        if (e.data.GetField("en").ToString().Trim('"') == "logout")
        {
            StartCoroutine(LogOut(e.data.GetField("data").GetField("message").ToString().Trim('"')));
        }
        else if (gameName == DataManager.Instance.RouletteMini || gameName == DataManager.Instance.RouletteMini_2 || gameName == DataManager.Instance.RouletteMini_3)
        {
            socketResponse.ResponseData(e);
        }
        else if (gameName == DataManager.Instance.Play2Win || gameName == DataManager.Instance.Play2WinManual)
        {
            p2WSocketResponse.ResponseData(e);
        }
        else if (gameName == DataManager.Instance.funTarget)
        {
            fTSocketResponse.ResponseData(e);
        }
        else if (gameName == DataManager.Instance.colorGame || gameName == DataManager.Instance.color2Game)
        {
            colorSocketResponse.ResponseData(e);
        }
        else if (gameName == DataManager.Instance.roulette)
        {
            fRSocketResponse.ResponseData(e);
        }
        else if (gameName == DataManager.Instance.andarbahar)
        {
            aBSocketResponse.ResponseData(e);
        }
        else if (gameName == Roullate_Mini_SocketResponse.GameName)
        {
            roullate_Mini_SocketResponse.ResponseData(e);
        }
    }

    // A logout can arrive in any scene: back to Main first (as NoInternetManager.NoInter goes), then its login screen.
    IEnumerator LogOut(string message)
    {
        // When the loader finds no menu bundle, the scene stays the same, and the check after one
        // frame then ends the logout here.
        if (SceneManager.GetActiveScene().name != "Main")
        {
            if (JSSceneLoader.Instance != null)
                JSSceneLoader.Instance.LoadScene("manu", "Main");
            else
                SceneManager.LoadScene("Main");
            yield return null; // the scene loads at the next frame, unless the loader found no menu bundle
            if (SceneManager.GetActiveScene().name != "Main")
                yield break;
        }
        NetworkManager.Instance.LogOutScreen(message);
    }

    void OnOpen(SocketIOEvent e)
    {
        // YesInter runs only after a close, so the first connection does not trigger it.
        if (isClosed)
        {
            isClosed = false;
            NoInternetManager.Instance.YesInter();
        }
    }

    void OnClose(SocketIOEvent e)
    {
        isClosed = true;
        if (!isForceClose)
            NoInternetManager.Instance.NoInter();
    }

    public void SetCurrentTime(float time, string numbers, int ind)
    {
        TLeft = time;
        Number = numbers;
    }

    public void ForceSocketClose(bool isNoInternet)
    {
        // A close for lost internet still shows the no-internet screen; any other forced close
        // hides it until SocketConnection clears the flag.
        isForceClose = !isNoInternet;
        socket.Close();
    }

    public void SocketConnection()
    {
        isForceClose = false;
        socket.Connect();
    }
}
