using UnityEngine;

public class DiamondAnimation : MonoBehaviour {
    public float speed;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        // Spins around world up at speed degrees per second.
        transform.Rotate(Vector3.up * speed * Time.deltaTime);
	}
}
