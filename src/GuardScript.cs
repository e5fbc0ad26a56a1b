/*
 * Runs a stationary guard that fires rightward at targets within dist, at most once per firerate
 * interval, and lowers the BritichHPscript HP of "Enemy"-tagged hits. Damage comes only from the
 * inspector value.
 */
using UnityEngine;

public class GuardScript : MonoBehaviour
{
    [SerializeField]
    private Transform gunpoint;
    [SerializeField]
    private float dist;
    [SerializeField]
    private float reload;
    [SerializeField]
    private float firerate;
    [SerializeField]
    private LayerMask layer;
    private Animator animation;
    [SerializeField]
    private int damage;
    void Start()
    {
        animation = GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        Debug.DrawLine(gunpoint.transform.position, new Vector2(gunpoint.transform.position.x + dist, gunpoint.transform.position.y));
        if(Physics2D.Raycast(gunpoint.transform.position,Vector2.right,dist,layer))
        {
            Fire();
        }
        reload += Time.deltaTime;
    }
    private void Fire()
    {
        if(reload > firerate)
        {
        animation.Play("guardAnim");
        reload = 0;
        RaycastHit2D h = Physics2D.Raycast(gunpoint.transform.position, Vector2.right, dist, layer);
        Debug.DrawLine(gunpoint.transform.position, new Vector2(gunpoint.transform.position.x + dist, gunpoint.transform.position.y), Color.red);
            // Any collider in layer within dist triggers a shot, but only one tagged "Enemy" loses
            // HP. An enemy at HP 2 hit with damage 2 reaches 0 and removes itself on its own next
            // Update.
            if (h.collider.tag == "Enemy")
            {
                h.collider.GetComponent<BritichHPscript>().HP = h.collider.GetComponent<BritichHPscript>().HP - damage;
            }
        }
    }
}
