/*
 * Drives a sniper that walks right until a target lies within dist2, then idles, and fires
 * whenever a target lies within dist. Both rays are cast separately each frame, so stopping and
 * shooting follow their own ranges. _Fire shares the reload timer with Update and lowers the HP of
 * one of four tagged unit types.
 */
using UnityEngine;

public class FranSnipFire : MonoBehaviour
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
        // Damage is the saved "EnableScene" value plus 4 and replaces the inspector value; for 0
        // it deals 4, for 3 it deals 7.
        damage = PlayerPrefs.GetInt("EnableScene")+4;
        _animation = GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        if(Physics2D.Raycast(gunpoint.transform.position,Vector2.right,dist2,layer))
        {
           
            // Only "Idle" is set in this branch, and the "Walk" flag keeps its last value.
            idle = true;
            _animation.SetBool("Idle", idle);
        }
        else
        {
            idle = false;
            run = true;
            // Moves by speed units per second along local x while nothing in layer is within
            // dist2.
            gameObject.transform.Translate(speed * Time.deltaTime, 0, 0);
            _animation.SetBool("Walk", run);
            _animation.SetBool("Idle", idle);
        }
        Debug.DrawLine(gunpoint.transform.position, new Vector2(gunpoint.transform.position.x + dist, gunpoint.transform.position.y), new Vector4(1, 1, 0, 1));
        if(Physics2D.Raycast(gunpoint.transform.position,Vector2.right,dist,layer))
        {
            _Fire();
        }
        // Time is added after the fire check, so this frame's deltaTime counts toward the next
        // shot, not this one.
        reload += Time.deltaTime;
}
    private void _Fire()
    {
        // The comparison is strict: reload must exceed firerate, and each shot sets it back to 0.
        if(reload > firerate)
        {
        _animation.Play("FranSnipFire");
        reload = 0;
        // The hit is taken with dist, the range that found the target.
        RaycastHit2D h = Physics2D.Raycast(gunpoint.transform.position, Vector2.right, dist, layer);
        Debug.DrawLine(gunpoint.transform.position, new Vector2(gunpoint.transform.position.x + dist, gunpoint.transform.position.y), Color.red);
            // The tags are checked one after another. A collider with none of these four tags uses
            // up the shot without losing HP.
            if (h.collider.tag == "Ally.sniper")
            {
                h.collider.GetComponent<GermSnipHp>().HP = h.collider.GetComponent<GermSnipHp>().HP - damage;
            }
            if (h.collider.tag == "Ally.warrior")
            {
                h.collider.GetComponent<GermansHpScript>().HP = h.collider.GetComponent<GermansHpScript>().HP - damage;
            }
            if (h.collider.tag == "Ally.officer")
            {
                h.collider.GetComponent<GermOfficerHp>().HP = h.collider.GetComponent<GermOfficerHp>().HP - damage;
            }
            if (h.collider.tag == "Ally.gren")
            {
                h.collider.GetComponent<GermGrenHP>().HP = h.collider.GetComponent<GermGrenHP>().HP - damage;
            }
        }
    }

}
