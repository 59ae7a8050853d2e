/*
 * Moves the object forward at speed units per second, turns it by a random amount when a sphere
 * cast finds something under 5 units ahead, and destroys it when it touches a "des" trigger.
 */
using UnityEngine;

public class ForwardWanderer : MonoBehaviour
{
    public float speed = 5;
    // Update is called once per frame
    void Update()
    {
        transform.Translate(0, 0, speed * Time.deltaTime);
        Ray ray = new Ray(transform.position, transform.forward);
        RaycastHit hit;
        if (Physics.SphereCast(ray, 0.75f, out hit))
        {
            if (hit.distance < 5)
            {
                int rot = Random.Range(-110, 110);
                transform.Rotate(0, rot, 0);
            }
        }
    }

    public void OnTriggerEnter(Collider other)
    {
        if(other.tag == "des")
        {
            Destroy(gameObject);
        }
    }
}
