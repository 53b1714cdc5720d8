/*
 * Keeps one persistent loader that downloads named asset bundles into the persistent data folder.
 * It loads a scene only when that scene's bundle file is there. A finished download of manu or
 * games sets the matching flag on JSDownloadAndUpdateAppliction.Instance. A failed download is
 * logged and its file is deleted.
 */
using System.IO;
using System.Collections;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.SceneManagement;

public class JSSceneLoader : MonoBehaviour
{
    public static JSSceneLoader Instance;

    private void Awake()
    {
        // Any later copy destroys itself, so the first loader stays the only Instance.
        if (Instance != null)
        {
            Destroy(gameObject);
            return;
        }
        Instance = this;
        DontDestroyOnLoad(this);
    }

    public void DownloadAndCheck(string bundle, string url)
    {
        StartCoroutine(DownloadBundle(bundle, url));
    }

    IEnumerator DownloadBundle(string bundle, string url)
    {
        using (UnityWebRequest www = UnityWebRequest.Get(url))
        {
            // The response is written straight into the bundle file under persistentDataPath.
            www.downloadHandler = new DownloadHandlerFile(BundlePath(bundle));
            yield return www.SendWebRequest();
            if (www.isNetworkError || www.isHttpError)
            {
                Debug.LogError("Error downloading " + bundle + ": " + www.error);
                File.Delete(BundlePath(bundle));
                yield break;
            }
        }
        // The flags are set only after the request is disposed, and only on success.
        if (bundle == "manu")
            JSDownloadAndUpdateAppliction.Instance.isHomeAB = true;
        else if (bundle == "games")
            JSDownloadAndUpdateAppliction.Instance.isGameAB = true;
    }

    public void RemoveAssetBundle(string bundle)
    {
        File.Delete(BundlePath(bundle));
    }

    public void LoadScene(string bundle, string scene)
    {
        // Only the file's presence is checked; the scene is then loaded by name through
        // SceneManager.
        if (File.Exists(BundlePath(bundle)))
            SceneManager.LoadScene(scene);
        else
            Debug.LogError("Asset bundle not found: " + bundle);
    }

    string BundlePath(string bundle)
    {
        return Path.Combine(Application.persistentDataPath, bundle);
    }
}
