/*
 * Holds one public Canvas method with an empty body.
 */
using UnityEngine;
using UnityEngine.UI;

public class canvas : MonoBehaviour {

	public void Canvas () {
	}
}
