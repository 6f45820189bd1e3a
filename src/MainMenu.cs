/*
 * Main menu. It switches panels by activating one GameObject and deactivating another, and it
 * loads levels by build index. It writes the preferences other scripts read at start: "bloomE" for
 * the camera and "Steering" for the player and arrow buttons. Quality changes go straight to
 * QualitySettings.
 */
using UnityEngine.SceneManagement;
using UnityEngine;
using UnityEngine.UI;

public class MainMenu : MonoBehaviour {

    public GameObject Main;
    public GameObject LevelSelect;
    public Button[] btn;
    public int progressLevel;
    public GameObject SettingsMenu;
    public bool crash;
    public int check;
    public GameObject LevelSelect_2;
    public GameObject SteeringMenu;
    public GameObject GraphicsMenu;
	// Use this for initialization
	void Start () {
        crash = false;
        progressLevel = PlayerPrefs.GetInt("pL", 0);
        // Enables btn[0] through btn[pL] inclusive, so pL 3 enables four buttons. The array needs
        // at least pL + 1 entries, and pL holds the last build index saved by Finish.
        for(int i=0;i<=progressLevel;i++)
        {
            btn[i].interactable = true;
        }
       
    }
    public void PreviousLevels()
    {
        LevelSelect.SetActive(true);
        LevelSelect_2.SetActive(false);
    }
    /// <summary>
    /// Next and PreviousLevels swap between the two level-select pages.
    /// </summary>
    public void Next()
    {
        LevelSelect.SetActive(false);
        LevelSelect_2.SetActive(true);

    }
    public void Play()
    {
        Main.SetActive(false);
        LevelSelect.SetActive(true);
    }
    public void Quit()
    {
        Application.Quit();
    }

    public void Back()
    {
        Main.SetActive(true);
        LevelSelect.SetActive(false);
    }
    public void SelectLevel(int sceneToChangeTo)
    {
        Application.LoadLevel(sceneToChangeTo);
    }
    public void Settings()
    {
        SettingsMenu.SetActive(true);
        Main.SetActive(false);
        
    }
    public void BackFromSettings()
    {
        Main.SetActive(true);
        SettingsMenu.SetActive(false);
    }
    public void ToSteeringMenu()
    {
        SettingsMenu.SetActive(false);
        SteeringMenu.SetActive(true);
    }
    public void BackFromSteeringMenu()
    {
        SettingsMenu.SetActive(true);
        SteeringMenu.SetActive(false);
    }
    public void ToGraphicsMenu()
    {
        SettingsMenu.SetActive(false);
        GraphicsMenu.SetActive(true);
    }
    public void BackFromGraphicsMenu()
    {
        SettingsMenu.SetActive(true);
        GraphicsMenu.SetActive(false);
    }

    public void BloomOn()
    {
        // CameraFollow reads this when a level's camera starts, so the change shows from the next
        // scene load. Save writes the value out at once.
        PlayerPrefs.SetInt("bloomE", 1);
        PlayerPrefs.Save();
    }
    public void BloomOff()
    {
        PlayerPrefs.SetInt("bloomE", 0);
        PlayerPrefs.Save();
    }

    public void AccelerometerInput()
    {
        // A value of 1 makes Controller enable tilt input, and the four arrow buttons deactivate
        // themselves on their next Start.
        PlayerPrefs.SetInt("Steering", 1);
        PlayerPrefs.Save();
    }
    public void ButtonInput()
    {
        PlayerPrefs.SetInt("Steering", 0);
        PlayerPrefs.Save();
    }

    public void HighLevel()
    {
        // The numbers index the project's quality list, so 0 is the first entry and 5 the sixth.
        // The level applies at once and is not stored as a preference here.
        QualitySettings.SetQualityLevel(5);
    }
    public void LowLevel()
    {
        QualitySettings.SetQualityLevel(0);

    }
    public void Crash()
    {
        crash = true;
    }
	// Update is called once per frame
	void Update () {
        if (crash == true)
        {
            while (true)
            {
                Debug.Log("Crash");
            }
        }
	}
}
