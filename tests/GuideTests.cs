// Issue 9's jobs: the tutorial race (GreenhandScene), the menu's guide and the story stages' guides.
using Host;
using UnityEngine;
using Xunit;

public class GuideTests
{
    static bool On(string path) { GameObject go = GameHost.AtPath(path); return go != null && go.activeInHierarchy; }
    const string Guide = "UI Root/GreenHandPanel_Main/";

    [Fact]
    public void MenuGuideWalksItsStepsAndSavesEach()
    {
        GameRun first = new GameRun();
        using (first)
        {
            first.ToMainUI();
            Player p = Player.GetInstance();
            // The starter gift plays its frames, then shows its get button.
            // The starter gift has played both frame sets, then shown its get button.
            GreenHandlibao libao = first.Find<GreenHandlibao>();
            Assert.Equal("libao1_19", libao.textture1.mainTexture.name);
            Assert.Equal("libao2_9", libao.textture2.mainTexture.name);
            Assert.True(On(Guide + "Greenlibao/Btn_get"));
            first.Do("call GreenHandPanel_Main.LiBaoget", "wait 0.1");
            Assert.True(p.IsGetGreenHandlibao && p.item3num == 1 && p.item4num == 1);
            Assert.True(On(Guide + "GreenHand1") && !On(Guide + "GreenHand1/tishi") && !On(Guide + "Greenlibao"));

            first.Do("call GreenHandPanel_Main.HandClick1", "wait 0.5");
            Assert.True(On("UI Root/ModelSelect") && !On(Guide + "GreenHand2"));
            first.Do("wait 0.6");
            Assert.True(On(Guide + "GreenHand2"));
            first.Do("call GreenHandPanel_Main.HandClick2", "wait 1.2");
            Assert.Equal("StoryModel", p.GameModel);
            Assert.True(On("UI Root/Panel_ModelSelect") && On(Guide + "GreenHand4"));
            first.Do("call GreenHandPanel_Main.HandClick4", "wait 1");
            Assert.False(On("UI Root/GreenHandPanel_Main"));
            first.Do("call LiBaoCenter.HideByHand 13", "wait 4");
            Assert.Equal("1", Application.loadedLevelName);
            // Stage 1's results record the fragment hint (CenterFPU.jiesuan).
            p.GreenHandOperation(4);
        }
        using (GameRun second = new GameRun(first.DataDir))
        {
            second.ToMainUI();
            Player p = Player.GetInstance();
            Assert.True(p.IsGetGreenHandlibao && p.IsSuipianTishi && !p.ISqianghuanFirst);
            Assert.True(On(Guide + "GreenHand3") && !On(Guide + "GreenHand1") && !On(Guide + "Greenlibao"));
            second.Do("call GreenHandPanel_Main.HandClick3", "wait 0.5");
            Assert.False(On(Guide + "QianghuaBtn"));
            second.Do("wait 0.3");
            Assert.True(On("UI Root/Panel_canku") && On(Guide + "QianghuaBtn"));
            int gold = p.gold, level = p.Playeritems_weapon[0].level;
            second.Do("call GreenHandPanel_Main.QianghuaClick", "wait 0.5");
            Assert.Equal(level + 1, p.Playeritems_weapon[0].level);
            Assert.True(p.gold < gold && p.ISqianghuanFirst && !On("UI Root/GreenHandPanel_Main"));
            LiBaoPanel packs = second.Find<LiBaoPanel>();
            Assert.True(((GameObject)SceneKit.Get(packs, "libao11")).activeSelf || ((GameObject)SceneKit.Get(packs, "libao11_1")).activeSelf);
            // The online time counts from this step, ten seconds at a time.
            Assert.Equal(0f, p.OnLineTime);
            second.Do("wait 10");
            Assert.Equal(10f, p.OnLineTime);
        }
        using (GameRun third = new GameRun(first.DataDir))
        {
            // Every step done: the guide removes itself, and the online time counts from the start.
            third.ToMainUI();
            Assert.Null(GameHost.AtPath("UI Root/GreenHandPanel_Main"));
            float online = Player.GetInstance().OnLineTime;
            third.Do("wait 10");
            Assert.True(Player.GetInstance().OnLineTime > online);
        }
        first.DeleteData();
    }

    [Fact]
    public void StoryTracksTwoToFourShowTheirGuide()
    {
        using (GameRun run = new GameRun())
        {
            run.ToMainUI();
            Player p = Player.GetInstance();
            p.curmaxlevel = 4;
            for (int track = 2; track <= 4; track++)
            {
                Application.LoadLevel("MainUI");
                run.Do("wait 2", "call MainUI_MenuBtnClick.StartGame", "wait 1", "tap UI Root/ModelSelect/Story", "wait 1");
                run.Do("call ModelSelectPanel1.Guanka" + track + "Click", "call ModelSelectPanel1.StartGame", "wait 1", "call LiBaoCenter.HideLibao", "wait 5");
                Assert.Equal(p.storymodeldatas[track].sceneid.ToString(), Application.loadedLevelName);
                GreenHandInit init = run.Find<GreenHandInit>();
                Assert.Equal(new[] { track == 2, track == 3, track == 4 }, new[] { init.greendHand2.activeSelf, init.greendHand3.activeSelf, init.greendHand4.activeSelf });
            }
        }
    }
}
