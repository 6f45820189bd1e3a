using UnityEngine;

public class TextShow : MonoBehaviour {
    public GameObject text;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    /// <summary>
    /// The collider must be a trigger; only the object named "Player" reveals the text, and it is
    /// never hidden again.
    /// </summary>
    private void OnTriggerEnter(Collider col)
    {
        if(col.gameObject.name == "Player")
        {
            text.SetActive(true);
        }
    }
}
