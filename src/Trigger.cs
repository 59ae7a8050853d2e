/*
 * Runs the player's round. Enemy trigger contacts cost score, and an "end" trigger sets Manager's
 * end state. A one-second countdown coroutine, or running out of score, sets the pause state. It
 * also draws the score and time, quits on Escape or Home, and offers reload and return-to-menu
 * buttons.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Trigger : MonoBehaviour
{
    public AudioSource effectsAudio;
    public AudioClip[] effectClips;
    public AudioSource MenuAudio;
    public GameObject enemy;
    public int score = 10;
    public float time = 60;
    float showtime;
   

    private void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape) || Input.GetKeyDown(KeyCode.Home))
        {
            Application.Quit();
        }
    }

    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(Timer(time));
        
    }


    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "end")
        {
            // effectClips must hold at least three clips: index 0 plays on an enemy hit, index 1
            // when score or time runs out, and index 2 on reaching the end.
            effectsAudio.clip = effectClips[2];
            effectsAudio.Play();
            MenuAudio.Stop();
            Manager._intance.GameState = Manager.GAMESTATE_END;
        }
        // Contacts after the end state are ignored, so the score stays frozen.
        if (other.tag == "enemy" && Manager._intance.GameState != Manager.GAMESTATE_END)
        {
            effectsAudio.clip = effectClips[0];
            effectsAudio.Play();
            score--;
            if (score <= 0)
            {
                enemy.SetActive(false);
                effectsAudio.clip = effectClips[1];
                effectsAudio.Play();
                MenuAudio.Stop();
                // Pins the score at zero for display.
                score = 0;
                Manager._intance.GameState = Manager.GAMESTATE_PAUSE;
            }
        }
    }

    /// <summary>
    /// Shows 60 after the first second and counts down to 0, firing the loss at 0, then stops once
    /// time drops below zero or the round has ended.
    /// </summary>
    public IEnumerator Timer(float time)
    {
        
        while (time >= 0)
        {
            yield return new WaitForSeconds(1);
            // The countdown stops once the round has ended.
            if (Manager._intance.GameState == Manager.GAMESTATE_END || Manager._intance.GameState == Manager.GAMESTATE_PAUSE)
            {
                yield break;
            }
           
            // With time = 60, the first pass after one second shows 60. When time reaches 0, the
            // loss fires and time becomes -1, which ends the loop.
            showtime = time;
            if (time <= 0)
            {
                enemy.SetActive(false);
                effectsAudio.clip = effectClips[1];
                effectsAudio.Play();
                MenuAudio.Stop();
                score = 0;

                Manager._intance.GameState = Manager.GAMESTATE_PAUSE;
            }

            time--;
        }
    }

    void OnGUI()
    {
        GUIStyle style = new GUIStyle();
        GUIStyle styleScore = new GUIStyle();
        styleScore.fontSize = 40;
        styleScore.normal.textColor = new Color(1f, 1f, 1f);
        style.fontSize = 20;
        style.normal.textColor = new Color(1f, 1f, 1f);
        GUILayout.Label("生命值：" + score, styleScore);
        GUILayout.Label("时间：" + showtime, style);
    }



    public void resufe()
    {
        // Reloads the current scene by its build index, which restarts the round.
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
    }

    public void returnmenu()
    {
        SceneManager.LoadScene(0);
    }
}
