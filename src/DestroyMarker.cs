using UnityEngine;

/// <summary>
/// Carries no behaviour; it is only attached to objects.
/// </summary>
public class DestroyMarker : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
