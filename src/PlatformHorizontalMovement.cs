/*
 * Slides the platform back and forth along world z between borderLeft and borderRight. It moves
 * one unit per second, because no speed factor is applied, and reverses at each bound.
 */
using UnityEngine;

public class PlatformHorizontalMovement : MonoBehaviour {

    public bool isLeft;
    public int borderLeft, borderRight;
    Vector3 increase = new Vector3(0.0f, 0.0f, 1.0f);
    Vector3 decrease = new Vector3(0.0f, 0.0f, -1.0f);
	// Use this for initialization
	void Start ()
    {
		
	}
	
	// Update is called once per frame
	void Update ()
    {
        
        Vector3 current = transform.position;
        // isLeft is true while heading toward decreasing z. It keeps its value between the bounds,
        // so its inspector setting decides the first direction.
        if (current.z <= borderLeft)
        {
            isLeft = false;
        }
        if (transform.position.z >= borderRight)
        {
            isLeft = true;
        }
        if (isLeft == true)
        {
            transform.position += decrease * Time.deltaTime;
        }
        if (isLeft == false)
        {
            transform.position += increase * Time.deltaTime;
        }
    }
}
