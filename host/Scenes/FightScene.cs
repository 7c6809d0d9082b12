// The fight scenes "1" and "2" (and the tutorial's base): the game manager with its Main Camera, the car
// tagged Player with its equipment, "UI Root_Tracks" with every panel its scripts look up, the straight
// track with its finish, and the templates the spawners clone (FightPrefabs.cs). Art is blank.
using System;
using System.Collections.Generic;
using UnityEngine;
using static Host.SceneKit;

namespace Host
{
    public static partial class Scenes
    {
        /// <summary>The five lanes' x, 3.2 apart.</summary>
        static readonly float[] FightLanes = { -6.4f, -3.2f, 0f, 3.2f, 6.4f };
        /// <summary>
        /// CarSpeed 30 is shared by the car, monsters and bosses, so they start level. PieceLength
        /// 60 places the track pieces at z 0, 60, 120, 180 and 240.
        /// </summary>
        const float CarSpeed = 30f, PieceLength = 60f;

        /// <summary>
        /// The order follows what each step reads. The prefabs come before CenterFPU is filled, and
        /// the UI before the HudMask and UIcamera lookups. The car comes after the UI, because
        /// SkillRelease lives under it.
        /// </summary>
        static partial void FightScene(List<GameObject> roots)
        {
            GameObject mange = Obj("GamMange_Tracks");
            roots.Add(mange);
            CenterFPU center = mange.AddComponent<CenterFPU>();
            TrackMange track = mange.AddComponent<TrackMange>();
            // An empty array gives this straight track no waypoint paths.
            mange.AddComponent<WaypointMange>().pathparents = new Transform[0];

            GameObject cam = Obj("Main Camera", mange);
            cam.tag = "MainCamera";
            cam.AddComponent<Camera>();
            // At y 4 and z -9 the camera already matches SmoothFollow's height 4 and distance 9
            // around FollowTarget, which stays at the origin.
            cam.transform.position = new Vector3(0, 4, -9);
            SmoothFollow follow = cam.AddComponent<SmoothFollow>();
            follow.distance = 9f;
            follow.height = 4f;
            CameraFollow camfollow = cam.AddComponent<CameraFollow>();
            Set(camfollow, "overlookpostion", Obj("overlookpostion", mange).transform);

            // FollowTarget is a root of its own. The same transform goes to SmoothFollow.target
            // and to the car's BeFollowTarget.
            GameObject followTarget = Obj("FollowTarget");
            roots.Add(followTarget);
            follow.target = followTarget.transform;

            FightPrefabs prefabs = MakeFightPrefabs(roots);
            center.jinbi = prefabs.Coin;
            center.item3 = prefabs.Item3;
            center.item4 = prefabs.Item4;
            center.zuanshi = prefabs.Diamond;
            center.NormaleDeatheffect = prefabs.Effect;
            center.ObstacleDestoryEffect1 = Obj("ObstacleDestoryEffect1", mange, false);
            center.ObstacleDestoryEffect2 = Obj("ObstacleDestoryEffect2", mange, false);
            center.smoothFollow = follow;
            center.camerafollow = camfollow;

            GameObject ui = FightUI(roots, center);
            center.UIRoot = ui;
            // These paths must exist in what FightUI builds; if Find returns null, .gameObject
            // throws a NullReferenceException.
            Set(follow, "HudMask", ui.transform.Find("Panel_main/HudMask").gameObject);
            Set(center, "UIcamera", ui.transform.Find("Camera").GetComponent<Camera>());

            CarControl car = FightCar(roots, follow, followTarget.transform);
            center.playercontrol = car;
            follow.target1 = car.transform;
            camfollow.target = car.transform;
            // At finds or makes Panel_popup/Skill and adds SkillRelease only when it is missing.
            SkillRelease skill = At<SkillRelease>(ui, "Panel_popup/Skill");
            skill.player = car.transform;
            skill.MainCamera = cam;
            skill.SkillPrefabs = SkillPrefabs(roots);

            // The lists keep the prefab order, so monster[0] is id "1" and boss[0] is id "5".
            track.monster = new List<GameObject>(prefabs.Monsters);
            track.boss = new List<GameObject>(prefabs.Bosses);
            Set(track, "Suipiantemp", prefabs.Fragment);
            // Spawn x positions are the same five lane xs the track pieces use.
            Set(track, "MonsterCareatePoint_X", FightLanes);
            track.libao = prefabs.GiftBox;
            track.CanCreateZhangai = true;
            FightTrack(roots, track, prefabs);

            GameObject bgm = Obj("BGM");
            roots.Add(bgm);
            // Only a level named "2" gets Scene02; every other level, the tutorial included, gets
            // Scene01.
            bgm.AddComponent<BGMinit>().sceneaudiotype =
                Application.loadedLevelName == "2" ? BGMinit.SceneAudioType.Scene02 : BGMinit.SceneAudioType.Scene01;
        }

        /// <summary>A tween that waits, off, until the game plays it.</summary>
        static T Tween<T>(GameObject go, float duration) where T : UITweener
        {
            T t = go.AddComponent<T>();
            t.duration = duration;
            t.enabled = false;
            return t;
        }

