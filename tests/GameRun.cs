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
        for (float t = 0; t < 200 && Application.loadedLevelName != "MainUI"; t += 0.5f)
        {
            Do("wait 0.5");
            // A pack is closed once it has been up a moment, as a player taps it.
            if (OpenPack(null) != null) Do("wait 0.5", "tap " + OpenPack(null) + "/Btn_close");
        }
        Assert.Equal("MainUI", Application.loadedLevelName);
    }

    /// <summary>A new save folder holding a copy of a profile that has played the tutorial (played once).</summary>
    public static string PlayedTutorial()
    {
        if (pastTutorial == null)
        {
            GameRun first = new GameRun();
            using (first) first.PlayTutorial();
            pastTutorial = first.DataDir;
        }
        string dir = Path.Combine(Path.GetTempPath(), "gametest-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        foreach (string f in Directory.GetFiles(pastTutorial)) File.Copy(f, Path.Combine(dir, Path.GetFileName(f)));
        return dir;
    }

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
            string played = PlayedTutorial();
            foreach (string f in Directory.GetFiles(played)) File.Copy(f, Path.Combine(DataDir, Path.GetFileName(f)), true);
            Directory.Delete(played, true);
            UnityEngine.Random.InitState(1);
            Host.Start(DataDir);
        }
        ToStartUI();
        Do("tap UI Root/Panel/Btn_StartGame", "wait 1");
        Do("tap " + OpenPack("14") + "/Btn_close", "wait 4");
        Assert.Equal("MainUI", Application.loadedLevelName);
        return this;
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
