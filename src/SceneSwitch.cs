/*
 * Loads the scene named by SceneName, either replacing all loaded scenes through Switch or adding
 * it alongside them through Add.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SceneSwitch : MonoBehaviour {

    public string SceneName = "";
    public void Switch(Collider collider)
    {
        SceneManager.LoadScene(SceneName, LoadSceneMode.Single);
            Debug.LogFormat("Switching to Scene {0}", SceneName);
    }

    public void Add()
    {
        SceneManager.LoadScene(SceneName, LoadSceneMode.Additive);
        Debug.LogFormat("Adding Scene {0}", SceneName);
    }
}
