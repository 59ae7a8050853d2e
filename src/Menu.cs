/*
 * Button handlers for the main menu: the open buttons activate the kaishi, look or shezhi panel,
 * the matching close buttons hide that panel and show Menuca again, and the load buttons open
 * build scenes 1 to 3.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Menu : MonoBehaviour
{
     public GameObject kaishi;
    public GameObject look;
    public GameObject shezhi;
    public GameObject Menuca;
    public GameObject video;
    public void Playbutton()
    {
        kaishi.SetActive(true);
    }

    public void Gamelookbutton()
    {
        look.SetActive(true);
    }

    public void Shezhibutton()
    {
        shezhi.SetActive(true);
    }

    /// <summary>
    /// Application.Quit has no effect in the editor, only in a built player.
    /// </summary>
    public void Quitbutton()
    {
        Application.Quit();
    }

    public void menubutton()
    {
        look.SetActive(false);
        Menuca.SetActive(true);
       
    }

    public void guanbikaishi()
    {
        kaishi.SetActive(false);
        Menuca.SetActive(true);
    }

    public void OFFshezhi()
    {
        shezhi.SetActive(false);
        Menuca.SetActive(true);
    }

    public void loadone()
    {
        SceneManager.LoadScene(1);
    }

    public void loadtwo()
    {
        SceneManager.LoadScene(2);
    }


    public void loadthree()
    {
        SceneManager.LoadScene(3);
    }

}