        static BoxCollider Box(GameObject go, Vector3 size, Vector3 center, bool trigger)
        {
            BoxCollider b = go.AddComponent<BoxCollider>();
            b.size = size;
            b.center = center;
            b.isTrigger = trigger;
            // The collider is returned so callers can keep it or disable it.
            return b;
        }

        /// <summary>The car tagged Player: every hero, car and weapon by id, the named children CarControl looks up.</summary>
        static CarControl FightCar(List<GameObject> roots, SmoothFollow follow, Transform followTarget)
        {
            GameObject go = Obj("Player");
            roots.Add(go);
            go.tag = "Player";
            go.AddComponent<Rigidbody>().useGravity = false;
            // Unlike the other boxes here, the car's 2x2x3 box is solid, not a trigger.
            Box(go, new Vector3(2, 2, 3), new Vector3(0, 1, 0), false);
            Car car = go.AddComponent<Car>();
            car._MaxSpeed = CarSpeed;
            car._CurSpeed = CarSpeed;
            go.AddComponent<CarCollider>();
            go.AddComponent<Flicker>();
            CarControl cc = go.AddComponent<CarControl>();
            cc.rigidbody = go.GetComponent<Rigidbody>();
            cc._sf = follow;
            cc.BeFollowTarget = followTarget;
            cc.f1 = 0.05f;
            cc.AtkSucesstime = 0.5f;
            cc.JiaosuFactor = 10f;
            // A road width of 16 matches the 16-wide track box and the lanes at -6.4 to 6.4.
            Set(cc, "Saidaowigth", 16f);
            cc._speedEffect = Obj("SpeedEffect", go, false);
            cc.Speedline = Obj("Speedline", go, false);
            cc.CarSpeedLine = Obj("CarSpeedLine", go, false);
            Obj("Head", go).transform.localPosition = new Vector3(0, 2.5f, 0);
            GameObject shield = Obj("wudi_hudun", go, false);
            // The inactive shield trigger (4x3x5) is larger than the car's 2x2x3 box, so it
            // encloses it. It carries its own tag, WuDiHuDun.
            shield.tag = "WuDiHuDun";
            Box(shield, new Vector3(4, 3, 5), new Vector3(0, 1, 0), true);
            Set(cc, "wudihudun", shield);

            List<GameObject> equips = new List<GameObject>();
            GameObject heroes = Obj("Heroes", go), cars = Obj("Cars", go), weapons = Obj("Weapons", go);
            // Heroes are named 1-5, car bodies 11-15 and weapons 21-25. equips holds them in
            // triples, e.g. i = 2 puts "2", "12" and "22" at indices 3, 4 and 5.
            for (int i = 1; i <= 5; i++)
            {
                GameObject hero = Obj(i.ToString(), heroes);
                hero.AddComponent<Animator>();
                hero.AddComponent<SkinnedMeshRenderer>();
                Obj("Bip01 Dummy", hero);
                GameObject body = Obj((10 + i).ToString(), cars);
                body.AddComponent<MeshRenderer>();
                Obj("Quad", body);
                Obj("fire", body, false);
                GameObject gun = Obj((20 + i).ToString(), weapons);
                // The muzzle points 02 and 03 sit at x ±0.6, the same x the two bullet templates
                // take.
                Obj("02", gun).transform.localPosition = new Vector3(-0.6f, 1, 1);
                Obj("03", gun).transform.localPosition = new Vector3(0.6f, 1, 1);
                PlayerBullet(gun, "zidan1", -0.6f);
                PlayerBullet(gun, "zidan2", 0.6f);
                Obj("shoot1", gun, false);
                Obj("shoot2", gun, false);
                equips.AddRange(new[] { hero, body, gun });
            }
            Set(cc, "equips", equips.ToArray());
            return cc;
        }

        /// <summary>The weapon's bullet template, cloned at each shot; it hits Enemy and Boss.</summary>
        static void PlayerBullet(GameObject gun, string name, float x)
        {
            // The template is an inactive child 1.5 ahead of the gun, tagged effect, with a thin
            // 0.5x0.5x1.5 trigger.
            GameObject b = Obj(name, gun, false);
            b.tag = "effect";
            b.transform.localPosition = new Vector3(x, 1, 1.5f);
            b.AddComponent<Rigidbody>().useGravity = false;
            Box(b, new Vector3(0.5f, 0.5f, 1.5f), Vector3.zero, true);
            EffectATK atk = b.AddComponent<EffectATK>();
            Set(atk, "hiteffect", Obj("hit", b, false));
            Set(atk, "Bullet", Obj("Bullet", b));
        }

