/*
 * Drives a soldier that walks until a target shows up on a leftward ray from its gun point, then
 * stops and fires at intervals. Update toggles the "Go" animation flag between walking and firing.
 * _Fire lowers the HP of whichever of four tagged unit types the ray hits. The reload timer is
 * shared: it grows every frame, walking or not, and only _Fire resets it.
 */
using UnityEngine;

public class BritishFireScript : MonoBehaviour
{
    [SerializeField]
    private float dist;
    [SerializeField]
    private float dist2;
    [SerializeField]
    private float reload;
    [SerializeField]
    private float firerate;
    [SerializeField]
    private float herospeed;
    [SerializeField]
    private Transform gunpoint;
    [SerializeField]
    private LayerMask layer;
    [SerializeField]
    private int damage;
    private Animator anim;
    private bool go;
    // Use this for initialization
    void Start () {
        // Damage equals the level's number, one more than the zero-based saved index.
        damage = PlayerPrefs.GetInt("EnableScene") + 1;
        anim = GetComponent<Animator>();
    }
	
	// Update is called once per frame
	void Update () {
        // This line is drawn only in the Scene view and has no effect on play.
        Debug.DrawLine(gunpoint.transform.position, new Vector2(gunpoint.transform.position.x - dist, gunpoint.transform.position.y));
        reload += Time.deltaTime;
        // Detection and the shot ray both use dist.
        if (Physics2D.Raycast(gunpoint.gameObject.transform.position, Vector2.left, dist, layer))
        {
            go = false;
            anim.SetBool("Go",go);
            _Fire();

        }
        else
        {
            go = true;
            // Moves along local x at herospeed units per second, but only while no collider in
            // layer lies within dist.
            gameObject.transform.Translate(herospeed * Time.deltaTime, 0, 0);
            anim.SetBool("Go",go);
        }
	}
    private void _Fire()
    {
        // The test is strict: with firerate 1.5, a shot comes on the first frame after more than
        // 1.5 seconds have built up. Later frames in range do nothing until the next interval.
        if (reload > firerate)
        {
        anim.Play("FranFire");
        reload = 0;
        RaycastHit2D r = Physics2D.Raycast(gunpoint.transform.position, Vector2.left, dist, layer);
        Debug.DrawLine(gunpoint.transform.position, new Vector2(gunpoint.transform.position.x - dist, gunpoint.transform.position.y), Color.red);
            // Each tag maps to its own HP component and has damage subtracted from it; a target at
            // 5 HP hit with damage 3 is left at 2. Colliders with other tags still spend the
            // reload but lose nothing.
            if(r.collider.tag == "Ally.sniper")
            {
                r.collider.GetComponent<GermSnipHp>().HP = r.collider.GetComponent<GermSnipHp>().HP - damage;
            }
            if (r.collider.tag == "Ally.warrior")
            {
                r.collider.GetComponent<GermansHpScript>().HP = r.collider.GetComponent<GermansHpScript>().HP - damage;
            }
            if (r.collider.tag == "Ally.officer")
            {
                r.collider.GetComponent<GermOfficerHp>().HP = r.collider.GetComponent<GermOfficerHp>().HP - damage;
            }
            if (r.collider.tag == "Ally.gren")
            {
                r.collider.GetComponent<GermGrenHP>().HP = r.collider.GetComponent<GermGrenHP>().HP - damage;
            }
        }
    }
}
