using System.Collections.Generic;
using System.Linq;
using Player;
using Server;
using UnityEngine;
using Xunit;

/// <summary>
/// Issues 18, 25 and 34: the older runner's scenes ("main", "Menu2") in the player, its speed ramp, the options'
/// reset, its purchase dialog, the legacy GUI's fade, the save that goes to the game server and the pro time kept
/// over a quit.
/// </summary>
public class OlderStackTests : GameTest
{
    private readonly List<string> exceptions = new List<string>();

    private void Load(string scene)
    {
        Boot();
        Application.logMessageReceived += (message, stack, type) =>
        {
            if (type == LogType.Exception)
            {
                exceptions.Add(message);
            }
        };
        GamePlayer.Command("call SceneManager.LoadScene " + scene);
        Frames(2);
    }

    [Fact]
    public void TheRunnerSpawnsEnemiesAndCoinsFromItsLists()
    {
        Load("main");
        GamePlayer.Command("call Level.Reset");
        GamePlayer.Command("call Level.StartGame");
        Frames(300);

        string[] spawned = Object.FindObjectsOfType<BaseFieldObject>().Select(o => o.name).ToArray();
        Assert.Contains(spawned, n => n.StartsWith("Enemy_list") && n.EndsWith("(Clone)"));
        Assert.Contains(spawned, n => n.StartsWith("Coin_list") && n.EndsWith("(Clone)"));
        Assert.Empty(exceptions);
    }

    [Fact]
    public void TheRunnerSpeedsUpAtItsBallsIntervalAndASlowdownTakesNothingOffTheStep()
    {
        Load("main");
        GamePlayer.Command("call Level.Reset");
        GamePlayer.Command("call Level.StartGame");
        Frames(300);
        // The classic ball steps up every 5 s (Balls.cs:112), after the first second: no step yet.
        Assert.Equal(2f, Level.GameSpeed);

        // The step at 6 s comes while the slowdown lasts; once it is over the speed is one step up.
        Level.SlowSpeed = 1.5f;
        Frames(120);
        Assert.Equal(0f, Level.SlowSpeed);
        Assert.Equal(2.1f, Level.GameSpeed, 3);
        Assert.Empty(exceptions);
    }

    [Fact]
    public void TheOptionsMusicButtonTurnsTheMusicAndItsIconOnAndOff()
    {
        Load("Menu2");
        AudioSource music = GameObject.FindGameObjectWithTag("Music").GetComponent<AudioSource>();
        GameObject icon = Object.FindObjectOfType<OptionsGUI>().music_on.gameObject;

        GamePlayer.Tap(540f, 1500f);
        Assert.True(music.isPlaying && icon.activeSelf);

        GamePlayer.Tap(540f, 1500f);
        Assert.False(music.isPlaying || icon.activeSelf);
        Assert.Empty(exceptions);
    }

    [Fact]
    public void TheOptionsResetTurnsTheSoundTheMusicAndTheHintsBackOn()
    {
        Load("Menu2");
        // A new player's sound and music are off (Settings.cs:35-36); the hints were turned off.
        StorageManager.Data<Settings>().ShowTutorial = false;
        StorageManager.Data<Settings>().isFirstKers = false;
        AudioSource music = GameObject.FindGameObjectWithTag("Music").GetComponent<AudioSource>();
        Assert.False(music.isPlaying || AudioListener.volume > 0f);

        // Reset (the lower half), then Yes, placed at the screen's lower left corner.
        GamePlayer.Tap(540f, 500f);
        GamePlayer.Tap(100f, 100f);

        Assert.Equal(1f, AudioListener.volume);
        Assert.True(music.isPlaying);
        Assert.True(StorageManager.Data<Settings>().ShowTutorial && StorageManager.Data<Settings>().isFirstKers);
        Assert.Empty(exceptions);
    }

    [Fact]
    public void TheOptionsTakeNoTapWhileTheResetPopUpShows()
    {
        Load("Menu2");
        GameObject popUp = Object.FindObjectOfType<OptionsGUI>().PopUp;
        GamePlayer.Tap(540f, 500f);
        Assert.True(popUp.activeSelf);

        // A tap on the music button above the pop-up's buttons.
        GamePlayer.Tap(540f, 1500f);

        Assert.False(StorageManager.Data<Settings>().Music);
        Assert.True(popUp.activeSelf);
        Assert.Empty(exceptions);
    }

    [Fact]
    public void OkAfterBuyCoinResumesTheGame()
    {
        Load("main");
        GamePlayer.Command("call PurchaseManager.Init");
        GamePlayer.Command("call PurchaseManager.BuyCoin");
        Assert.Equal(0f, Time.timeScale);

        GamePlayer.Command("message PurchaseManager OnButtonOK OK");

        Assert.Equal(1f, Time.timeScale);
        Assert.Empty(exceptions);
    }

    [Fact]
    public void TheMenuFadeEndsAtZero()
    {
        Load("Menu2");
        Frames(120);
        Assert.InRange(GUI.Drawn.Single().Color.a, 0.75f, 0.85f);

        Frames(540);
        Assert.Equal(0f, GUI.Drawn.Single().Color.a);
    }

    [Fact]
    public void ASaveOfASyncableObjectReachesTheServer()
    {
        int port = FreePort();
        WebSocketProxySettings.Instance.CurrentEntry.Port = port.ToString();
        GameServer server = new GameServer(port);
        server.Start();
        try
        {
            StorageManager.Data<Settings>().Music = true;
            GamePlayer.Call("StorageManager.SaveAll", new string[0]);

            WaitFor(() => server.Saves.Get("Settings").Data != null);
            (byte version, byte[] data) = server.Saves.Get("Settings");
            Assert.Equal(JsonSerializer.Version, version);
            Assert.True(((Settings)JsonSerializer.Instance.DeserializeObject(typeof(Settings), data)).Music);
        }
        finally
        {
            server.Stop();
        }
    }

    [Fact]
    public void ProTimeIsKeptOverAQuitAndANewStart()
    {
        Load("Menu2");
        GamePlayer.Command("call ProFeatures.StartProTime 3");
        GamePlayer.Command("quit");

        // A new start of the program: its statics are gone, its saved data stays.
        ProFeatures.Availability = System.DateTime.MinValue;
        Load("Menu2");
        Frames(2);

        Assert.StartsWith("Pro time: 2:5", ProFeatures.text.text);
        Assert.Empty(exceptions);
    }
}
