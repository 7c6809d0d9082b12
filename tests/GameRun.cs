// Runs the game through the host, as `dotnet run --project host` does, and keeps what it printed.
using System;
using System.IO;
using Host;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public sealed class GameRun : IDisposable
{
    public readonly string DataDir;
    public readonly GameHost Host = new GameHost();
    readonly StringWriter output = new StringWriter();
    readonly TextWriter console = Console.Out;

    /// <summary>Starts the game on a new save folder, or on the given one.</summary>
    public GameRun(string dataDir = null)
    {
        DataDir = dataDir ?? Path.Combine(Path.GetTempPath(), "gametest-" + Guid.NewGuid().ToString("N"));
        Console.SetOut(output);
        // The game's rolls are seeded, so a run plays the same each time.
        UnityEngine.Random.InitState(1);
        Host.Start(DataDir);
    }

    /// <summary>Carries out typed commands, one a line, and returns what they printed.</summary>
    public string Do(params string[] commands)
    {
        int start = output.GetStringBuilder().Length;
        foreach (string c in commands) Host.Execute(c);
        return output.ToString().Substring(start);
    }

    public string Output { get { return output.ToString(); } }

    public object Get(string member) { return GameHost.GetMember(member); }

    /// <summary>The first component of that type, active ones first.</summary>
    public T Find<T>() where T : Component { return (T)GameHost.Find(typeof(T), false); }

    /// <summary>Runs the start and the loading screen until StartUI is up.</summary>
    public GameRun ToStartUI()
    {
        Do("wait 4");
        Assert.Equal("StartUI", Application.loadedLevelName);
        return this;
    }

    /// <summary>A save folder whose player has played the tutorial, made once by playing it.</summary>
    static string pastTutorial;

    /// <summary>
    /// From StartUI: StartGame, gift pack 14 closed, then the tutorial race played through (each pack it
    /// offers closed, the prompts left to act by themselves) until MainUI is up.
    /// </summary>
    public void PlayTutorial()
    {
        ToStartUI();
        Do("tap UI Root/Panel/Btn_StartGame", "wait 1");
        Do("tap " + OpenPack("14") + "/Btn_close");
        Play(200, () => Application.loadedLevelName == "MainUI");
        Assert.Equal("MainUI", Application.loadedLevelName);
    }

    /// <summary>Copies the files of the save folder from into the folder to (a new one when null); returns to.</summary>
    public static string Copy(string from, string to = null)
    {
        to = to ?? Path.Combine(Path.GetTempPath(), "gametest-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(to);
        foreach (string f in Directory.GetFiles(from)) File.Copy(f, Path.Combine(to, Path.GetFileName(f)), true);
        return to;
    }

    /// <summary>The save folder of a profile that has played the tutorial, played once.</summary>
    static string Tutorial()
    {
        if (pastTutorial == null)
        {
            GameRun first = new GameRun();
            using (first) first.PlayTutorial();
            pastTutorial = first.DataDir;
        }
        return pastTutorial;
    }

    /// <summary>A new save folder holding a copy of a profile that has played the tutorial.</summary>
    public static string PlayedTutorial() { return Copy(Tutorial()); }

    /// <summary>
    /// To MainUI: StartGame, gift pack 14 closed by hand, then the loading screen. A run whose profile has
    /// not played the tutorial first starts the game again on one that has (PlayedTutorial); a run on an
    /// earlier run's folder past the tutorial keeps its profile.
    /// </summary>
    public GameRun ToMainUI()
    {
        string save = Path.Combine(DataDir, "aotaomanfeichedazhan.jd");
        if (!File.Exists(save) || !File.ReadAllText(save).Contains("<IsGreenHandTishi>true</IsGreenHandTishi>"))
        {
            Copy(Tutorial(), DataDir);
            UnityEngine.Random.InitState(1);
            Host.Start(DataDir);
        }
        ToStartUI();
        Do("tap UI Root/Panel/Btn_StartGame", "wait 1");
        Do("tap " + OpenPack("14") + "/Btn_close", "wait 4");
        Assert.Equal("MainUI", Application.loadedLevelName);
        return this;
    }

    /// <summary>The game started again on the save in dir (past the tutorial), the server set first when set is given, up to MainUI.</summary>
    public static GameRun Again(string dir, Action<GameServer.Server> set = null)
    {
        GameRun run = new GameRun(dir);
        if (set != null) set(GameHost.Server);
        return run.ToMainUI();
    }

    /// <summary>From MainUI: the menu's start, the mode's card (and a story stage's slot) and start; the pack offered closed, then the loading.</summary>
    public void StartStage(string mode, int stage = 0)
    {
        Do("tap UI Root/Panel_Menu/TaoZhuan/Btn_StartGame", "wait 1", "tap UI Root/ModelSelect/" + mode, "wait 1");
        if (stage > 0) Do("tap UI Root/Panel_ModelSelect/StoryGuanka/page1/guanka" + stage);
        Do("tap UI Root/Panel_ModelSelect/Btn_StartGame", "wait 1");
        string pack = OpenPack(null);
        if (pack != null) Do("tap " + pack + "/Btn_close");
        Do("wait 4");
        Assert.NotNull(GameHost.AtPath("UI Root_Tracks"));
    }

    /// <summary>The fight scenes' main panel, with the lane buttons.</summary>
    public const string FightMain = "UI Root_Tracks/Panel_main/";

    /// <summary>A tap on a lane button, held for three frames.</summary>
    static string[] Steer(string button)
    {
        return new[] { "press " + FightMain + button + " on", "wait 0.05", "press " + FightMain + button + " off", "wait 0.2" };
    }

    /// <summary>
    /// Plays on for up to the given seconds until done() holds, as a player watching the road: each pack
    /// that opens (a gift box, the rewards) is closed once it has shown, and the car is steered to the
    /// lane target() names (its x; null: left alone).
    /// </summary>
    public void Drive(float seconds, Func<bool> done, Func<float?> target)
    {
        for (float t = 0; t < seconds && !done(); t += 0.25f)
        {
            string pack = OpenPack(null);
            CarControl car = pack == null ? Find<CarControl>() : null;
            float dx = car == null ? 0 : (target() ?? car.transform.position.x) - car.transform.position.x;
            Do(pack != null ? new[] { "wait 0.5", "tap " + pack + "/Btn_close", "wait 0.25" }
                : dx < -1 ? Steer("Btn_Left") : dx > 1 ? Steer("Btn_Right") : new[] { "wait 0.25" });
        }
    }

    /// <summary>Plays on, the car left to itself.</summary>
    public void Play(float seconds, Func<bool> done) { Drive(seconds, done, () => null); }

    /// <summary>Drives into the lane of the boss, else of the first monster, where the car locks on and shoots.</summary>
    public void Chase(float seconds, Func<bool> done)
    {
        Drive(seconds, done, () =>
        {
            TrackMange tm = Find<TrackMange>();
            GameObject m = tm.curboss != null && tm.curboss.activeInHierarchy ? tm.curboss : tm.enemys.Find(e => e != null);
            return m != null ? m.transform.position.x : (float?)null;
        });
    }

    /// <summary>
    /// The path of gift pack N as it is open now: libaoN, or libaoN_1 while sdk_istime is "true"; any open
    /// pack when N is null; null when none is open.
    /// </summary>
    public static string OpenPack(string n)
    {
        foreach (GameObject go in Engine.LiveObjects())
            if (go.activeInHierarchy && go.transform.parent != null && go.transform.parent.name == "LiBaoPanel"
                && System.Text.RegularExpressions.Regex.IsMatch(go.name, "^libao" + (n ?? "[0-9]+") + "(_1)?$"))
                return GameHost.PathOf(go.transform);
        return null;
    }

    public void Dispose()
    {
        Console.SetOut(console);
        Assert.Empty(Engine.Exceptions);
    }

    public void DeleteData()
    {
        if (Directory.Exists(DataDir)) Directory.Delete(DataDir, true);
    }
}