        /// <summary>The final skill's cutscene of each hero, named by id, with its camera.</summary>
        static GameObject[] SkillPrefabs(List<GameObject> roots)
        {
            GameObject parent = Obj("SkillPrefabs");
            roots.Add(parent);
            GameObject[] skills = new GameObject[5];
            for (int i = 0; i < 5; i++)
            {
                // Each cutscene is an inactive object named by hero id 1-5. It holds its own
                // camera tagged MainCamera and an Animator played under the name "skill".
                GameObject s = Obj((i + 1).ToString(), parent, false);
                GameObject skillcam = Obj("SkillCam", s);
                skillcam.tag = "MainCamera";
                skillcam.AddComponent<Camera>();
                AnimFinish anim = s.AddComponent<AnimFinish>();
                anim.animname = "skill";
                anim.anim = s.AddComponent<Animator>();
                anim._targetTrans = s.transform;
                anim._camTrans = skillcam.transform;
                skills[i] = s;
            }
            return skills;
        }

        /// <summary>The straight pieces TrackMange recycles (four on the road, one in the pool), the obstacle layouts and the finish.</summary>
        static void FightTrack(List<GameObject> roots, TrackMange track, FightPrefabs prefabs)
        {
            GameObject root = Obj("Track");
            roots.Add(root);
            List<Transform> pool = new List<Transform>();
            for (int i = 0; i < 5; i++)
            {
                // Line0 to Line3 are active at z 0 to 180. Line4 is inactive at 240 and is the
                // only piece put in the pool.
                GameObject piece = Obj("Line" + i, root, i < 4);
                piece.transform.position = new Vector3(0, 0, i * PieceLength);
                // The box is centred at local z 30 with length 60, so it covers z 0 to 60 from the
                // piece's origin and consecutive pieces abut.
                Box(piece, new Vector3(16, 4, PieceLength), new Vector3(0, 1, PieceLength / 2), true);
                TrackRepalce r = piece.AddComponent<TrackRepalce>();
                r.tracktype = TrackRepalce.Tracktype.Line;
                r.track = piece.transform;
                r.length = PieceLength;
                Transform[] lanes = new Transform[FightLanes.Length];
                for (int l = 0; l < lanes.Length; l++)
                {
                    GameObject lane = Obj("lane" + l, piece);
                    lane.transform.localPosition = new Vector3(FightLanes[l], 1, 0);
                    // Each lane gets three spawn points at local z 15, 30 and 45.
                    for (int m = 0; m < 3; m++) Obj("point" + m, lane).transform.localPosition = new Vector3(0, 0, 15 + 15 * m);
                    lanes[l] = lane.transform;
                }
                ObstacleCreate oc = piece.AddComponent<ObstacleCreate>();
                Set(oc, "obstaclseparents", lanes);
                Set(oc, "Maxnum", 3);
                Set(oc, "lanspace", 2);
                // Only Line0 is marked first.
                Set(oc, "Isfirst", i == 0);
                GameObject end = Obj("Endpoint", piece);
                // Endpoint sits mid-piece at local z 30.
                end.transform.localPosition = new Vector3(0, 0, PieceLength / 2);
                Set(oc, "Endpoint", end.transform);
                if (i == 4) pool.Add(piece.transform);
            }
            Set(track, "saidao_Lines", pool);
            Set(track, "saidao_lineLength", new List<float> { PieceLength });
            // 4 × 60 = 240, the length of the four active pieces and the z where Line4 waits.
            Set(track, "CurSaidaoLength", 4 * PieceLength);

            GameObject finish = Obj("End", root, false);
            // The finish starts inactive: a trigger 16 wide, 6 high and 2 deep, its box centred 2
            // up. TrackMange keeps it as endtemp.
            Box(finish, new Vector3(16, 6, 2), new Vector3(0, 2, 0), true);
            finish.AddComponent<TrackEnd>();
            track.endtemp = finish.transform;

            // Three layouts: obstacles in some lanes, rows of coins in three others.
            int[][] blocked = { new[] { 1, 3 }, new[] { 2, 4 }, new[] { 0, 1 } };
            // Layout 0 puts obstacles in lanes 1 and 3 (x -3.2 and 3.2) and coin rows in lanes 0,
            // 2 and 4.
            track.zhangais = new ObStaclePostionGet[blocked.Length];
            for (int i = 0; i < blocked.Length; i++)
            {
                GameObject layout = Obj("Zhangai" + i, root);
                ObStaclePostionGet og = layout.AddComponent<ObStaclePostionGet>();
                List<Transform> stones = new List<Transform>(), coins = new List<Transform>();
                for (int l = 0; l < FightLanes.Length; l++)
                {
                    GameObject p = Obj("lane" + l, layout);
                    p.transform.localPosition = new Vector3(FightLanes[l], 0, 0);
                    if (Array.IndexOf(blocked[i], l) >= 0) stones.Add(p.transform);
                    else
                    {
                        // Each coin lane holds three coin points at y 1 and local z 8, 11 and 14.
                        for (int m = 0; m < 3; m++) Obj("coin" + m, p).transform.localPosition = new Vector3(0, 1, 8 + 3 * m);
                        coins.Add(p.transform);
                    }
                }
                og.obstaclepostions = stones.ToArray();
                og.jinbipartents = coins.ToArray();
                og.jinbi = prefabs.Coin;
                og.obstacles = prefabs.Obstacles;
                track.zhangais[i] = og;
            }
        }
    }
}
