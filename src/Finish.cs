/*
 * Level goal. When the object named "Player" collides with it, it saves this scene's build index
 * as "pL" if that is higher than the stored progress. It also plays a sound, shows the
 * accomplished panel, hides the menu panel and starts widening the light on its first child.
 */
using UnityEngine.SceneManagement;
using UnityEngine;

public class Finish : MonoBehaviour {

    public int levelToSet;
    public GameObject Acomplished;
    public GameObject MMenu;
    public int progressLevel;
    public GameObject bLightObject;
    public Light bLight;
    public bool activation;
    public AudioSource src;
	// Use this for initialization
	void Start () {
        levelToSet = SceneManager.GetActiveScene().buildIndex;
        activation = false;
        progressLevel = PlayerPrefs.GetInt("pL", 0);
        // The object needs a first child that carries a Light.
        bLightObject = gameObject.transform.GetChild(0).gameObject;
        bLight = bLightObject.GetComponent<Light>();
    }
	
	// Update is called once per frame
	void Update () {
        // Range grows by 10 per second while it is at most 100. The last step starts from 100 or
        // less, so it can end slightly above 100.
        if (activation == true && bLight.range <=100)
        {
            bLight.range += 10.0f * Time.deltaTime;
           
            
        }
	}

    private void OnCollisionEnter(UnityEngine.Collision col)
    {
        if(col.gameObject.name == "Player")
        {
            if(progressLevel < levelToSet)
            {
                PlayerPrefs.SetInt("pL", levelToSet);
                PlayerPrefs.Save();
            }
            src.Play();
            activation = true;
            
            Acomplished.SetActive(true);
            MMenu.SetActive(false);


        }

    }
}
