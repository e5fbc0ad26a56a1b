/*
 * Moves the camera sideways every physics step by the sum of two speeds, and stops one direction
 * while the camera is inside a "left" or "right" trigger zone.
 */
using UnityEngine;

public class CameraScript : MonoBehaviour
{
    [SerializeField]
    private float cameraSpeedRight; 
    [SerializeField]
    private float cameraSpeedLeft;
    public void FixedUpdate()
    {
            // Both calls run every fixed step and Translate is not scaled by time, so each step
            // moves cameraSpeedLeft + cameraSpeedRight units along x.
            Left();
        Right();
    }
    public void Left()
    {
        gameObject.transform.Translate(cameraSpeedLeft, 0, 0);
    }
    public void Right()
    {
            gameObject.transform.Translate(cameraSpeedRight, 0, 0);
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        Debug.Log(1);
        switch (collision.tag)
        {
            case "left":
                cameraSpeedLeft = 0;
                break;
            case "right":
                cameraSpeedRight = 0;
              break;
            
        }
    }
    private void OnTriggerExit2D(Collider2D collision)
    {
        switch (collision.tag)
        {
            case "left":
                // On leaving a zone, the zeroed speed is refilled from the other speed field, not
                // from its inspector value.
                cameraSpeedLeft = cameraSpeedRight;
                break;
            case "right":
                cameraSpeedRight = cameraSpeedLeft;
                break;

        }
    }
}
