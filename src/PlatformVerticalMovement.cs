/*
 * Moves the platform up and down along world y between borderDown and borderUp. It travels one
 * unit per second, because no speed factor is applied, and reverses at either bound.
 */
using UnityEngine;

public class PlatformVerticalMovement : MonoBehaviour {
    public bool isUp;
    public int borderDown, borderUp;
    Vector3 increase = new Vector3(0.0f, 1.0f, 0.0f);
    Vector3 decrease = new Vector3(0.0f, -1.0f, 0.0f);
    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        
        Vector3 current = transform.position;
        // isUp is true while heading down, despite the name. Between the bounds it keeps its
        // inspector value, which picks the first direction of travel.
        if (current.y <= borderDown)
        {
            isUp = false;
        }
        if (transform.position.y >= borderUp)
        {
            isUp = true;
        }
        if (isUp == true)
        {
            transform.position += decrease * Time.deltaTime;
        }
        if (isUp == false)
        {
            transform.position += increase * Time.deltaTime;
        }
    }
}
