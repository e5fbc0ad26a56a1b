using UnityEngine;

/// <summary>
/// Ally officer that walks right until an enemy is within dist2, then stops and shoots anything
/// within dist on a fixed cooldown.
/// </summary>
public class GermOfficerFire : MonoBehaviour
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
        // PlayerPrefs returns 0 for a missing key, so no saved upgrade leaves damage unchanged.
        if (PlayerPrefs.GetInt("offUP_I") > 0)
        {
            damage += PlayerPrefs.GetInt("offUP_I");
        }
        _animation = GetComponent<Animator>();
    }
    void Update()
    {
        // The Fire flag is set but never cleared back here, so the Animator's
        // transitions decide when firing ends.
        if (Physics2D.Raycast(gunpoint.transform.position, Vector2.right, dist2, layer))
        {
            fire = true;
            run = false;
            _animation.SetBool("Walk", run);
            _animation.SetBool("Fire", fire);
        }

        else
        {
            idle = false;
            run = true;
            fire = false;
            gameObject.transform.Translate(speed * Time.deltaTime, 0, 0);
            _animation.SetBool("Walk", run);
            _animation.SetBool("Idle", idle);


        }



        Debug.DrawLine(gunpoint.transform.position, new Vector2(gunpoint.transform.position.x + dist, gunpoint.transform.position.y), Color.yellow);
        // Only the dist check triggers a shot, and the hit below uses the same range.
        if (Physics2D.Raycast(gunpoint.transform.position, Vector2.right, dist, layer))
        {
            _Fire();

        }
        // Reload grows every frame, so after a long pause the first shot fires at once.
        reload += Time.deltaTime;
    }


    void _Fire()
    {
        if (reload > firerate)
        {
            reload = 0;
            RaycastHit2D hit = Physics2D.Raycast(gunpoint.transform.position, Vector2.right, dist, layer);
            Debug.DrawLine(gunpoint.transform.position, new Vector2(gunpoint.transform.position.x + dist, gunpoint.transform.position.y), Color.red);
            // Only colliders tagged Enemy take damage, and they must carry BritichHPscript.
            if (hit.collider.tag == "Enemy")
            {
                hit.collider.GetComponent<BritichHPscript>().HP = hit.collider.GetComponent<BritichHPscript>().HP - damage;

            }
        }
    }
}
