/*
 * Holds the shared game state that other scripts read through the static _intance. It moves the
 * state from menu to play on the first frame, and shows ru on the end state or overcavan on the
 * pause state.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Manager : MonoBehaviour
{
    public static int GAMESTATE_MENU = 0;
    public static int GAMESTATE_PLAY = 1;
    public static int GAMESTATE_PAUSE = 2;
    public static int GAMESTATE_END = 3;
    GameObject Player;
    public GameObject ru;
    public GameObject overcavan;
    public static Manager _intance;
    public int GameState = GAMESTATE_MENU;
    public int scene = 2;
    private void Awake()
    {
        // Set in Awake so that the instance exists before other scripts' Start and Update methods
        // read it.
        _intance=this;
        Player = GameObject.FindGameObjectWithTag("Player");
    }

    // Update is called once per frame
    void Update()
    {
        if (GameState == GAMESTATE_MENU)
        {
            GameState = GAMESTATE_PLAY;
        }
        if(GameState == GAMESTATE_END)
        {
            ru.SetActive(true);
        }
        if(GameState == GAMESTATE_PAUSE)
        {
            overcavan.SetActive(true);
        }
    }

    public void nextbutton()
    {
        SceneManager.LoadScene(scene);
    }
}
