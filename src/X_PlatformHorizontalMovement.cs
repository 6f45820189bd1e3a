/*
 * Slides the platform back and forth along world x between borderLeft and borderRight. It moves
 * one unit per second, because no speed factor is applied, and reverses at each bound.
 */
using UnityEngine;

public class X_PlatformHorizontalMovement : MonoBehaviour {

    public bool isLeft;
    public int borderLeft, borderRight;
    Vector3 increase = new Vector3(1.0f, 0.0f, 0.0f);
    Vector3 decrease = new Vector3( -1.0f, 0.0f, 0.0f);
	// Use this for initialization
	void Start ()
    {
		
	}
	
	// Update is called once per frame
	void Update ()
    {
        
        Vector3 current = transform.position;
        // isLeft is true while heading toward decreasing x. It keeps its value between the bounds,
        // so its inspector setting decides the platform's first direction.
        if (current.x <= borderLeft)
        {
            isLeft = false;
        }
        if (transform.position.x >= borderRight)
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
