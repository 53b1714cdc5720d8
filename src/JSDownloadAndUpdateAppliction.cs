/*
 * Checks a remote version list at startup, then either replaces the Windows application or
 * refreshes two asset bundles before opening the main scene. Start sets the installer path and
 * runs DownloadVersionData, which parses the JSON reply into UpdateClass and passes it to
 * FindVersionChanges. If the app version differs, control goes to DownloadEXE, which streams the
 * file to disk, shows progress, launches it and quits. Otherwise each bundle whose version differs
 * from the one saved in PlayerPrefs is fetched through JSSceneLoader and awaited on the isHomeAB
 * and isGameAB flags, which other code must set.
 */
using System.IO;
using System.Diagnostics;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;
using Newtonsoft.Json;

public class JSDownloadAndUpdateAppliction : MonoBehaviour
{
    /// <summary>
    /// Set in Awake so other components can reach the running updater, for example to raise
    /// isHomeAB or isGameAB.
    /// </summary>
    public static JSDownloadAndUpdateAppliction Instance;
    public Image fillImage;
    public Text loadingTxt;
    /// <summary>
    /// Holds the running FindVersionChanges coroutine so a repeated version check can stop the
    /// earlier one before starting a new one.
    /// </summary>
    Coroutine updateCoroutine;
    internal bool isHomeAB;
    internal bool isGameAB;
    public GameObject andriodUpdatepopup;
    /// <summary>
    /// Filled only by FindVersionChanges, so it stays null until a version reply has been parsed.
    /// </summary>
    string andriodUrl;
    string exeFilePath;
    /// <summary>
    /// Set to false when a download starts and to true only on the error path of DownloadEXE; on
    /// success the application quits instead.
    /// </summary>
    private bool isExeDownloaded;

    private void Awake()
    {
        Instance = this;
    }
    private void Start()
    {
        // The installer always goes to the same file name under persistentDataPath, so each
        // download overwrites the previous one.
        exeFilePath = Path.Combine(Application.persistentDataPath, "downloadedApp.exe");
        DownloadVersion();
    }

    internal void DownloadVersion()
    {
        StartCoroutine(DownloadVersionData());
    }

    IEnumerator DownloadVersionData()
    {
        using (UnityWebRequest www = UnityWebRequest.Get("https://203.0.113.10/cardgame/office/public/api/app-versions"))
        {
            yield return www.SendWebRequest();
            UnityEngine.Debug.Log($"{www.downloadHandler.text}");
            string api_response = www.downloadHandler.text;
            // On a network or HTTP error the reply is only logged and no update or scene load
            // follows.
            if (www.isNetworkError || www.isHttpError)
            {
                UnityEngine.Debug.Log(api_response);
            }
            else
            {
                UnityEngine.Debug.Log($"{www.downloadHandler.text}");
                // Field names in UpdateClass, Window and Android must match the JSON keys for
                // Newtonsoft to fill them.
                var appversion = Newtonsoft.Json.JsonConvert.DeserializeObject<UpdateClass>(www.downloadHandler.text);
                if (updateCoroutine != null)
                {
                    StopCoroutine(updateCoroutine);
                }
                updateCoroutine = StartCoroutine(FindVersionChanges(appversion));
            }
        }
    }

