/*
 * Eases the camera toward a point offset from the target each frame. At start it switches its
 * Bloom effect from the saved "bloomE" preference, which is on when the key is absent.
 */
using UnityEngine;
using UnityStandardAssets.CinematicEffects;

public class CameraFollow : MonoBehaviour {
    public Transform target;
    public Vector3 offset;
    public int bloomA;
    public float speed = 0.125f;
    // Use this for initialization
    void Start () {
        bloomA = PlayerPrefs.GetInt("bloomE", 1);
        if(bloomA == 1)
        {
            Debug.Log("yes");
            gameObject.GetComponent<Bloom>().enabled = true;
        }
        else
        {
            Debug.Log("no");
            gameObject.GetComponent<Bloom>().enabled = false;
        }
    }

    // Update is called once per frame
    void Update () {
        if (target != null)
        {
            Vector3 des = target.position + offset;
            // Lerp covers speed * deltaTime of the remaining gap each frame: with the default
            // 0.125 at 60 fps that is about 0.002, so the camera trails and settles slowly. Once
            // the target is destroyed the camera stays where it is.
            Vector3 smooth = Vector3.Lerp(transform.position, des, speed * Time.deltaTime);
            transform.position = smooth;
        }

        
        
    }
}
