/*
 * Drives a grenade-throwing unit. Each frame it casts a ray to the right from gunpoint over dist
 * against layer. While nothing is hit, it walks right at speed with the animator's "run" flag on.
 * Once something is hit, it stops and tries to throw. reload counts up every frame, and a throw
 * happens only when reload passes firerate, which resets it to zero. Each throw plays the throw
 * animation and spawns a copy of grenade at gunpoint, pushed by (rightForce, upForce) at point2.
 */
using UnityEngine;
using UnityEngine.UI;

public class GermGrenFire : MonoBehaviour {
	[SerializeField]
	private Transform gunpoint;
	[SerializeField]
	private Transform point2;
	[SerializeField]
	private GameObject grenade;
	[SerializeField]
	private float damage;
	[SerializeField]
	private float upForce;
	[SerializeField]
	private float rightForce;
	[SerializeField]
	private float reload;
	[SerializeField]
	private float reload2;
	[SerializeField]
	private float firerate;
	[SerializeField]
	private float dist;
	[SerializeField]
	private float dist2;
	[SerializeField]
	private float speed;

	[SerializeField]
	private float animationTime;
	private Animator _animation;
	[SerializeField]
	private LayerMask layer;

	private bool run;
	private bool fire;

	// Use this for initialization
	void Start () {
		_animation = GetComponent<Animator> ();
		reload2 = reload - animationTime;
	}

	// Update is called once per frame
	void Update () {
		Debug.DrawLine (gunpoint.transform.position, new Vector2 (gunpoint.transform.position.x + dist, gunpoint.transform.position.y));
		// Only dist decides when the unit stops; the ray cast inside _Fire uses dist2 instead.
		if (Physics2D.Raycast (gunpoint.transform.position, Vector2.right, dist, layer)) {
			run = false;
			_Fire ();
			_animation.SetBool ("run", run);
		} else {
			run = true;
			fire = false;
			gameObject.transform.Translate (speed * Time.deltaTime, 0, 0);
			_animation.SetBool ("run", run);
		}
		// reload keeps rising while the unit walks, so it can throw on the very first frame a
		// target comes into range.
		reload += Time.deltaTime;
	}
	void _Fire() {
		if (reload > firerate) {
			_animation.Play ("GermGrenFire");
			reload = 0;
			RaycastHit2D hit = Physics2D.Raycast (gunpoint.transform.position, Vector2.right, dist2, layer);
			Debug.DrawLine (gunpoint.transform.position, new Vector2 (gunpoint.transform.position.x + dist2, gunpoint.transform.position.y), Color.red);
			GameObject clone = Instantiate (grenade, gunpoint.position, gunpoint.rotation);
			// The force is applied at point2 to give the grenade spin.
			clone.GetComponent<Rigidbody2D> ().AddForceAtPosition (new Vector2 (rightForce, upForce), point2.position);
		}
	}
}
