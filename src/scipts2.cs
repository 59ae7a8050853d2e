using UnityEngine;

public class scipts2 : MonoBehaviour
{
    private CharacterController _chara;
    // Start is called before the first frame update
    void Start()
    {
        _chara = GetComponent<CharacterController>();
    }

    // Update is called once per frame
    void Update()
    {
        if (Manager._intance.GameState == Manager.GAMESTATE_PLAY)
        {
            float x = Input.GetAxis("Horizontal") * 0.1f;
            float z = Input.GetAxis("Vertical") * 0.1f;
            Vector3 motion = new Vector3(x, 0, z);
            // Caps diagonal speed at 0.1 per frame, the same as a single axis.
            motion = Vector3.ClampMagnitude(motion, 0.1f);
            motion = transform.TransformDirection(motion);
            // A constant downward step, not accumulated, keeps the controller pressed to the
            // ground each frame; it is not frame-rate scaled.
            motion.y = -9.5f;
            _chara.Move(motion);
        }
    }
}
