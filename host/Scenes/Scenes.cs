// The scene builders, one a scene name the game loads. Each builds the scene's objects in code, as the
// scene file would hold them, and runs the wiring pass over them.
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using static Host.SceneKit;

namespace Host
{
    public static partial class Scenes
    {
        /// <summary>The first scene: the loading screen that loads "StartUI".</summary>
        public const string First = "Start";
        static bool phoneInfoSent;

        public static void RegisterAll()
        {
            phoneInfoSent = false;
            Engine.RegisterScene(First, BuildFirst);
            Engine.RegisterScene("StartUI", BuildStartUI);
            Engine.RegisterScene("MainUI", BuildMainUI);
            foreach (string name in FightSceneNames) Engine.RegisterScene(name, BuildFight);
            Engine.RegisterScene("GreenhandScene", BuildGreenhand);
        }

        /// <summary>The fight scenes: the story stages' sceneid values, and endless ("1") and challenge ("2").</summary>
        public static readonly string[] FightSceneNames = { "1", "2" };

        /// <summary>MainUI: each part adds its panels under the UI root (and any roots of its own to the list).</summary>
        static void BuildMainUI()
        {
            GameObject root = Obj("UI Root");
            List<GameObject> roots = new List<GameObject> { root };
            MainUIMenu(root, roots);
            MainUIShop(root, roots);
            MainUINet(root, roots);
            MainUITasks(root, roots);
            MainUIModes(root, roots);
            MainUIGuide(root, roots);
            WireScene(roots);
        }
        static partial void MainUIMenu(GameObject root, List<GameObject> roots);
        static partial void MainUIShop(GameObject root, List<GameObject> roots);
        static partial void MainUINet(GameObject root, List<GameObject> roots);
        static partial void MainUITasks(GameObject root, List<GameObject> roots);
        static partial void MainUIModes(GameObject root, List<GameObject> roots);
        static partial void MainUIGuide(GameObject root, List<GameObject> roots);

        /// <summary>A fight scene; the tutorial's scene adds its own parts to the fight scene's.</summary>
        static void BuildFight()
        {
            List<GameObject> roots = new List<GameObject>();
            FightScene(roots);
            FightGuide(roots);
            WireScene(roots);
        }
        static void BuildGreenhand()
        {
            List<GameObject> roots = new List<GameObject>();
            FightScene(roots);
            GreenhandScene(roots);
            WireScene(roots);
        }
        static partial void FightScene(List<GameObject> roots);
        static partial void FightGuide(List<GameObject> roots);
        static partial void GreenhandScene(List<GameObject> roots);

        /// <summary>Runs the wiring pass over every root the builder made.</summary>
        static void WireScene(List<GameObject> roots) { Wire(roots); }

        static void BuildFirst()
        {
            GameObject root = Obj("UI Root");
            Obj("Camera", root).AddComponent<Camera>();
            LoadingPanel loading = LoadingPanelOn(root);
            StartUILoad load = Make<StartUILoad>("StartUILoad", root);
            load.loadpanel = loading;
            Make<LogoPlay>("Logo", root);
            WireScene(new List<GameObject> { root });
        }

        /// <summary>The loading panel, off until Startloading turns it on.</summary>
        static LoadingPanel LoadingPanelOn(GameObject root)
        {
            LoadingPanel loading = Make<LoadingPanel>("LoadingPanel", root, false);
            loading.loadingsilder = Make<UISlider>("Slider", loading.gameObject);
            loading.ico = Make<UISprite>("ico", loading.gameObject);
            return loading;
        }

