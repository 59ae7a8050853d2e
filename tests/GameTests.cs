/*
 * Drives the game through Game.Setup and Game.Do as a player would, and checks the status text
 * that Do returns. Start rebuilds scene 0 every time, and Setup's scene load destroys whatever an
 * earlier test left. Game, Host, Input and the label list are static and shared between tests, so
 * the assembly attribute turns off parallel runs. Some steps set engine state directly, such as a
 * wanderer's position, Trigger.score or an axis, to reach a case quickly.
 */
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
    static void Start(params string[] commands)
    {
        Game.Setup();
        System.Array.ForEach(commands, c => Game.Do(c));
    }

    static void InLevel() => Start("click", "press Playbutton", "press loadone");

    /// <summary>
    /// Each expected piece must appear somewhere in the status. A trailing \n pins the end of a
    /// line, so "shown: video\n" also means no other panel is shown.
    /// </summary>
    static string See(string command, params string[] seen)
    {
        string status = Game.Do(command);
        Assert.All(seen, s => Assert.Contains(s, status));
        return status;
    }

    static Transform Player => GameObject.FindGameObjectWithTag("Player").transform;
    static Transform Wanderer(int i) => Object.FindObjectsOfType<ForwardWanderer>()[i].transform;

    [Fact]
    public void IntroLoopsTheMovieUntilAClickShowsTheMenuAndItsMusic()
    {
        Start();
        See("wait 1", "shown: video\n", "video intro looping playing");
        See("click", "shown: Menuca, menuaudio\n", "audio menu playing");
    }

    [Theory]
    [InlineData("Playbutton", "guanbikaishi", "kaishi")]
    [InlineData("Gamelookbutton", "menubutton", "look")]
    [InlineData("Shezhibutton", "OFFshezhi", "shezhi")]
    public void MenuButtonsShowTheirPanelAndCloseButtonsHideIt(string open, string close, string panel)
    {
        Start("click");
        See("press " + open, "shown: Menuca, menuaudio, " + panel + "\n");
        See("press " + close, "shown: Menuca, menuaudio\n");
    }

    [Theory]
    [InlineData("press guanbikaishi", "press Quitbutton")]
    [InlineData("press loadone", "key Escape")]
    public void QuitButtonAndEscapeOrHomeInALevelQuit(string before, string quit)
    {
        Start("click", "press Playbutton", before);
        Assert.False(Application.hasQuit);
        Game.Do(quit);
        Assert.True(Application.hasQuit);
    }

    [Theory]
    [InlineData("loadone", 1)]
    [InlineData("loadtwo", 2)]
    [InlineData("loadthree", 3)]
    public void LevelChoiceLoadsItsSceneThatStartsPlayAndFadesIn(string button, int scene)
    {
        Start("click", "press Playbutton");
        See("press " + button, $"scene {scene}\nstate play", "overlay on alpha 0.98");
        See("wait 3", "overlay off alpha 0.00");
    }

    [Fact]
    public void SettingsButtonsEachAlternateTheirOwnState()
    {
        Start("click", "press Shezhibutton");
        See("press Menuaudioplay", "audio menu silent");
        See("press bgone", "background texture0");
        See("press audioone", "audio audio0 playing");
        See("press Menuaudioplay", "audio audio0 silent", "background texture0");
        See("press Menuaudioplay", "audio audio0 playing");
        See("press bgone", "background texture1");
        See("press audioone", "audio audio1 playing");
    }

    [Fact]
    public void WalkingMovesAlongTheFacingAtMostATenthAFrameOnTheFloor()
    {
        InLevel();
        See("hold Vertical 1 10", "player at (0.0, 0.0, 1.0)");
        Game.Do("hold Mouse X 10 1");
        // Set directly so that Vertical is held alongside Horizontal during the next command.
        Input.axes["Vertical"] = 1;
        // With the facing at 90, forward is +x and right is -z. The combined move is held to a
        // tenth a frame, about 0.07 per axis, so ten frames take x to 0.7 and z from 1.0 to 0.3.
        See("hold Horizontal 1 10", "player at (0.7, 0.0, 0.3) facing 90");
    }

    [Fact]
    public void MouseXTurnsThePlayerAndMouseYPitchesTheCameraWithin45()
    {
        InLevel();
        See("hold Mouse X 1 10", "facing 90 pitch 0");
        // Pitch stops at 45 either way, however long the axis is held.
        See("hold Mouse Y 1 10", "pitch -45");
        See("hold Mouse Y -2 10", "pitch 45");
    }

    [Fact]
    public void SpawnersKeepAWandererThatWalksTurnsBeforeObstaclesAndGoesAtDes()
    {
        InLevel();
        var wanderer = Wanderer(0);
        Assert.Equal(Player.GetComponent<Trigger>().enemy.transform, wanderer.parent);
        wanderer.position = new Vector3(0, 0, 100);
        wanderer.localEulerAngles = new Vector3(0, 0, 0);
        Game.Do("wait 1");
        // In open space the wanderer covers 5 units in one second.
        Assert.Equal(105, wanderer.position.z, 3);
        wanderer.position = new Vector3(0, 0, -2);
        wanderer.localEulerAngles = new Vector3(0, 180, 0);
        // At z = -2 and facing the end cap at z = -8, the wanderer has already turned after a
        // single frame.
        Game.Do("wait 0.02");
        Assert.NotEqual(180, wanderer.localEulerAngles.y, 3);
        wanderer.position = new Vector3(0, 0, -6);
        // At z = -6 it overlaps the radius-4 cap at z = -8 and is destroyed. Two wanderers still
        // remain, so a new one has spawned.
        See("wait 0.05", "wanderers 2");
        Assert.True(wanderer.gameObject == null);
    }

    [Fact]
    public void EachTouchCostsALifeAndTheLastLosesTheRound()
    {
        InLevel();
        Wanderer(0).position = Player.position;
        // Three frames of contact take the life label from 10 to 9.
        See("wait 0.05", "生命值：9", "audio hurt playing");
        // This leaves one life, so the next touch ends the round.
        Player.GetComponent<Trigger>().score = 1;
        Wanderer(1).position = Player.position;
        See("wait 0.05", "state lost", "生命值：0", "shown: overcavan", "wanderers 0", "audio lose playing", "audio level1 silent");
    }

    [Fact]
    public void TheGoalWinsTheRoundAndThenTimeWalkingLookingAndEnemiesStop()
    {
        InLevel();
        string won = See("hold Vertical 1 240", "state won", "shown: ru\n", "audio win playing", "audio level1 silent");
        // Once the round is won, the status stops changing: no timer, turning or enemy contact
        // alters it.
        Assert.Equal(won, Game.Do("wait 70"));
        Assert.Equal(won, Game.Do("hold Mouse X 1 10"));
        Assert.Equal(won, Game.Do("hold Mouse Y 1 10"));
        Wanderer(0).position = Player.position;
        Assert.Equal(won, Game.Do("hold Vertical 1 10"));
    }

    [Fact]
    public void TheTimeCountsDownFrom60AndAt0TheRoundIsLostAndFadesToBlack()
    {
        InLevel();
        See("wait 1", "时间：60");
        See("wait 10", "时间：50");
        // Sixty-one seconds have passed in all, so the timer has run out and the fade to black has
        // begun.
        See("wait 50", "state lost", "生命值：0", "shown: overcavan", "audio lose playing", "overlay on alpha 0.03");
        See("wait 2", "overlay on alpha 0.95");
        Game.Do("press resufe");
        See("wait 1", "生命值：10 | 时间：60", "state play");
    }

    [Theory]
    [InlineData("loadone", "nextbutton", "scene 2")]
    [InlineData("loadtwo", "returnmenu", "scene 0")]
    public void AfterTheRoundThePanelButtonsLoadTheirScene(string level, string button, string scene)
    {
        Start("click", "press Playbutton", "press " + level, "wait 61");
        Assert.StartsWith(scene, Game.Do("press " + button));
    }

    [Fact]
    public void TheCrosshairIsAtTheCentreAndAClickHitsTheTargetThereOnly()
    {
        InLevel();
        // The crosshair is the label "+" drawn by the last frame's OnGUI.
        var cross = GUI.labels.Find(l => l.text == "+").position;
        Assert.InRange(Screen.width / 2 - cross.x, 0, cross.width);
        Assert.InRange(Screen.height / 2 - cross.y, 0, cross.height);
        // The first hold turns the view away from the target, so the click misses. The second hold
        // turns it back, and the wanderer placed 3 ahead at camera height blocks the shot until it
        // is moved off.
        See("hold Mouse X 5 20", "targets 1");
        See("click", "targets 1");
        Game.Do("hold Mouse X 5 20");
        Wanderer(0).position = new Vector3(0, 1, 3);
        See("click", "targets 1");
        Wanderer(0).position = new Vector3(0, 0, 50);
        See("click", "targets 0");
    }
}
