/*
 * Runs the login and change-password panels: login, close and remember clicks are forwarded to
 * NetworkManager, Tab moves focus to the password field, and a password change is validated and
 * posted with the stored bearer token. Start publishes this component as Instance, which
 * NetworkManager uses to reach these fields, and prefills the name field from DataManager.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.Networking;

public class LoginManager : MonoBehaviour
{
    public static LoginManager Instance;

    public InputField username;
    public InputField password;
    public Button LoginButton;
    public Button CloseButton;
    public Button RememberButton;

    public Image ClickBox;
    public Sprite ClickImage;
    public Sprite NormalImage;
    public Text ErrorField;

    public GameObject LogOutPopup;
    public Text LogOutPopupText;

    /// <summary>
    /// When true, Tab in Update moves focus to the password field; UserInputfile sets it and
    /// passInputfile clears it.
    /// </summary>
    public bool TabRun;

    [Header("-------------------- Change PassWord ---------------------")]
    public InputField Namefiled;
    public InputField OldPassFiled;
    public InputField NewPassFiled;
    public InputField Confrimfiled;
    public Button SubmitButton;
    public Text ErrorText;

    void Start()
    {
        Instance = this;
        Namefiled.text = DataManager.Instance.userName;

        LoginButton.onClick.AddListener(LoginClick);
        CloseButton.onClick.AddListener(CloseClick);
        RememberButton.onClick.AddListener(RememberClick);
        SubmitButton.onClick.AddListener(ChangePassClick);
    }
    void Update()
    {
        // Tab is handled only while the login screen object is active in the hierarchy.
        if (GameManager.Instance.LoginScreen.activeInHierarchy)
        {
            if (Input.GetKeyDown(KeyCode.Tab))
            {
                if(TabRun)
                password.Select();
            }
        }
    }

    public void UserInputfile()
    {
        TabRun = true;
    }
    public void passInputfile()
    {
        TabRun = false;
    }

    public void LoginClick()
    {
        NetworkManager.Instance.LoginClick();
    }
    public void CloseClick()
    {
        NetworkManager.Instance.CloseClick();
    }
    public void RememberClick()
    {
        NetworkManager.Instance.RememberClick();
    }
    public void ChangePassClick()
    {
        // Checks run in order and stop at the first failure, leaving its message in ErrorText;
        // only the two password fields are posted.
        if (Namefiled.text.Length <= 0)
        {
            ErrorText.text = "Name Can't Be Empty.";
            return;
        }
        if (OldPassFiled.text.Length <= 0)
        {
            ErrorText.text = "Old Password Can't Be Empty.";
            return;
        }
        if (NewPassFiled.text.Length <= 0)
        {
            ErrorText.text = "New Password Can't Be Empty.";
            return;
        }
        // An empty confirmation passes only when the new password is also empty, which the check
        // above already rejects.
        if (Confrimfiled.text != NewPassFiled.text)
        {
            ErrorText.text = "Password Can't Be Match.";
            return;
        }
        StartCoroutine(ChangePassCall());
    }
    IEnumerator ChangePassCall()
    {
        WWWForm form = new WWWForm();
        form.AddField("currentPassword", OldPassFiled.text);
        form.AddField("newPassword", NewPassFiled.text);

        using (UnityWebRequest www = UnityWebRequest.Post(TestSocketIO.BaseURL + "/api/auth/updatepassword", form))
        {
            // The account comes from the token that NetworkManager stored at sign-in, not from the
            // name field.
            www.SetRequestHeader("Authorization", "Bearer " + DataManager.Instance.token);
            yield return www.SendWebRequest();
            Debug.Log(www.downloadHandler.text);

            // On a transport or HTTP error, Unity's error text is shown and the body is not
            // parsed.
            if (www.isNetworkError || www.isHttpError)
            {
                ErrorText.text = www.error;
            }
            else
            {
                Debug.Log(www.downloadHandler.text);
                PassData data = JsonUtility.FromJson<PassData>(www.downloadHandler.text);

                // success is compared as the text "true"; any other value with an empty error
                // leaves the fields and message unchanged.
                if (data.success == "true")
                {
                    Namefiled.text = "";
                    OldPassFiled.text = "";
                    NewPassFiled.text = "";
                    Confrimfiled.text = "";
                    ErrorText.text = "Password successfully uploaded.";
                }
                else if (data.error != "")
                {
                    Namefiled.text = "";
                    OldPassFiled.text = "";
                    NewPassFiled.text = "";
                    Confrimfiled.text = "";
                    ErrorText.text = data.error;
                }
            }
        }
    }
}
