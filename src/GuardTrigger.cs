using UnityEngine;

/// <summary>
/// Moves this object to the configured layer index while any trigger overlaps it.
/// </summary>
public class GuardTrigger : MonoBehaviour
{
    [SerializeField]
    private int layer;
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    private void OnTriggerStay2D(Collider2D collision)
    {
        // Uses a layer index, not a mask, so the value must be between 0 and 31.
        gameObject.layer = layer;
    }

}
