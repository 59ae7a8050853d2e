/*
 * On a left click, casts a ray from the centre of the camera's screen and calls Hit on any Reci it
 * strikes; it also draws a "+" crosshair at that point.
 */
using UnityEngine;

public class Shoot : MonoBehaviour
{
    public Camera _camera;

    // Start is called before the first frame update
    void Start()
    { 
        _camera = GetComponent<Camera>();
    }

    // A left click shoots where the "+" is.
    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            Ray ray = _camera.ScreenPointToRay(new Vector3(_camera.pixelWidth / 2, _camera.pixelHeight / 2, 0));
            RaycastHit hit;
            if (Physics.Raycast(ray, out hit))
            {
                Reci target = hit.transform.GetComponent<Reci>();
                if (target != null)
                {
                    target.Hit();
                }
            }
        }
    }

    private void OnGUI()
    {
        int size = 20;
        // Integer division makes size/4 equal 5 and size/2 equal 10, so on a 1920×1080 screen the
        // label box starts at (955, 530).
        float posX = _camera.pixelWidth / 2 - size / 4;
        float posY = _camera.pixelHeight / 2 - size / 2;
        GUI.Label(new Rect(posX, posY, size, size), "+");
    }
}
