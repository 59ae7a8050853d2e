// The host's part, the engine's and editor's in Unity: scenes built in code, fields set as the inspector does.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public static class Game
{
    /// <summary>
    /// For hold, the axis is every word between "hold" and the last two, so it may contain spaces,
    /// as "Mouse X" does.
    /// </summary>
    const string Usage = "commands: click | key Escape|Home | hold AXIS VALUE FRAMES | press NAME | wait SECONDS";
    /// <summary>
    /// Panels of the current scene, in creation order. Status lists the active ones in this order,
    /// and each scene builder clears the list first.
    /// </summary>
    static List<GameObject> panels = new();

    static void Main()
    {
        Setup();
        System.Console.WriteLine(Status());
        for (string line; !Application.hasQuit && (line = System.Console.ReadLine()) != null;)
        {
            System.Console.WriteLine(Do(line));
        }
    }

    // The build list: scene 0 is the intro and menu, 1 to 3 the levels.
    public static void Setup()
    {
        // The list index is the build index, and one builder serves levels 1 to 3. LoadScene only
        // records the load. Flush then carries it out: it destroys every object, including those
        // an earlier Setup left, and runs MenuScene.
        Host.scenes = new() { MenuScene, LevelScene, LevelScene, LevelScene };
        Application.hasQuit = false;
        Random.InitState(1);
        SceneManager.LoadScene(0);
        Host.Flush();
    }

    static GameObject Panel(string name, bool shown = false)
    {
        var panel = new GameObject(name);
        // An inactive object is left out of Host.Live, so its components get no Awake, Update or
        // OnGUI until it is shown.
        panel.SetActive(shown);
        panels.Add(panel);
        return panel;
    }

    static void MenuScene()
    {
        panels.Clear();
        var video = Panel("video", true);
        var intro = video.AddComponent<Test>();
        // Panel("menuaudio") runs inside the tuple below, so the panels end up ordered video,
        // Menuca, menuaudio, kaishi, look, shezhi, which is the order the tests read in the shown
        // line.
        var menu = Panel("Menuca").AddComponent<Menu>();
        (intro.Menuca, intro.video, intro.menuaudio, intro.image) = (menu.gameObject, video, Panel("menuaudio"), video.AddComponent<RawImage>());
        intro.movieTexture = new MovieTexture { name = "intro" };
        (menu.kaishi, menu.look, menu.shezhi, menu.Menuca, menu.video) = (Panel("kaishi"), Panel("look"), Panel("shezhi"), menu.gameObject, video);
        var audio = menu.shezhi.AddComponent<Audio>();
        audio.MenuAudio = intro.menuaudio.AddComponent<AudioSource>();
        audio.MenuAudio.clip = Clip("menu");
        audio.bg = menu.gameObject.AddComponent<Image>();
        audio.bg.sprite = new Sprite { name = "background" };
        audio.texture = new[] { new Sprite { name = "texture0" }, new Sprite { name = "texture1" } };
        audio.audios = new[] { Clip("audio0"), Clip("audio1") };
    }

    static AudioClip Clip(string name) => new AudioClip { name = name };

    static GameObject Thing(string tag, float x, float y, float z, float radius = 0.5f)
    {
        var thing = new GameObject(tag) { tag = tag };
        thing.transform.position = new Vector3(x, y, z);
        thing.AddComponent<Collider>().radius = radius;
        return thing;
    }

    // The player starts facing the target and the goal; spawners stand in a corridor walled by des.
    static void LevelScene()
    {
        panels.Clear();
        int index = SceneManager.GetActiveScene().buildIndex;
        var enemies = new GameObject("enemies");
        var player = new GameObject("player") { tag = "Player" };
        player.AddComponent<CharacterController>();
        player.AddComponent<scipts2>();
        player.AddComponent<scipts1>().axis = scipts1.RotationaAxis.X;
        var round = player.AddComponent<Trigger>();
        (round.effectsAudio, round.MenuAudio, round.enemy) = (player.AddComponent<AudioSource>(), player.AddComponent<AudioSource>(), enemies);
        round.MenuAudio.clip = Clip("level" + index);
        round.effectClips = new[] { Clip("hurt"), Clip("lose"), Clip("win") };
        var view = new GameObject("camera");
        // The parent is set first so the setter stores (0, 1, 0) as an offset from the player.
        // Assigning the parent afterwards would leave the stored coordinates unchanged.
        view.transform.parent = player.transform;
        view.transform.position = new Vector3(0, 1, 0);
        view.AddComponent<Camera>();
        view.AddComponent<scipts1>().axis = scipts1.RotationaAxis.Y;
        view.AddComponent<Shoot>();
        var manager = new GameObject("manager").AddComponent<Manager>();
        (manager.ru, manager.overcavan, manager.scene) = (Panel("ru"), Panel("overcavan"), index < 3 ? index + 1 : 0);
        var fade = new GameObject("fade");
        fade.AddComponent<GUITexture>().color = Color.black;
        fade.AddComponent<FadeInOut>();
        // Under an inactive holder the prefab stays out of play, as an asset does.
        var prefabs = new GameObject("prefabs");
        prefabs.SetActive(false);
        // The wanderer is active itself but sits under an inactive holder, so it is not live.
        // Copies from Instantiate get no parent, so they are live.
        var wanderer = Thing("enemy", 0, 0, 0);
        wanderer.transform.parent = prefabs.transform;
        wanderer.AddComponent<ForwardWanderer>();
        foreach (float z in new[] { 8f, 16f })
        {
            var spawner = new GameObject("spawner").AddComponent<SceneController>();
            spawner.transform.position = new Vector3(0, 0, z);
            spawner.enemyk = enemies;
            // The field is not public, so reflection sets it, the way the inspector sets a
            // serialized private field.
            typeof(SceneController).GetField("enemy", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(spawner, wanderer);
        }
        // Seventeen posts a side, from z = -4 to 28, wall the corridor at x = -4 and x = 4. The
        // two radius-4 things below close its ends.
        for (int z = -4; z <= 28; z += 2)
        {
            Thing("des", -4, 0, z).AddComponent<DestroyMarker>();
            Thing("des", 4, 0, z).AddComponent<DestroyMarker>();
        }
        Thing("des", 0, 0, -8, 4).AddComponent<DestroyMarker>();
        Thing("des", 0, 0, 32, 4).AddComponent<DestroyMarker>();
        // The player's and the goal's radii add to 1, so they touch once the player passes z = 23.
        Thing("end", 0, 0, 24);
        Thing("Untagged", 0, 1, 5).AddComponent<Reci>();
    }

    // Runs a typed command and tells what a player sees.
    public static string Do(string line)
    {
        // An empty line leaves no word, so w[0] throws and the command falls through to Usage.
        string[] w = line.Split(' ', System.StringSplitOptions.RemoveEmptyEntries);
        int frames = 1;
        System.Action press = null;
        try
        {
            switch (w[0])
            {
                case "click": Input.click = true; break;
                case "key": Input.keys.Add(System.Enum.Parse<KeyCode>(w[1])); break;
                // Read from the end: the frame count, then the value, then the axis name. For
                // example, "hold Mouse X 10 1" sets "Mouse X" to 10 for one frame.
                case "hold": frames = int.Parse(w[^1]); Input.axes[string.Join(" ", w[1..^2])] = float.Parse(w[^2]); break;
                // At 1/60 s a frame, "wait 0.05" gives 3 frames and "wait 0.02" rounds 1.2 down to
                // 1.
                case "wait": frames = (int)System.Math.Round(float.Parse(w[1]) / Time.deltaTime); break;
                // Only live objects are searched, so a button on a hidden panel can't be pressed.
                // The method must be public, take no parameters and be declared by the object's
                // own class. No match makes First throw, which gives Usage.
                case "press":
                    // A UI button calls the public handler that it is wired to.
                    var b = Object.FindObjectsOfType<MonoBehaviour>().First(b => b.GetType().GetMethod(w[1], [])?.DeclaringType == b.GetType());
                    // The handler is invoked after the try, so an exception from it is not turned
                    // into Usage.
                    press = () => b.GetType().GetMethod(w[1]).Invoke(b, null);
                    break;
                default: return Usage;
            }
        }
        catch (System.Exception)
        {
            return Usage;
        }
        press?.Invoke();
        Host.Flush();
        for (int i = 0; i < frames && !Application.hasQuit; i++)
        {
            Host.Frame();
        }
        // Held axes last only for this command. Keys and clicks are cleared by each frame.
        Input.axes.Clear();
        return Status();
    }

    static string Angle(float degrees) => (degrees > 180 ? degrees - 360 : degrees).ToString("0.#");

    public static string Status()
    {
        var s = new List<string> { "scene " + SceneManager.GetActiveScene().buildIndex };
        s.AddRange(Object.FindObjectsOfType<Manager>().Select(m => "state " + new[] { "menu", "play", "lost", "won" }[m.GameState]));
        s.Add("labels: " + string.Join(" | ", GUI.labels.Select(l => l.text)));
        s.Add("shown: " + string.Join(", ", panels.Where(p => p.activeInHierarchy).Select(p => p.name)));
        foreach (var c in Object.FindObjectsOfType<Camera>())
        {
            // The camera's parent is taken as the player. Pitch comes from the camera's own x
            // angle.
            Transform t = c.transform.parent;
            s.Add($"player at ({t.position.x:0.0}, {t.position.y:0.0}, {t.position.z:0.0}) facing {Angle(t.localEulerAngles.y)} pitch {Angle(c.transform.localEulerAngles.x)}");
        }
        s.Add($"wanderers {Object.FindObjectsOfType<ForwardWanderer>().Length}, targets {Object.FindObjectsOfType<Reci>().Length}");
        s.AddRange(Object.FindObjectsOfType<AudioSource>().Select(a => $"audio {a.clip?.name ?? "-"} {(a.isPlaying ? "playing" : "silent")}"));
        s.AddRange(Object.FindObjectsOfType<RawImage>().Select(i => i.texture is MovieTexture m ? $"video {m.name}{(m.loop ? " looping" : "")}{(m.isPlaying ? " playing" : "")}" : "video -"));
        s.AddRange(Object.FindObjectsOfType<Image>().Select(i => "background " + i.sprite.name));
        s.AddRange(Object.FindObjectsOfType<GUITexture>().Select(t => $"overlay {(t.enabled ? "on" : "off")} alpha {t.color.a:0.00}"));
        return string.Join("\n", s);
    }
}
