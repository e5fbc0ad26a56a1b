/*
 * Makes a trench gun fire leftward at targets on its layer mask within dist2, at most once per
 * firerate interval. Update adds frame time to the reload timer before checking the ray. _Fire
 * casts the ray again, plays "trenchFire" on the gunpoint's Animator and lowers the HP of the hit
 * unit by its tag. Damage comes from the inspector.
 */
using UnityEngine;

public class trenchFire : MonoBehaviour
{
    [SerializeField]
    private float reload;
    [SerializeField]
    private float dsit;
    [SerializeField]
    private float dist2;
    [SerializeField]
    private float firerate;
    [SerializeField]
    private int damage;
    private Animator anim;
    [SerializeField]
    private GameObject gunpoint;
    [SerializeField]
    LayerMask layer;
    void Start()
    {
        // The Animator is taken from the gunpoint object, not this one, so the firing animation
        // plays there.
        anim = gunpoint.GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        // Time is added before the ray check, so the frame that pushes reload past firerate can
        // fire at once.
        reload += Time.deltaTime;
        if (Physics2D.Raycast(gunpoint.transform.position, Vector2.left, dist2, layer))
        {
            _Fire();
        }
    }
    private void _Fire()
    {
        if (reload > firerate)
        {
            anim.Play("trenchFire");
            reload = 0;
            RaycastHit2D r = Physics2D.Raycast(gunpoint.transform.position, Vector2.left, dist2, layer);

            Debug.DrawLine(gunpoint.transform.position, new Vector2(gunpoint.transform.position.x - dist2, gunpoint.transform.position.y), Color.red);
            // Any collider in layer within dist2 spends the reload, but only these four tags lose
            // HP.
            switch (r.collider.tag)
            {
                case "Ally.sniper":
                    r.collider.GetComponent<GermSnipHp>().HP = r.collider.GetComponent<GermSnipHp>().HP - damage;
                    break;
                case "Ally.warrior":
                    r.collider.GetComponent<GermansHpScript>().HP = r.collider.GetComponent<GermansHpScript>().HP - damage;
                    break;
                case "Ally.gren":
                    r.collider.GetComponent<GermGrenHP>().HP = r.collider.GetComponent<GermGrenHP>().HP - damage;
                    break;
                case "Ally.officer":
                    r.collider.GetComponent<GermOfficerHp>().HP = r.collider.GetComponent<GermOfficerHp>().HP - damage;
                    break;
            }
        }
    }
}
