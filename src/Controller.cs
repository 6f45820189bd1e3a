/*
 * Player controller. WASD keys always push its own rigidbody, and the tilt script is enabled only
 * when "Steering" is 1. Collisions set flags that Update then acts on. Hitting "Border" swaps the
 * alive canvas for the death canvas and destroys the player. Touching "Finish" freezes the body,
 * starts scaling toward targetScale and fades the red balls to black. Touching a "redball" plays a
 * sound, dims the light, scales the player and shows the death canvas.
 */
using UnityEngine;

public class Controller : MonoBehaviour {

    public float speed;
    public Rigidbody rb;
    public GameObject aliveCanvas;
    public GameObject deathCanvas;
    public bool sizing;
    public Vector3 targetScale;
    public GameObject lghtObj;
    public Light lght;
    public bool intensiting;
    public AudioSource redBallSound;

    public GameObject[] enemyBalls;
    public bool darkMode;
    public int steering;
	// Use this for initialization
	void Start () {
        darkMode = false;
        rb = gameObject.GetComponent<Rigidbody>();
        // The scene must contain an object named "Point light" with a Light. Red balls are
        // gathered only here, so any tagged later are never darkened.
        lghtObj = GameObject.Find("Point light");
        lght = lghtObj.GetComponent<Light>();

        enemyBalls = GameObject.FindGameObjectsWithTag("redball");
        steering = PlayerPrefs.GetInt("Steering", 0);
        if (steering == 1)
        {
            gameObject.GetComponent<AccelerometerInput>().enabled=true;
        }
        else
        {
            gameObject.GetComponent<AccelerometerInput>().enabled = false;
        }
    }
	
	// Update is called once per frame
	void Update () {
		if(sizing == true)
        {
            // Using deltaTime as t closes about 1.7% of the scale gap per frame at 60 fps, so the
            // scale approaches targetScale without landing on it exactly.
            rb.transform.localScale = Vector3.Lerp(rb.transform.localScale, targetScale, Time.deltaTime);
        }
        if(intensiting == true)
        {
            // Intensity falls by 10 per second for as long as the flag stays set, and nothing in
            // this class clears it.
            lght.intensity -= 10.0f * Time.deltaTime;
        }

        if(Input.GetKey(KeyCode.W))
        {
            rb.AddForce(Vector3.forward * speed * Time.deltaTime);
        }
        if (Input.GetKey(KeyCode.S))
        {
            rb.AddForce(Vector3.forward * -speed * Time.deltaTime);
        }
        if (Input.GetKey(KeyCode.D))
        {
            rb.AddForce(Vector3.right * speed * Time.deltaTime);
        }
        if (Input.GetKey(KeyCode.A))
        {
            rb.AddForce(Vector3.right * -speed * Time.deltaTime);
        }

        if(darkMode == true)
        {
            foreach (GameObject redball in enemyBalls)
            {
                // Base and emission colors each move 0.5 * deltaTime of the way to black per
                // frame, about 0.008 at 60 fps, so the fade is gradual.
                redball.GetComponent<Renderer>().material.color = Color.Lerp(redball.GetComponent<Renderer>().material.color, Color.black, 0.5f * Time.deltaTime);
                redball.GetComponent<Renderer>().material.SetColor("_EmissionColor", Color.Lerp(redball.GetComponent<Renderer>().material.GetColor("_EmissionColor"), Color.black, 0.5f * Time.deltaTime));
            }  
        }
	}

    private void OnCollisionEnter(UnityEngine.Collision col)
    {
        if(col.gameObject.name == "Border")
        {
            aliveCanvas.SetActive(false);
            deathCanvas.SetActive(true);
            Destroy(gameObject);
        }
        if(col.gameObject.name == "Finish")
        {
            rb.isKinematic = true;
            sizing = true;
            darkMode = true;
        }
        if (col.gameObject.tag == "redball")
        {
            redBallSound.Play();
            intensiting = true;
            rb.isKinematic = true;
            sizing = true;
            aliveCanvas.SetActive(false);
            deathCanvas.SetActive(true);
        }
    }
}
