/*
 * On-screen button that pushes the rigidbody toward -z every frame while a pointer holds it down.
 * It deactivates itself at start when the saved "Steering" preference is 1, which the main menu
 * writes for tilt control.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class Backward : MonoBehaviour, IPointerDownHandler, IPointerUpHandler {
	public Rigidbody rb;
	public float speed;
	private bool ispressed;
    public int steering;
	// Use this for initialization
	void Start () {
        steering = PlayerPrefs.GetInt("Steering", 0);
        if(steering == 1)
        {
            gameObject.SetActive(false);
        }
    }

	public void OnPointerDown(PointerEventData eventData){
		ispressed = true;
	}
	public void OnPointerUp(PointerEventData eventData){
		ispressed = false;
	}	


	// Update is called once per frame
	void Update () {
		if(ispressed == false)
		{
			return;
		}
		
		rb.AddForce(Vector3.forward * -speed * Time.deltaTime);
		
	}


}
