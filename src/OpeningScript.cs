/*
 * Loads the scene named SceneName once WaitTime seconds have passed after start.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class OpeningScript : MonoBehaviour
{
    public float WaitTime;
    public string SceneName;
    private void Start()
    {
        Invoke("SceneTransition", WaitTime);
    }

    private void SceneTransition()
    {
        SceneManager.LoadScene(SceneName);
    }
}
