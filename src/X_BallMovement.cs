/*
 * Moves the object back and forth along world x between borderLeft and borderRight at speed units
 * per second, reversing direction at either bound.
 */
using UnityEngine;

public class X_BallMovement : MonoBehaviour {
    public bool isLeft;
    public int borderLeft, borderRight;
    public float speed;
    Vector3 increase = new Vector3(1.0f, 0.0f, 0.0f);
    Vector3 decrease = new Vector3(-1.0f, 0.0f, 0.0f);
    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        Vector3 current = transform.position;
        // isLeft is true while heading toward decreasing x. Between the bounds it keeps its value,
        // so the inspector setting picks the start direction. For example, x 7.2 with borderRight
        // 7 sends it back toward -x.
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
            transform.position += decrease * (Time.deltaTime * speed);
        }
        if (isLeft == false)
        {
            transform.position += increase * (Time.deltaTime * speed);
        }
    }
}
