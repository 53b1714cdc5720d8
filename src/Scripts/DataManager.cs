/*
 * Keeps one persistent holder of game configuration and the signed-in user's profile. Awake
 * destroys any later duplicate's GameObject and keeps the first instance across scene loads. The
 * game-name strings are sent as gameName when joining a game. The profile properties read and
 * write PlayerPrefs directly, so their values survive restarts and nothing is cached here.
 */
using UnityEngine;

public class DataManager : MonoBehaviour
{ 
    public static DataManager Instance;
    public RegisterData registerData;
    #region On Load Object

    public string RouletteMini;
    public string RouletteMini_2;
    public string RouletteMini_3;
    public string Play2Win;
    public string Play2WinManual;
    public string funTarget;
    public string roulette;
    public string andarbahar;


    #endregion end

    public void Awake()
    {
        if (Instance != null)
        {
            Destroy(gameObject);
            return;
        }
        Instance = this;
        DontDestroyOnLoad(this);
    }

    #region User Profile Data

    public string id
    {
        // Each property uses its own name as its PlayerPrefs key; an unset key gives "" or 0.
        get { return PlayerPrefs.GetString("id", ""); }
        set
        {
            PlayerPrefs.SetString("id", value);
        }
    }

    public string userName
    {
        get { return PlayerPrefs.GetString("userName", ""); }
        set { PlayerPrefs.SetString("userName", value); }
    }

    public float creditPoint
    {
        get { return PlayerPrefs.GetFloat("creditPoint", 0); }
        set { PlayerPrefs.SetFloat("creditPoint", value); }
    }

    public string token
    {
        get { return PlayerPrefs.GetString("token", ""); }
        set { PlayerPrefs.SetString("token", value); }
    }
    public string Uname
    {
        get { return PlayerPrefs.GetString("Uname", ""); }
        set { PlayerPrefs.SetString("Uname", value); }
    }

    #endregion end

    #region RouletteMini Data

    internal string colorGame = "cp1";

    internal string color2Game = "cp3";

    #endregion end


    private void Start()
    {
    }

    private void Update()
    {
    }

}
