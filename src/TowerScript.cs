/*
 * Watches a downward ray from point, and when a collider tagged "ally" lies within dist, it
 * replaces that object with a copy placed under point.
 */
using UnityEngine;

public class TowerScript : MonoBehaviour
{
    [SerializeField]
    private Transform point;
    [SerializeField]
    private float dist;
    [SerializeField]
    private LayerMask layer;
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        if(Physics2D.Raycast(point.gameObject.transform.position,Vector2.down,dist,layer))
        {
            inst();
        }
    }
    private void inst()
    {
        RaycastHit2D r = Physics2D.Raycast(point.transform.position, Vector2.down, dist, layer);
        Debug.DrawLine(point.transform.position, new Vector2(point.transform.position.x, point.transform.position.y - dist));
        if (r.collider.tag == "ally")
        {
            Debug.Log("l");
            
            // Destroy is deferred to the end of the frame, so the next line can still clone the
            // hit object. The copy is created as a child of point.
            Destroy(r.collider.gameObject);
            Instantiate(r.collider.gameObject, point);
        }

    }
}
