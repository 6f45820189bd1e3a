/*
 * Keeps a single instance alive across scene loads: the first one is kept and later copies destroy
 * themselves. Awake also caps the frame rate at 60.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MusicPlayer : MonoBehaviour
{

    static MusicPlayer _instance = null;

    // Use this for initialization
    void Awake()
    {
        if (!_instance)
        {
            _instance = this;
        }
        else
        {
            Destroy(gameObject);
        }

        DontDestroyOnLoad(gameObject);
        Application.targetFrameRate = 60;
    }
}
