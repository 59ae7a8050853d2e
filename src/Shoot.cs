using UnityEngine;

public class Shoot : MonoBehaviour
{
    public Camera _camera;

    // Start is called before the first frame update
    void Start()
    { 
        _camera = GetComponent<Camera>();
    }

    private void OnGUI()
    {
        int size = 20;
        // Roughly centres a 20-pixel "+" label; a quarter is used horizontally because the glyph
        // sits left in its box.
        float posX = _camera.pixelWidth / 2 - size / 4;
        float posY = _camera.pixelHeight / 2 - size / 2;
        GUI.Label(new Rect(posX, posY, size, size), "+");
    }
}