        static void BuildStartUI()
        {
            List<GameObject> roots = new List<GameObject>();
            StartUI_Init init = Make<StartUI_Init>("StartUI_Init");
            roots.Add(init.gameObject);
            init.player = PlayerObject();
            init.soundmange = SoundObject();
            init.sdk = ReturnKeyObject();
            init.sdk_message = InfoObject();
            init.Umeng = UmengObject();
            roots.AddRange(new[] { init.player, init.soundmange, init.sdk, init.sdk_message, init.Umeng });

            GameObject root = Obj("UI Root");
            roots.Add(root);
            Obj("Camera", root).AddComponent<Camera>();
            GameObject panel = Obj("Panel", root);
            StartUI_BtnClick btn = Make<StartUI_BtnClick>("Buttons", panel);
            StartUI_Info info = Make<StartUI_Info>("InfoPanel", panel, false);
            info.TS_Info = info.gameObject.AddComponent<TweenScale>();
            info.TS_Info.from = new Vector3(0.1f, 0.1f, 0.1f);
            info.TS_Info.duration = 0.3f;
            info.TS_Info.enabled = false;
            LoadingPanel loading = LoadingPanelOn(root);
            Set(btn, "infopanel", info);
            Set(btn, "loadingpanel", loading);
            MainInit mi = Make<MainInit>("MainInit", panel);
            for (int i = 0; i < 4; i++) mi.label[i] = Make<UILabel>("Label" + i, mi.gameObject);
            Make<Button>("LiBaoButtons", panel);
            // The start button (its art set by MainButton), the info button and the info panel's close.
            MainButton mb = Make<MainButton>("Btn_StartGame", panel);
            mb.button = Btn(mb.gameObject, btn.StartGame).GetComponent<UIButton>();
            Btn(panel, "Btn_Info", btn.Info);
            Btn(info.gameObject, "Btn_close", info.Close);
            LiBao(root);
            Make<BGMinit>("BGM", root).sceneaudiotype = BGMinit.SceneAudioType.Main;
            WireScene(roots);
            if (!phoneInfoSent)
            {
                // The activity reports the device once the game is up, as UnitySendMessage does.
                phoneInfoSent = true;
                Engine.UnitySendMessage("ReturnKey", "Setphoneinfo", "860000000000001,460000000000001,00:00:00:00:00:01,standin,1.0");
            }
        }

        /// <summary>"player": Player, its save and every table loader it names; off until StartUI_Init.</summary>
        static GameObject PlayerObject()
        {
            GameObject go = Obj("player", null, false);
            Player p = go.AddComponent<Player>();
            go.AddComponent<GameDataMange>();
            Set(p, "loadstorymodel", go.AddComponent<LoadStoryModelGuanka>());
            Set(p, "loadcar", go.AddComponent<LoadCar>());
            Set(p, "loadchaoren", go.AddComponent<LoadChaoRen>());
            Set(p, "loadmonster", go.AddComponent<LoadMonster>());
            Set(p, "loadweapon", go.AddComponent<LoadWeapon>());
            Set(p, "loadtask", go.AddComponent<Loadtask>());
            Set(p, "loadcheck", go.AddComponent<LoadCheck>());
            Set(p, "loadfaipai", go.AddComponent<LoadFaiPai>());
            Set(p, "loadfaipai_daoju", go.AddComponent<LoadFaiPai_daoju>());
            Set(p, "loadfaipai_equip", go.AddComponent<LoadFaiPai_equip>());
            Set(p, "loadexchange", go.AddComponent<LoadExchange>());
            Set(p, "loadtruntable", go.AddComponent<LoadTurntable>());
            return go;
        }

        /// <summary>The clips the game plays, by name: every name its scripts play.</summary>
        static readonly string[] Clips =
        {
            "aisichuchang", "aisijineng", "asmen", "asqiao", "beijizhong", "changjing1", "changjing2", "changjing3",
            "changjing4", "chaorensheji", "chaorenyidong", "chiwupin", "dianjianniu", "guaishousiwang", "jiekechuchang",
            "jiekejineng", "jiemianbeijing", "jqbao", "jqdian", "jqmen", "klcai", "kljiao", "klzhuan", "saiwenchuchang",
            "saiwenjineng", "shenglijiesuan", "shibaijiesuan", "tailuochuchang", "tailuojineng", "zhuangbeiqianghua",
            "zhuangche_new", "zufeichuchang", "zufeijineng"
        };

        /// <summary>"sound": AudioMange with its sources and clips.</summary>
        static GameObject SoundObject()
        {
            GameObject go = Obj("sound", null, false);
            AudioMange a = go.AddComponent<AudioMange>();
            a.audiosouce = go.AddComponent<AudioSource>();
            a.BGMAudiosouce = Make<AudioSource>("BGM", go);
            a.notimesouce = Make<AudioSource>("notime", go, false);
            a.Playersouce = Make<AudioSource>("Playersouce", go);
            a.shengjisouces = Make<AudioSource>("shengji", go);
            a.audios = new AudioClip[Clips.Length];
            for (int i = 0; i < Clips.Length; i++) a.audios[i] = new AudioClip { name = Clips[i] };
            return go;
        }

