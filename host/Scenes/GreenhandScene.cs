// The tutorial's parts of "GreenhandScene", over the fight scene's: the prompt panel (GreenHandPanel)
// with its five hands, the triggers along the track that show its prompts (GreendColiider), the
// tutorial's own monsters (GreenHand_Monster) and the blinking welcome sprite (GreenHandTouch). The
// fight scene's random monsters, bosses and obstacles are off: the tutorial brings its own.
using System.Collections.Generic;
using UnityEngine;
using static Host.SceneKit;

namespace Host
{
    public static partial class Scenes
    {
        /// <summary>
        /// Where the tutorial's triggers stand, as distances ahead of the car's start; the first comes after
        /// the car takes lane changes (4 s after its start). The monsters stand MonsterAhead past their trigger.
        /// </summary>
        const float GreenLeft = 200, GreenRight = 300, GreenAtk = 400, GreenWave = 560, GreenSkill2 = 640, GreenEnd = 760;
        const float MonsterAhead = 40, WaveAhead = 60, ShotAhead = -3;

        static partial void GreenhandScene(List<GameObject> roots)
        {
            GameObject car = null;
            TrackMange track = null;
            foreach (GameObject r in roots)
                foreach (Transform t in r.GetComponentsInChildren<Transform>(true))
                {
                    if (car == null && t.gameObject.tag == "Player") car = t.gameObject;
                    if (track == null) track = t.GetComponent<TrackMange>();
                }
            if (track != null)
            {
                track.monster = new List<GameObject>();
                track.boss = new List<GameObject>();
                track.Maxmonsternum = 0;
                track.CanCreateZhangai = false;
                Set(track, "BossCanCreate", false);
            }
            Vector3 start = car != null ? car.transform.position : Vector3.zero;

            // The prompt panel, off until a trigger shows a prompt; each hand is its button.
            GreenHandPanel panel = Make<GreenHandPanel>("GreenHandPanel", FightUIRoot(roots), false);
            GameObject[] hands = new GameObject[5];
            EventDelegate.Callback[] taps = { panel.Hand1, panel.Hand2, panel.Hand3, panel.Hand4, panel.Hand5 };
            for (int i = 0; i < 5; i++) hands[i] = Btn(Obj("hand" + (i + 1), panel.gameObject, false), taps[i]);
            panel.hand1 = hands[0];
            panel.hand2 = hands[1];
            panel.hand3 = hands[2];
            panel.hand4 = hands[3];
            panel.hand5 = hands[4];
            panel.player = car;
            GreenHandTouch touch = Make<GreenHandTouch>("huanyinglaidao", hands[0]);
            touch.sprite = touch.gameObject.AddComponent<UISprite>();
            touch.sprite.spriteName = "huanyinglaidao_a1";
            touch.WaitTime = 0.5f;
            touch.IgnoreTimeScale = true;

            // The tutorial's monsters, off until their prompt: the first alone in the middle lane, then
            // a wave of five across the lanes, each firing one shot that stands where it is fired; they run
            // ahead of the car, a little slower, so it catches up with them.
            GameObject world = Obj("GreenHand");
            roots.Add(world);
            GameObject[] monsters = new GameObject[6];
            monsters[0] = GreenMonster(world, "monster1", start + new Vector3(0, 0, GreenAtk + MonsterAhead), 200);
            for (int i = 1; i < 6; i++)
                monsters[i] = GreenMonster(world, "monster" + (i + 1), start + new Vector3((i - 3) * 3.2f, 0, GreenWave + WaveAhead), 300);
            panel.monster1 = monsters[0];
            panel.monster2 = monsters[1];
            panel.monster3 = monsters[2];
            panel.monster4 = monsters[3];
            panel.monster5 = monsters[4];
            panel.monster6 = monsters[5];

            // The triggers across the track; the shield's stands where the wave's shots are fired.
            GreenTrigger(world, panel, GreendColiider.Collidetype.LeftMove, start.z + GreenLeft);
            GreenTrigger(world, panel, GreendColiider.Collidetype.RightMove, start.z + GreenRight);
            GreenTrigger(world, panel, GreendColiider.Collidetype.NormalAtk, start.z + GreenAtk);
            GreenTrigger(world, panel, GreendColiider.Collidetype.monstercreate, start.z + GreenWave);
            GreenTrigger(world, panel, GreendColiider.Collidetype.Skill1, start.z + GreenWave + WaveAhead + ShotAhead);
            GreenTrigger(world, panel, GreendColiider.Collidetype.Skill2, start.z + GreenSkill2);
            GreenTrigger(world, panel, GreendColiider.Collidetype.End, start.z + GreenEnd);
        }

        /// <summary>A trigger box across every lane at z.</summary>
        static void GreenTrigger(GameObject parent, GreenHandPanel panel, GreendColiider.Collidetype type, float z)
        {
            GreendColiider c = Make<GreendColiider>(type.ToString(), parent);
            c.transform.position = new Vector3(0, 0, z);
            c.greenhandpanel = panel;
            c.collidertype = type;
            BoxCollider box = c.gameObject.AddComponent<BoxCollider>();
            box.isTrigger = true;
            box.size = new Vector3(20, 10, 2);
        }

        /// <summary>
        /// A tutorial monster at p, off: tagged MonsterGreenhand with a trigger box for the car's shots,
        /// running ahead, with the point the car dashes to, its HP bar (off until hit), its
        /// death effect and its shot (an EffectATK tagged "effect", standing where it is fired).
        /// </summary>
        static GameObject GreenMonster(GameObject parent, string name, Vector3 p, int hp)
        {
            GreenHand_Monster m = Make<GreenHand_Monster>(name, parent, false);
            GameObject go = m.gameObject;
            go.tag = "MonsterGreenhand";
            go.transform.position = p;
            BoxCollider box = go.AddComponent<BoxCollider>();
            box.isTrigger = true;
            box.size = new Vector3(2, 3, 2);
            m.rigidbody = go.AddComponent<Rigidbody>();
            m.moveforward = new Vector3(0, 0, 1);
            m.speed = 28;
            m.maxhp = m.curhp = hp;
            m.Playerpoint = Obj("Playerpoint", go).transform;
            m.Playerpoint.localPosition = new Vector3(0, 0, -8);
            m.head = Obj("head", go).transform;
            m.tkpoint = Obj("tkpoint", go).transform;
            m.tkpoint.localPosition = new Vector3(0, 1, ShotAhead);
            m.anim = go.AddComponent<Animator>();
            m.Hud = Obj("Hud", go, false);
            m.HudSprite = Obj("HudSprite", m.Hud);
            m.HudSprite.AddComponent<UISprite>();
            GameObject death = Obj(name + "_DeathEffect");
            Engine.MakePrefab(death);
            Set(m, "DeathEffect", death);

            GameObject shot = Obj(name + "_atk");
            shot.tag = "effect";
            EffectATK atk = shot.AddComponent<EffectATK>();
            shot.AddComponent<Rigidbody>();
            BoxCollider shotbox = shot.AddComponent<BoxCollider>();
            shotbox.isTrigger = true;
            Set(atk, "hiteffect", Obj("hit", shot, false));
            Set(atk, "Bullet", Obj("Bullet", shot));
            Engine.MakePrefab(shot);
            m.atkeffect = shot;
            return go;
        }
    }
}
