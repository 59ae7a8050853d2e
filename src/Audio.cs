/*
 * Drives menu toggles: pausing or resuming the menu music, swapping a background sprite, and
 * switching the music between two clips, all on the same AudioSource.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Each public handler flips its own state; a clip that audioone plays also unpauses the music.
/// </summary>
public class Audio : MonoBehaviour
{
    private int x;
    public Image bg;
    public Sprite[] texture;
    public AudioClip[] audios;
    public AudioSource MenuAudio;
    /// <summary>
    /// Starts true on the assumption that MenuAudio is already playing, so the first Menuaudioplay
    /// call pauses it.
    /// </summary>
    private bool musicState = true;
    private bool bgState = true;
    private bool audioState = true;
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
        if (musicState)
        {
            musicState = false;
            MenuAudio.Pause();
        }
        else
        {
            musicState = true;
            MenuAudio.Play();
        }
    }

    public void bgone()
    {
        if (bgState)
        {
            bgState = false; 
            // The first call lands here because bgState starts true; texture must hold at least
            // two sprites.
            bg.sprite = texture[0];
            
        }
        else
        {
            bgState = true;
          
            bg.sprite = texture[1];
        }
    }

    public void audioone()
    {
        // Marking the music as playing means the next Menuaudioplay call pauses it.
        musicState = true;
        if (audioState)
        {
            audioState = false;
            MenuAudio.clip = audios[0];
            MenuAudio.Play();
        }
        else
        {
            audioState = true;
            MenuAudio.clip = audios[1];
            MenuAudio.Play();
        }
    }
}
