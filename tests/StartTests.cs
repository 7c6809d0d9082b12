// Launch, the profile, the start screen.
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class StartTests
{
    [Fact]
    public void LaunchLoadsStartUIWithPersistentObjectsTablesAndSdkCalls()
    {
        using (GameRun run = new GameRun())
        {
            run.ToStartUI();
            Player p = Player.GetInstance();
            // The task and story tables hold one entry more than the 17 and 32 asserted, hence the
            // -1.
            Assert.Equal(6, p.carDatas.Count);
            Assert.Equal(17, p.taskdatas.Count - 1);
            Assert.Equal(32, p.storymodeldatas.Count - 1);
            Assert.NotEmpty(p.chaorendatas); Assert.NotEmpty(p.weapondatas); Assert.NotEmpty(p.monsterdatas);
            Assert.NotEmpty(p.checkdatas); Assert.NotEmpty(p.exchangedatas); Assert.Equal(8, p.truntabledatas.Count);
            Assert.Equal(12, p.faipadatas.Length); Assert.Equal(4, p.faipai_daojudatas.Length);
            Assert.Equal(12, p.faipai_equipdatas.Length);
            Assert.True(p.MaxHP > 0 && p.Hurt > 0 && p.SkillHurt > 0);
            // Start-up calls to the activity and Umeng appear in the output log.
            Assert.Contains("[activity] getChannelId()", run.Output);
            Assert.Contains("[activity] IsMain()", run.Output);
            Assert.Contains("[umeng] StartWithAppKeyAndChannelId(", run.Output);
            Assert.Equal("jiemianbeijing", run.Find<AudioMange>().BGMAudiosouce.clip.name);
            // The first label shows sdk_name.
            Assert.Equal(p.sdk_name, run.Find<MainInit>().label[0].text);

            // A later load of StartUI keeps the persistent objects and does not wake new ones.
            Application.LoadLevel("StartUI");
            run.Do("wait 1");
            Assert.Same(p, Player.GetInstance());
            int players = 0;
            // Exactly one active object named "player" means the reload woke no duplicate.
            foreach (GameObject go in Engine.LiveObjects()) if (go.name == "player" && go.activeSelf) players++;
            Assert.Equal(1, players);
        }
    }

    [Fact]
    public void PausesReachUmengAsTheyHappenAndTheSdkScaleReadsTheSameInACommaCulture()
    {
        using (GameRun run = new GameRun())
        {
            run.ToStartUI();
            // Unity's calls: not paused once at start-up, then the phone to the background and back.
            int start = run.Output.Length;
            foreach (bool paused in new[] { false, true, false }) Engine.Broadcast("OnApplicationPause", paused);
            // Each Umeng "on..." line is mapped to pause or resume. The expected resume, pause,
            // resume shows that each broadcast produced one call, in order.
            string[] told = run.Output.Substring(start).Split('\n').Where(l => l.StartsWith("[umeng] on"))
                .Select(l => l.StartsWith("[umeng] onPause") ? "pause" : "resume").ToArray();
            Assert.Equal(new[] { "resume", "pause", "resume" }, told);

            // The Android side sends the scale with a dot, whatever the device's culture.
            CultureInfo culture = CultureInfo.CurrentCulture;
            try
            {
                CultureInfo.CurrentCulture = new CultureInfo("de-DE");
                Engine.UnitySendMessage("ReturnKey", "ZiFeiScale", "0.5");
                run.Do("wait 0.1");
            }
            finally { CultureInfo.CurrentCulture = culture; }
            Assert.Equal(0.5f, Player.GetInstance().sdk_ZiFeiScale);
        }
    }

    /// <summary>
    /// The ids are sorted so the comparisons ignore the order of the pool.
    /// </summary>
    static int[] Ids(ItemData[] pool)
    {
        int[] ids = System.Array.ConvertAll(pool, i => i.id);
        System.Array.Sort(ids);
        return ids;
    }

    [Fact]
    public void ProfileIsWrittenLoadedBackAndIgnoredForAnotherDevice()
    {
        GameRun first = new GameRun();
        // The save path is computed up front so the file can be edited between the second and
        // third runs.
        string save = Path.Combine(first.DataDir, "aotaomanfeichedazhan.jd");
        using (first)
        {
            first.ToStartUI();
            Assert.True(File.Exists(save));
            Player p = Player.GetInstance();
            Assert.True(p.Playeritems_chaoren[0].unlock);
            Assert.Equal(new[] { 1, 2, 3, 4, 5 }, Ids(p.Playeritems_chaoren));
            Assert.Equal(new[] { 11, 12, 13, 14, 15 }, Ids(p.Playeritems_car));
            Assert.Equal(new[] { 21, 22, 23, 24, 25 }, Ids(p.Playeritems_weapon));
            // Exactly one weapon starts unlocked.
            Assert.Single(p.Playeritems_weapon, i => i.unlock);
            // The Android side turns the start's pack off, so each tap on start counts a login.
            Engine.UnitySendMessage("ReturnKey", "Isdrop_C", "false");
            // Two taps on start give Logincout 2 in the next run, which reads the same data
            // directory.
            first.Do("wait 0.1", "tap UI Root/Panel/Btn_StartGame", "tap UI Root/Panel/Btn_StartGame");
        }
        using (GameRun second = new GameRun(first.DataDir))
        {
            second.ToStartUI();
            Assert.Equal(2, Player.GetInstance().Logincout);
        }
        // Swapping the device id in the saved file makes the third run start over from a count of
        // 0.
        File.WriteAllText(save, File.ReadAllText(save).Replace(SystemInfo.deviceUniqueIdentifier, "another-device"));
        using (GameRun third = new GameRun(first.DataDir))
        {
            third.ToStartUI();
            Assert.Equal(0, Player.GetInstance().Logincout);
        }
        first.DeleteData();
    }

    [Fact]
    public void StartScreenInfoAndStartGameThroughGiftPack14()
    {
        using (GameRun run = new GameRun())
        {
            run.ToStartUI();
            StartUI_Info info = run.Find<StartUI_Info>();
            run.Do("tap UI Root/Panel/Btn_Info", "wait 1");
            Assert.True(info.gameObject.activeSelf);
            run.Do("tap UI Root/Panel/InfoPanel/Btn_close", "wait 1");
            Assert.False(info.gameObject.activeSelf);

            LiBaoPanel panel = run.Find<LiBaoPanel>();
            // After three seconds, pack 14 is shown in one of its two variants, the scene is still
            // StartUI and one login is counted. Closing the pack leads to GreenhandScene within
            // four seconds.
            run.Do("tap UI Root/Panel/Btn_StartGame", "wait 3");
            Assert.True(panel.libao14.activeSelf || panel.libao14_1.activeSelf);
            Assert.Equal("StartUI", Application.loadedLevelName);
            Assert.Equal(1, Player.GetInstance().Logincout);
            string output = run.Do("tap " + GameRun.OpenPack("14") + "/Btn_close", "wait 4");
            Assert.Contains("GreenhandScene", output);
        }
    }
}
