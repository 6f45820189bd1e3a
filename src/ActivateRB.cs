using UnityEngine;

public class ActivateRB : MonoBehaviour {
    public Rigidbody rb;

	// Use this for initialization
	void Start () {
        rb = GetComponent<Rigidbody>();
    }
	
	// Update is called once per frame
	void Update () {
		
	}

    /// <summary>
    /// A player hit releases this body from kinematic so physics can move it, and touching "Border"
    /// removes it.
    /// </summary>
    private void OnCollisionEnter(UnityEngine.Collision col)
    {
        if (col.gameObject.name == "Player")
        {
            rb.isKinematic = false;
        }
        if (col.gameObject.name == "Border")
        {
            Destroy(gameObject);
        }

    }
}
