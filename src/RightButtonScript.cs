/*
 * Mirrors the left button. Dragging moves the camera by speed per frame, a trigger tagged "right"
 * sets speed to 0, and leaving any trigger restores the saved value.
 */
using UnityEngine;

public class RightButtonScript : MonoBehaviour {

	[SerializeField]
	private float speed;

	[SerializeField]
	private float value;

	[SerializeField]
	private GameObject camera;

	// Use this for initialization
	void Start () {
		value = speed;
	}

	void OnMouseDrag(){
		camera.transform.Translate (speed, 0, 0);

	}
	void OnTriggerEnter2D (Collider2D collision){
		Debug.Log ("1");
		if (collision.tag == "right") {
			Debug.Log("2");
			speed = 0;
		}
	}
	void OnTriggerExit2D (Collider2D collision){
		speed = value;
	}
}
