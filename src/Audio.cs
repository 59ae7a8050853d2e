using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// All three public handlers flip one shared toggleState, so pressing one button changes which
/// branch the next press of another button takes.
/// </summary>
public class Audio : MonoBehaviour
{
    private int x;
    public Image bg;
    public Sprite[] texture;
    public AudioClip[] audios;
    public AudioSource MenuAudio;
    private bool toggleState = true;
    void Start()
    {
       
    }

    // Update is called once per frame
    void Update()
    {
        x = 1;
    }

    public void Menuaudioplay()
    {
        if (toggleState)
        {
            toggleState = false;
            MenuAudio.Pause();
        }
        else
        {
            toggleState = true;
            MenuAudio.Play();
        }
    }

    public void bgone()
    {
        if (toggleState)
        {
            toggleState = false; 
            // Needs at least two sprites in texture; the first press shows texture[0].
            bg.sprite = texture[0];
            
        }
        else
        {
            toggleState = true;
          
            bg.sprite = texture[1];
        }
    }

    public void audioone()
    {
        if (toggleState)
        {
            toggleState = false;
            MenuAudio.clip = audios[0];
            MenuAudio.Play();
        }
        else
        {
            toggleState = true;
            MenuAudio.clip = audios[1];
            MenuAudio.Play();
        }
    }
}
