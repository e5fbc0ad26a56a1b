/*
 * Keeps a unit's HP, adds the saved "grenUP_F" bonus at start with its fraction dropped, and
 * destroys the unit at zero or below.
 */
using UnityEngine;
using UnityEngine.UI;

public class GermGrenHP : MonoBehaviour {
	[SerializeField]
	public float HP;
	
	void Start () {
		if (PlayerPrefs.GetFloat ("grenUP_F") > 0) {
			HP += (int)PlayerPrefs.GetFloat("grenUP_F");
		}
	}
	void Update () {
		if (HP <= 0) {
			Destroy (gameObject);
		}
	}
}
