/*
 * Fades a full-screen texture to clear when the scene starts and then hides it; while Manager is
 * in the pause state, it shows the texture again and fades it toward black.
 */
using UnityEngine;

public class FadeInOut : MonoBehaviour
{
    private GUITexture tex;
    public float fadeSpeed = 1.5f;
    private bool sceneStarting = true;
    void Start()
    {
        tex = GetComponent<GUITexture>();
        tex.pixelInset = new Rect(0, 0, Screen.width, Screen.height);
    }

    // Update is called once per frame
    void Update()
    {
        if (sceneStarting)
        {
            StartScene();
        }

        if (Manager._intance.GameState == Manager.GAMESTATE_PAUSE)
        {
            tex.enabled = true;
            FadeToBlack();
        }
    }



    void FadeToClear()
    {
        // Each frame closes about fadeSpeed*deltaTime of the remaining gap (about 2.5% at 60 fps),
        // so the colour approaches the target but never exactly reaches it.
        tex.color = Color.Lerp(tex.color, Color.clear, fadeSpeed * Time.deltaTime);
    }

    void FadeToBlack()
    {
        tex.color = Color.Lerp(tex.color, Color.black, fadeSpeed * Time.deltaTime);
    }

    void StartScene()
    {
        FadeToClear();
        // This cutoff ends that endless approach by snapping to fully clear.
        if (tex.color.a <= 0.05f)
        {
            tex.color = Color.clear;
            tex.enabled = false;
            sceneStarting = false;
        }

    }


}
