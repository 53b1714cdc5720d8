/*
 * Holds message texts set in the Inspector in one persistent instance. In Awake a later duplicate
 * destroys its own GameObject, so the first instance and its texts stay in use across scene loads.
 */
using UnityEngine;

public class HintManager : MonoBehaviour
{
    public static HintManager Instance;

    #region All Message

    public string BetAccepted;
    public string GameOver;
    public string ForAmusement;
    public string Minimum;
    public string BetTimeOver;
    public string MaxBetLimite;
    public string ScoreInsufficient;
    public string okBetClickMsg;
    public string takeMsg;
    public string winMsg;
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

}
