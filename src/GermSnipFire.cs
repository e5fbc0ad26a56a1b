/*
 * Drives a sniper unit that walks right until something on the layer mask lies within dist2 of its
 * gunpoint, then stands idle. A second ray of length dist decides whether to shoot. Shots are
 * limited by reload, a timer that must exceed firerate. Each shot plays the fire animation, resets
 * the timer and subtracts damage from the BritichHPscript of an Enemy- or Trench-tagged target.
 */
using UnityEngine;

public class GermSnipFire : MonoBehaviour
{
    [SerializeField]
    public float speed;
    [SerializeField]
    public float dist;
    [SerializeField]
    private float firerate;
    [SerializeField]
    private float dist2;
    [SerializeField]
    private float reload;

    [SerializeField]
    private Transform gunpoint;


    private Animator _animation;
    private bool fire;
    private bool run;
    private bool idle;
    [SerializeField]
    private LayerMask layer;
    [SerializeField]
    private int damage;

    void Start()
    {
        // A saved snipUP_I upgrade adds to the inspector damage once, when the unit spawns.
        if (PlayerPrefs.GetInt("snipUP_I") > 0)
        {
            damage += PlayerPrefs.GetInt("snipUP_I");
        }
        _animation = GetComponent<Animator>();
    }
    void Update()
    {
        if (Physics2D.Raycast(gunpoint.transform.position, Vector2.right, dist2, layer))
        {
            idle = true;

            _animation.SetBool("Idle", idle);
        }

        else
        {
            idle = false;
            run = true;
            gameObject.transform.Translate(speed * Time.deltaTime, 0, 0);
            _animation.SetBool("Walk", run);
            _animation.SetBool("Idle", idle);

        }

        Debug.DrawLine(gunpoint.transform.position, new Vector2(gunpoint.transform.position.x + dist, gunpoint.transform.position.y), Color.yellow);
        if (Physics2D.Raycast(gunpoint.transform.position, Vector2.right, dist, layer))
        {
            _Fire();
        }

        // The timer keeps counting with no target in range, so a unit that walks up to one can
        // fire on the first frame it detects it.
        reload += Time.deltaTime;
    }


    void _Fire()
    {
        if (reload > firerate)
        {
            _animation.Play("GermSnipFire");
            reload = 0;
            RaycastHit2D hit = Physics2D.Raycast(gunpoint.transform.position, Vector2.right, dist, layer);
            Debug.DrawLine(gunpoint.transform.position, new Vector2(gunpoint.transform.position.x + dist, gunpoint.transform.position.y), Color.red);
            if (hit.collider.tag == "Enemy" || hit.collider.tag == "Trench")
            {
                hit.collider.GetComponent<BritichHPscript>().HP = hit.collider.GetComponent<BritichHPscript>().HP - damage;

            }
        }
    }
}
