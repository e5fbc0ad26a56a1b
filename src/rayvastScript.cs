/*
 * Casts a ray left from this object over dist each frame. While it hits something on the layer
 * mask, it tries to shoot; otherwise it moves the separate hero object right by herospeed.
 */
using UnityEngine;

public class rayvastScript : MonoBehaviour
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
    private GameObject hero;


    [SerializeField]
    private LayerMask layer;

    [SerializeField]
    private int damage;



    // Start is called before the first frame update
    void Start()
    {


    }

    // Update is called once per frame
    void Update()
    {
        reload += Time.deltaTime;


        // Detection and the damaging ray both use dist.
        if (Physics2D.Raycast(gameObject.transform.position, Vector2.left, dist, layer))
        {
            _Fire();

            Debug.DrawLine(transform.position, new Vector2(transform.position.x - dist, transform.position.y));
        }
        else
        {
            // The step is a fixed amount per frame, not scaled by Time.deltaTime, so distance
            // covered follows the frame rate.
            hero.transform.Translate(herospeed, 0, 0);
        }

    }


    void _Fire()
    {
        // reload was already increased this frame, so with firerate 1 a shot needs just over one
        // second of frame time since the last reset.
        if (reload > firerate)
        {
            reload = 0;
            RaycastHit2D hit = Physics2D.Raycast(transform.position, Vector2.left, dist, layer);

            Debug.DrawLine(transform.position, new Vector2(transform.position.x - dist, transform.position.y), Color.red);
            // The tag picks the health component: GermSnipHp for snipers, GermansHpScript for both
            // warrior tags. Other tags take no damage but still reset the timer.
            if (hit.collider.tag == "Ally.sniper")
            {
                hit.collider.GetComponent<GermSnipHp>().HP = hit.collider.GetComponent<GermSnipHp>().HP - damage;
            }

            if (hit.collider.tag == "Ally.warrior")
            {
                hit.collider.GetComponent<GermansHpScript>().HP = hit.collider.GetComponent<GermansHpScript>().HP - damage;
            }

            // Both "ally" and "Ally.warrior" reduce GermansHpScript health.
            if (hit.collider.tag == "ally")
            {
                hit.collider.GetComponent<GermansHpScript>().HP = hit.collider.GetComponent<GermansHpScript>().HP - damage;
            }



        }


    }
}
