/*
 * While a pointer is held on this UI element, it pushes the rigidbody toward +z with force scaled
 * by frame time. At start it deactivates itself when the "Steering" preference is 1.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class Forward : MonoBehaviour, IPointerDownHandler, IPointerUpHandler {
	
	
	public Rigidbody rb;
	public float speed;
	private bool ispressed;
    public int steering;
	// Use this for initialization
	void Start () {
        steering = PlayerPrefs.GetInt("Steering", 0);
        if (steering == 1)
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
		
		rb.AddForce(Vector3.forward * speed * Time.deltaTime);
		
	}


}
