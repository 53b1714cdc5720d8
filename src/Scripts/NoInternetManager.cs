/*
 * Shows a no-internet panel and, outside the Main scene, sends the game back to Main; it also
 * shows a text alert popup and quits the app on request. As a persistent singleton, a later
 * duplicate destroys itself.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Networking;
using UnityEngine.SceneManagement;


public class NoInternetManager : MonoBehaviour
{

    public static NoInternetManager Instance;

    public GameObject NOInterNet;
    public GameObject alertPopup;
    public Text alertTxt;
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



    public void NoInter()
    {
        NOInterNet.SetActive(true);
        // JSSceneLoader handles the load when it exists; otherwise Main loads directly.
        if (SceneManager.GetActiveScene().name != "Main")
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
    public void YesInter()
    {
        NOInterNet.SetActive(false);
    }

    public void AlertPopupActives(string txt)
    {
        alertTxt.text = txt;
        alertPopup.SetActive(true);
    }

    


    public void QuitButtonClicked()
    {
        Application.Quit();
    }
}
