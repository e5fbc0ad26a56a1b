/*
 * Plays the object's particle system on spawn and destroys the object two seconds later.
 */
using UnityEngine;

public class gren : MonoBehaviour {

	private ParticleSystem part;

	private CircleCollider2D circle;

	void Start () {
		Destroy (gameObject, 2f);
		part = GetComponent<ParticleSystem> ();
		part.Play ();
		circle = gameObject.GetComponent<CircleCollider2D> ();
	}
	private void Part(){
		part.Play ();
	}
}
