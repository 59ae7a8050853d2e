/*
 * Mouse look that works only in the play state, giving yaw, clamped pitch, or both, as chosen by
 * axis.
 */
using UnityEngine;

public class scipts1 : MonoBehaviour
{
    public enum RotationaAxis
    {
        X = 1,
        Y = 2,
        XandY = 3
    }

    /// <summary>
    /// Pitch is kept in this field rather than read back, because localEulerAngles returns 0–360
    /// (for example, -18 reads as 342), which would break the clamp.
    /// </summary>
    private float rotationX = 0;
    public float speed = 9;
    public float min = -45f;
    public float max = 45f;
    public RotationaAxis axis = RotationaAxis.X;

    // Update is called once per frame
    void Update()
    {
        if (Manager._intance.GameState == Manager.GAMESTATE_PLAY)
        {
            if (axis == RotationaAxis.X)
            {
                transform.Rotate(0, Input.GetAxis("Mouse X") * speed, 0);
            }
            else if (axis == RotationaAxis.Y)
            {
                // With speed 9, a Mouse Y of 2 moves the pitch by -18; further upward motion stops
                // at min (-45).
                rotationX -= Input.GetAxis("Mouse Y") * speed;
                rotationX = Mathf.Clamp(rotationX, min, max);
                float rotationY = transform.localEulerAngles.y;
                transform.localEulerAngles = new Vector3(rotationX, rotationY, 0);
            }
            else
            {
                rotationX -= Input.GetAxis("Mouse Y") * speed;
                rotationX = Mathf.Clamp(rotationX, min, max);
                float delta = Input.GetAxis("Mouse X") * speed;
                float rotationY = transform.localEulerAngles.y + delta;
                transform.localEulerAngles = new Vector3(rotationX, rotationY, 0);
            }
        }
    }
}
