/*
 * Makes a stationary guard fire rightward at any target on its layer mask within dist, at most
 * once per firerate interval. Update casts the detection ray and then adds frame time to the
 * reload timer. Fire checks that timer, plays the shot animation, casts the ray again and
 * subtracts damage from the HP component that matches the hit collider's tag. The guard never
 * moves.
 */
using UnityEngine;

public class GuardFire : MonoBehaviour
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
        // Damage is read from the saved "EnableScene" value, so it overrides the inspector value
        // and grows with that number; the first level, stored as 0, deals 1.
        damage = PlayerPrefs.GetInt("EnableScene") + 1;
        animation = GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        Debug.DrawLine(gunpoint.transform.position, new Vector2(gunpoint.transform.position.x + dist, gunpoint.transform.position.y));
        // The ray stops at the first collider in layer, so only the nearest target in range can be
        // hit.
        if(Physics2D.Raycast(gunpoint.transform.position,Vector2.right,dist,layer))
        {
            Fire();
        }
        reload += Time.deltaTime;
    }
    private void Fire()
    {
        // With firerate 2 at 60 frames per second, reload passes 2 after about 121 frames and the
        // guard fires; the timer then restarts from 0.
        if(reload > firerate)
        {
        animation.Play("guardAnim");
        reload = 0;
        RaycastHit2D h = Physics2D.Raycast(gunpoint.transform.position, Vector2.right, dist, layer);
        Debug.DrawLine(gunpoint.transform.position, new Vector2(gunpoint.transform.position.x + dist, gunpoint.transform.position.y), Color.red);
            // The switch covers the four allied unit tags. Any other tag falls through with no
            // damage, but the reload is still spent.
            switch (h.collider.tag)
            {
                case "Ally.sniper":
                    h.collider.GetComponent<GermSnipHp>().HP = h.collider.GetComponent<GermSnipHp>().HP - damage;
                    break;
                case "Ally.warrior":
                    h.collider.GetComponent<GermansHpScript>().HP = h.collider.GetComponent<GermansHpScript>().HP - damage;
                    break;
                case "Ally.gren":
                    h.collider.GetComponent<GermGrenHP>().HP = h.collider.GetComponent<GermGrenHP>().HP - damage;
                    break;
                case "Ally.officer":
                    h.collider.GetComponent<GermOfficerHp>().HP = h.collider.GetComponent<GermOfficerHp>().HP - damage;
                    break;
            }
        }
    }
}
