/*
 * Pushes the rigidbody by how far the device's tilt has moved from its reading at start, so the
 * pose held when the level loads counts as rest.
 */
using UnityEngine;

public class AccelerometerInput : MonoBehaviour {
	public Rigidbody rb;
    public float xMovement, zMovement , xatstart, zatstart;


    public float speed = 750f;

	// Use this for initialization
	void Start () {
        xatstart = Input.acceleration.x;
        zatstart = Input.acceleration.z;
    }
	
	// Update is called once per frame
	void Update () {
        xMovement = Input.acceleration.x - xatstart;
        zMovement = -Input.acceleration.z + zatstart;
        // Each axis is scaled by 1.5x + x, which is 2.5x: a tilt change of 0.2 becomes 0.5 before
        // speed and frame time apply.
        Vector3 movement = new Vector3(1.5f* xMovement + xMovement, 0.0f, 1.5f * zMovement + zMovement);

        rb.AddForce(movement * speed * Time.deltaTime);
    }
}