    IEnumerator FindVersionChanges(UpdateClass data)
    {
        // Only the first entry of each platform list is read; the Android entry supplies just the
        // store link used by OkButtonClicked.
        andriodUrl = data.android[0].appUrl;
        if (data.windows[0].appversion != Application.version)
        {
            DownloadExeFile(data.windows[0].appUrl, loadingTxt, fillImage);
            yield return new WaitUntil(() => isExeDownloaded);
        }
        else
        {
            // An empty stored value means no bundle was ever saved, so nothing is removed before
            // the first download.
            if (data.windows[0].manuBundleversion != PlayerPrefs.GetString("WindowHomeAB", ""))
            {
                if (PlayerPrefs.GetString("WindowHomeAB", "") != "")
                {
                    JSSceneLoader.Instance.RemoveAssetBundle("manu");
                }
                JSSceneLoader.Instance.DownloadAndCheck("manu", data.windows[0].manuBundlekUrl);
                // Cleared before waiting so a true value left from an earlier pass cannot end the
                // wait early.
                isHomeAB = false;
                yield return new WaitUntil(() => isHomeAB);
                // The version is stored only after the bundle is reported ready, so an interrupted
                // download is retried on the next launch.
                PlayerPrefs.SetString("WindowHomeAB", data.windows[0].manuBundleversion);
            }
            if (data.windows[0].gameBundleversion != PlayerPrefs.GetString("WindowGameAB", ""))
            {
                if (PlayerPrefs.GetString("WindowGameAB", "") != "")
                {
                    JSSceneLoader.Instance.RemoveAssetBundle("games");
                }
                JSSceneLoader.Instance.DownloadAndCheck("games", data.windows[0].gameBundlekUrl);
                isGameAB = false;
                yield return new WaitUntil(() => isGameAB);
                PlayerPrefs.SetString("WindowGameAB", data.windows[0].gameBundleversion);
            }
            JSSceneLoader.Instance.LoadScene("manu", "Main");
        }
    }

    public void OkButtonClicked()
    {
        // Sends the user to the Android app link and closes this app.
        Application.OpenURL(andriodUrl);
        Application.Quit();
    }

    internal void DownloadExeFile(string exeURL, Text downloadText, Image progressBar)
    {
        StartCoroutine(DownloadEXE(exeURL, downloadText, progressBar));
    }

    IEnumerator DownloadEXE(string url, Text downloadText, Image progressBar)
    {
        using (UnityWebRequest request = UnityWebRequest.Get(url))
        {
            isExeDownloaded = false;
            // DownloadHandlerFile writes the body straight to exeFilePath instead of keeping it in
            // memory.
            request.downloadHandler = new DownloadHandlerFile(exeFilePath);
            // Not yielded, so the loop below can poll progress once per frame until the request
            // finishes.
            request.SendWebRequest();

            while (!request.isDone)
            {
                // downloadProgress runs from 0 to 1; for example 0.4567 becomes 45.67 and displays
                // as "Download Progress: 45.67%".
                float progress = request.downloadProgress * 100;
                downloadText.text = $"Download Progress: {progress:F2}%";
                if (progressBar != null)
                {
                    progressBar.fillAmount = request.downloadProgress;
                }
                yield return null;
            }

            if (request.result == UnityWebRequest.Result.ConnectionError || request.result == UnityWebRequest.Result.ProtocolError)
            {
                UnityEngine.Debug.LogError("Error downloading EXE: " + request.error);
                // Raising the flag on failure releases the WaitUntil in FindVersionChanges; no
                // bundle check or scene load follows on this path.
                isExeDownloaded = true;
            }
            else
            {
                UnityEngine.Debug.Log("EXE downloaded successfully to: " + exeFilePath);
                InstallEXE(exeFilePath);
            }
        }
    }

    void InstallEXE(string filePath)
    {
        UnityEngine.Debug.Log("Download complete. Installing...");
        ProcessStartInfo psi = new ProcessStartInfo(filePath)
        {
            Verb = "runas", // Runs the installer as administrator
            UseShellExecute = true
        };
        Process.Start(psi);
        // Quits right after starting the installer so the running executable does not hold the
        // file being replaced.
        Application.Quit();
    }


    /// <summary>
    /// One platform entry of the version reply: app version and link, plus the version and link of
    /// each asset bundle.
    /// </summary>
    public class Window
    {
        public string appversion;
        public string manuBundleversion;
        public string gameBundleversion;
        public string appUrl;
        public string manuBundlekUrl;
        public string gameBundlekUrl;
    }

    public class Android
    {
        public string appversion;
        public string manuBundleversion;
        public string gameBundleversion;
        public string appUrl;
        public string manuBundlekUrl;
        public string gameBundlekUrl;
    }

    /// <summary>
    /// Top-level shape of the version reply, with one list per platform; FindVersionChanges reads
    /// index 0 of each list.
    /// </summary>
    public class UpdateClass
    {
        public List<Window> windows;
        public List<Android> android;
    }
}
