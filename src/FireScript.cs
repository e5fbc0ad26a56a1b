using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Rifle unit: moves right until an enemy is within dist, then fires hitscan shots.
/// </summary>
public class FireScript : MonoBehaviour {
	[SerializeField]
	public float speed;// скорость передвижения юнита
	[SerializeField]
	public float dist; // расстояние до юнита
	[SerializeField]
	private float firerate; // скорость атаки
	[SerializeField]
	private float dist2; // расстояние для атаки
	[SerializeField]
	private float reload; // время между атаками (вспомогательная)
	[SerializeField]
	private float allydist;// дистанция завершения анимации у союзника
	[SerializeField]
	private float speed2; // вспомогательная переменная для хранения speed
	[SerializeField]
	private Transform gunpoint; // координаты юнита
	private Animator _animation; // сохранегие аниматора

	private bool fire;

	private bool run; // для бега

	[SerializeField]
	private LayerMask layer; // для врага
	[SerializeField]
	private LayerMask layer2; // для союзника
	[SerializeField]
	private int damage; // урон
	private Rigidbody2D rb; // для тела юнита
	void Start () {
		// The damage bonus bought in the shop under "warUP_I" is added to damage.
		if (PlayerPrefs.GetInt ("warUP_I") > 0) {
			damage += PlayerPrefs.GetInt("warUP_I");
		}
		rb = GetComponent<Rigidbody2D> (); // сохраняем тело юнита
		_animation = GetComponent<Animator> (); // сохраняем аниматор
		speed2 = speed; // сохраняем скорость в переменную
	}
	void Update () {
		// The detection ray and the shot in _Fire both use dist.
		if (Physics2D.Raycast (gunpoint.transform.position, Vector2.right, dist, layer)) {
			run = false;
			_animation.SetBool ("Go12", run);
			_Fire ();
		} else {

			run = true;
			_animation.SetBool ("Go12", run);
		}
		if (run) {
			// Movement is scaled by frame time, so speed is in units per second.
			gameObject.transform.Translate (speed * Time.deltaTime, 0, 0);
		}
		Debug.DrawLine (gunpoint.transform.position, new Vector2 (gunpoint.transform.position.x + dist, gunpoint.transform.position.y));
		// reload keeps growing while walking, so the first shot after contact fires at once.
		reload += Time.deltaTime;
	}

	void _Fire () {
		// A shot fires only once more than firerate seconds have passed since the last one.
		if (reload > firerate) {
			_animation.Play ("Fire");
			reload = 0;
	
			RaycastHit2D hit = Physics2D.Raycast (gunpoint.transform.position, Vector2.right, dist, layer);
			Debug.DrawLine (gunpoint.transform.position, new Vector2 (gunpoint.transform.position.x + dist, gunpoint.transform.position.y), Color.red);
			// Assumes the hit collider carries a BritichHPscript component.
			hit.collider.GetComponent<BritichHPscript> ().HP = hit.collider.GetComponent<BritichHPscript> ().HP - damage; // уменьшаем хп на заданный урон
		}
	}
}
