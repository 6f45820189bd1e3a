using UnityEngine;

/// <summary>
/// Holds a source and clip for in-game music; it has no behaviour of its own.
/// </summary>
public class InGameMusicScript : MonoBehaviour {
    public AudioSource src;
    public AudioClip clp;
    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
