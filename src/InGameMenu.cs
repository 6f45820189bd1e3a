/*
 * Scene-loading handlers for in-level buttons. Exit and Menu load the given build index, Retry
 * reloads the current scene, and Continue loads the next scene in build order.
 */
using UnityEngine.SceneManagement;
using UnityEngine;

public class InGameMenu : MonoBehaviour {
    public int nextScene;
    public void Exit(int sceneToChangeTo)
    {
        Application.LoadLevel(sceneToChangeTo);
    }

    public void Retry()
    {
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
    }
    public void Menu(int sceneToChangeTo)
    {
        Application.LoadLevel(sceneToChangeTo);
    }

    public void Continue(int nextScene)
    {
        nextScene = SceneManager.GetActiveScene().buildIndex;
        nextScene++;
        Application.LoadLevel(nextScene);
    }
}
