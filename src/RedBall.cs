using UnityEngine;

/// <summary>
/// Carries no logic itself; enemy balls are found by their "redball" tag.
/// </summary>
public class RedBall : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
