// Issue 8's jobs: the fight scenes.
using System.IO;
using UnityEngine;
using Xunit;

public class FightTests
{
    /// <summary>From StartUI, a profile past the tutorial starts a fight as the stage select does.</summary>
    static GameRun Fight(string model, int track, string scene = "1")
    {
        GameRun run = new GameRun();
        run.ToStartUI();
        Player p = Player.GetInstance();
        p.IsGreenHandTishi = true;
        p.GameModel = model;
        p.curtrackid = track;
        p.CurSceneName = scene;
        Application.LoadLevel(scene);
        run.Do("wait 0.1");
        return run;
    }

    [Fact]
    public void TravelDistanceFollowsGameTimeAndLaneRecoveryReachesTheLane()
    {
        using (GameRun run = Fight("UnlimitedModel", 0))
        {
            RaceRecord rr = run.Find<RaceRecord>();
            CarControl car = run.Find<CarControl>();
            run.Do("wait 1");
            int d0 = rr._traveldistance;
            run.Do("wait 1");
            int at60 = rr._traveldistance - d0;
            for (int i = 0; i < 30; i++) Engine.Frame(1f / 30f);
            int at30 = rr._traveldistance - d0 - at60;
            Assert.InRange(at30, at60 - 2, at60 + 2);

            // Leaving a curve left of the lane: the car eases back onto it.
            car.transform.position = new Vector3(-1f, 0, car.transform.position.z);
            run.Do("call CarControl.SwerveStateUpdate false", "wait 3");
            Assert.InRange(car.transform.position.x, -0.2f, 0f);
        }
    }

    [Fact]
    public void Scratch()
    {
        using (GameRun run = Fight("StoryModel", 1))
        {
            for (int i = 0; i < 30; i++)
            {
                run.Do("wait 1");
                CarControl car = run.Find<CarControl>();
                TrackMange tm = run.Find<TrackMange>();
                RaceRecord rr = run.Find<RaceRecord>();
                System.Console.WriteLine("T " + i + " car " + car.transform.position + " enemys " + tm.enemys.Count + " dist " + rr._traveldistance + " hurt " + rr._hurtout + " kills " + rr._monsterkill + " gold " + rr._goldget + " hp " + rr.PlayerHp + " ts " + Time.timeScale + " scene " + Application.loadedLevelName + " end " + tm.endtemp.position + tm.endtemp.gameObject.activeInHierarchy + " create " + tm.StartCreateEnd + " spd " + car._curspeed + " v " + car.rigidbody.velocity);
            }
            File.WriteAllText("/tmp/scratch/out.txt", run.Output);
        }
    }
}