        /// <summary>"ReturnKey": GetKey, the receiver of the activity's messages, and its NetIO.</summary>
        static GameObject ReturnKeyObject()
        {
            GameObject go = Obj("ReturnKey", null, false);
            GetKey k = go.AddComponent<GetKey>();
            k.netio = NetIOOn(go);
            return go;
        }

        /// <summary>A NetIO on go, its server address set to the game server stand-in.</summary>
        public static NetIO NetIOOn(GameObject go)
        {
            NetIO io = go.AddComponent<NetIO>();
            io.url = GameHost.Server.Address;
            return io;
        }

        /// <summary>"Info": GameMessage, the receiver of the activity's info messages.</summary>
        static GameObject InfoObject()
        {
            GameObject go = Obj("Info", null, false);
            GameMessage m = go.AddComponent<GameMessage>();
            for (int i = 0; i < 4; i++) m.label[i] = Make<UILabel>("Label" + i, go);
            return go;
        }

        static GameObject UmengObject()
        {
            GameObject go = Obj("Umeng", null, false);
            go.AddComponent<UmengManager>();
            go.AddComponent<StartUmeng>();
            return go;
        }

        /// <summary>
        /// LiBaoCenter with its LiBaoPanel: the background and every gift pack (libaoN, and libaoN_1, the art
        /// shown while sdk_istime is "true"), each off, with its scale-up effect, a buy button, a price label,
        /// a mark and a close button. The buy button orders the pack (libaoNbuy, pack 20 through libao10buy;
        /// packs 15 and 16 lead on to pack 7 through libaoNshow; the free packs have none), the close button
        /// closes through LiBaoCenter.HideLibao. The scene's Button (made here when the scene has none) sets
        /// their art and alpha from the sdk_* switches.
        /// </summary>
        static LiBaoCenter LiBao(GameObject root)
        {
            LiBaoCenter center = Make<LiBaoCenter>("LiBaoCenter", root);
            LiBaoPanel panel = Make<LiBaoPanel>("LiBaoPanel", root);
            center.libaopanel = panel;
            panel.libaoBg = Obj("libaoBg", panel.gameObject, false);
            List<UIButton> buys = new List<UIButton>();
            List<GameObject> prices = new List<GameObject>(), marks = new List<GameObject>(), closes = new List<GameObject>();
            foreach (FieldInfo f in typeof(LiBaoPanel).GetFields())
                if (f.Name.StartsWith("libao") && f.Name != "libaoBg")
                {
                    GameObject pack = Obj(f.Name, panel.gameObject, false);
                    TweenScale ts = pack.AddComponent<TweenScale>();
                    ts.from = new Vector3(0.1f, 0.1f, 0.1f);
                    ts.duration = 0.2f;
                    ts.enabled = false;
                    pack.AddComponent<LibaoPanelEffect>();
                    f.SetValue(panel, pack);
                    UIButton buy = Make<UIButton>("Btn_buy", pack);
                    buy.gameObject.AddComponent<UISprite>().spriteName = "lijiqianggou2";
                    string n = f.Name.Substring(5).Split('_')[0];
                    if (n == "20") n = "10";
                    MethodInfo order = typeof(LiBaoPanel).GetMethod("libao" + n + "show")
                        ?? typeof(LiBaoPanel).GetMethod("libao" + n + "buy", BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
                    if (order != null) Btn(buy.gameObject, (EventDelegate.Callback)order.CreateDelegate(typeof(EventDelegate.Callback), panel));
                    buys.Add(buy);
                    prices.Add(Make<UILabel>("zifei", pack).gameObject);
                    marks.Add(Make<UISprite>("buttomSprite", pack).gameObject);
                    closes.Add(Btn(Make<UISprite>("Btn_close", pack).gameObject, center.HideLibao));
                }
            Button[] found = root.GetComponentsInChildren<Button>(true);
            Button button = found.Length > 0 ? found[0] : panel.gameObject.AddComponent<Button>();
            button.libao = buys.ToArray();
            button.zifei = prices.ToArray();
            button.buttomSprite = marks.ToArray();
            button.close = closes.ToArray();
            return center;
        }
    }
}
