/*
 * Moves the object back and forth along world z between borderLeft and borderRight at speed units
 * per second, reversing at either bound.
 */
using UnityEngine;

public class BallMovement : MonoBehaviour {
    public bool isLeft;
    public int borderLeft, borderRight;
    public float speed;
    Vector3 increase = new Vector3(0.0f, 0.0f, 1.0f);
    Vector3 decrease = new Vector3(0.0f, 0.0f, -1.0f);
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		Vector3 current = transform.position;
		// isLeft is true while heading toward decreasing z. Between the bounds it keeps its value,
		// so its inspector setting picks the first direction. Past a bound it points back, e.g. z
		// -5.1 with borderLeft -5 turns the object toward +z.
		if(current.z <= borderLeft)
        {
            isLeft = false;
        }
        if(transform.position.z >= borderRight)
        {
            isLeft = true;
        }
        if(isLeft == true)
        {
            transform.position += decrease * (Time.deltaTime * speed);
        }
        if(isLeft == false)
        {
            transform.position += increase * (Time.deltaTime * speed);
        }
	}
}
