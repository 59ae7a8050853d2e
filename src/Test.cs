/*
 * Plays a looping movie in a RawImage until the first left click, which hides the video and shows
 * Menuca and the menu audio object.
 */
using UnityEngine;
using UnityEngine.UI;

public class Test : MonoBehaviour
{
    public GameObject Menuca;
    public GameObject video;
    public MovieTexture movieTexture;
    public RawImage image;
    public GameObject menuaudio;

    void Start()
    {
        image.texture = movieTexture;
        movieTexture.loop = true;
    }

    // Update is called once per frame
    void Update()
    {
        movieTexture.Play();
        if(Input.GetMouseButtonDown(0))
        {
            Menuca.SetActive(true);
            video.SetActive(false);
            menuaudio.SetActive(true);
        }
    }
}
