/*
 * Dragging this object moves the camera by speed every frame, with no time scaling. Entering a
 * trigger tagged "left" sets speed to 0, and leaving any trigger restores value.
 */
using UnityEngine;
using UnityEngine.UI;

public class LeftButtonScript : MonoBehaviour {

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
		if (collision.tag == "left") {
			speed = 0;
		}
	}
	void OnTriggerExit2D (Collider2D collision){
			speed = value;
	}
}
