using UnityEngine;

/// <summary>
/// Hit removes this object outright; there is no health.
/// </summary>
public class Reci : MonoBehaviour
{
    public void Hit()
    {
        Destroy(gameObject);
    }
    // Start is called before the first frame update
    void Start()
    {
        
    }

    void Update()
    {
    }
}
