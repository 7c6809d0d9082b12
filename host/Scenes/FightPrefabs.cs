// The fight scenes' templates (prefabs, kept out of the scene until cloned, each saved inactive as the
// code turns its clones on): monsters "1"-"4", bosses "5"-"8" with their skills, the enemy bullet, coins,
// items, diamonds, the fragment, the gift box, the obstacles and the blank effects.
using System.Collections.Generic;
using UnityEngine;
using static Host.SceneKit;

namespace Host
{
    public static partial class Scenes
    {
        class FightPrefabs
        {
            public GameObject Coin, Item3, Item4, Diamond, Effect, Fragment, GiftBox, Bullet;
            public GameObject[] Monsters, Bosses, Obstacles;
        }

        /// <summary>
        /// Builds the templates in a fixed order. Effect and Bullet must exist before the monster
        /// and boss loops, because Body, Monster and Boss read p.Effect and p.Bullet from this
        /// half-filled object. Moved below the loops, those reads would store null.
        /// </summary>
        static FightPrefabs MakeFightPrefabs(List<GameObject> roots)
        {
            FightPrefabs p = new FightPrefabs();
            p.Effect = Prefab("NormaleDeatheffect", roots);
            // destorytime is in seconds, the same unit Pickup's 15 s uses, so each clone of the
            // death effect gets one second.
            p.Effect.AddComponent<AutoDestory>().destorytime = 1f;
            p.Coin = Pickup("jinbi", roots);
            p.Item3 = Pickup("item3", roots);
            p.Item4 = Pickup("item4", roots);
            p.Diamond = Pickup("zuanshi", roots);
            p.Fragment = Prefab("suipian", roots);
            // The fragment gets the same raised position and 1.5-unit trigger cube as a Pickup,
            // but its own collider and follow scripts instead of DropItem and a timeout.
            p.Fragment.transform.position = new Vector3(0, 1, 0);
            Box(p.Fragment, new Vector3(1.5f, 1.5f, 1.5f), Vector3.zero, true);
            p.Fragment.AddComponent<SuipianColiider>();
            p.Fragment.AddComponent<suipianFollow>();
            p.GiftBox = Prefab("libao", roots);
            p.GiftBox.transform.position = new Vector3(0, 1, 0);
            Box(p.GiftBox, new Vector3(2.5f, 2, 2), Vector3.zero, true);
            p.GiftBox.AddComponent<ZuFeitaozhuanCollider>();
            // Order matters: index 1, tagged obstacleATK, is the only one given Obstaclelife
            // (maxhp 100). Index 0, tagged obstacle, has none. FightTrack hands the whole array to
            // every layout.
            p.Obstacles = new[] { Obstacle("zhangai1", "obstacle", roots), Obstacle("zhangai2", "obstacleATK", roots) };
            p.Obstacles[1].AddComponent<Obstaclelife>().maxhp = 100;
            p.Bullet = EnemyBullet(roots);
            p.Monsters = new GameObject[4];
            // Monster ids run 1-4 at indices 0-3, boss ids 5-8 at indices 0-3. Each prefab is
            // named by its id as text, e.g. Bosses[2] is "7".
            for (int i = 0; i < 4; i++) p.Monsters[i] = Monster(i + 1, p, roots);
            p.Bosses = new GameObject[4];
            for (int i = 0; i < 4; i++) p.Bosses[i] = Boss(i + 5, p, roots);
            return p;
        }

        /// <summary>
        /// Each template starts as an inactive root with the given tag, which defaults to
        /// "Untagged". It is registered through Engine.MakePrefab and added to roots beside the
        /// scene's other root objects.
        /// </summary>
        static GameObject Prefab(string name, List<GameObject> roots, string tag = "Untagged")
        {
            GameObject go = Obj(name, null, false);
            go.tag = tag;
            Engine.MakePrefab(go);
            roots.Add(go);
            return go;
        }

        /// <summary>A pickup DropItem.init gives its kind; it goes after 15 s if not taken.</summary>
        static GameObject Pickup(string name, List<GameObject> roots)
        {
            GameObject go = Prefab(name, roots);
            go.transform.position = new Vector3(0, 1, 0);
            // The 1.5-unit trigger cube is centred on the object, which sits at y 1, so it covers
            // y 0.25 to 1.75.
            Box(go, new Vector3(1.5f, 1.5f, 1.5f), Vector3.zero, true);
            go.AddComponent<DropItem>();
            go.AddComponent<AutoDestory>().destorytime = 15f;
            return go;
        }

        static GameObject Obstacle(string name, string tag, List<GameObject> roots)
        {
            GameObject go = Prefab(name, roots, tag);
            // The obstacle box is 2 units, centred 1 up so it sits on the road. AutoDestory keeps
            // the destorytime it starts with, since none is set here.
            go.AddComponent<Rigidbody>().useGravity = false;
            Box(go, new Vector3(2, 2, 2), new Vector3(0, 1, 0), true);
            go.AddComponent<ObstacleCollider1>();
            go.AddComponent<AutoDestory>();
            return go;
        }

        /// <summary>
        /// The monsters' and bosses' bullet: its move types use the pieces "bullet" (which reports hits
        /// through EffectColiider), "bullet1"/"bullet2" (side shots) and "HitEffect", each with its own damage trigger.
        /// </summary>
        static GameObject EnemyBullet(List<GameObject> roots)
        {
            GameObject go = Prefab("zidan_monster", roots);
            go.AddComponent<Rigidbody>().useGravity = false;
            EffectAtk_Monster atk = go.AddComponent<EffectAtk_Monster>();
            // shoottime 0.1 and FallMovetime 0.5 are shared by every monster and boss, since all
            // get this one template.
            atk.shoottime = 0.1f;
            atk.FallMovetime = 0.5f;
            atk.bullet = BulletPiece(go, "bullet");
            // Only the main piece reports back to atk through EffectColiider. bullet1, bullet2 and
            // HitEffect carry only the EffectCollider_Atk that BulletPiece adds.
            atk.bullet.AddComponent<EffectColiider>().effatk1 = atk;
            atk.bullet1 = BulletPiece(go, "bullet1");
            atk.bullet2 = BulletPiece(go, "bullet2");
            atk.HitEffect = BulletPiece(go, "HitEffect");
            // These two are plain inactive children with no collider.
            atk.HitEffect_Player = Obj("HitEffect_Player", go, false);
            atk.shooting = Obj("shooting", go, false);
            return go;
        }

        static GameObject BulletPiece(GameObject parent, string name)
        {
            // Each piece starts inactive, with a 1-unit trigger and its own EffectCollider_Atk.
            GameObject go = Obj(name, parent, false);
            Box(go, new Vector3(1, 1, 1), Vector3.zero, true);
            go.AddComponent<EffectCollider_Atk>();
            return go;
        }

        /// <summary>Its model (Animator), world-space HP bar "Hud"/"hud", head, and the point behind it the car dashes to.</summary>
        static MonsterLife Body(GameObject go, int id, MonsterLife.MonsterType type, FightPrefabs p)
        {
            go.AddComponent<Rigidbody>().useGravity = false;
            // The capsule is 3 high and centred at y 1.5, so its trigger spans local y 0 to 3 with
            // radius 1.
            CapsuleCollider body = go.AddComponent<CapsuleCollider>();
            body.isTrigger = true;
            body.center = new Vector3(0, 1.5f, 0);
            body.radius = 1f;
            body.height = 3f;
            MonsterLife life = go.AddComponent<MonsterLife>();
            // Set finds these fields by name at any access level. It throws MissingFieldException
            // if a name no longer matches.
            Set(life, "Monsterid", id);
            Set(life, "DeathEffect", p.Effect);
            life.monstertype = type;
            // This one Animator on the "model" child is handed on to the AI, control and skill
            // scripts, so they all drive the same animator.
            life.anim = Make<Animator>("model", go);
            // The HP bar sits 3.5 up, above the head at 3, and starts inactive. Its child "hud" is
            // active.
            life.Hud = Obj("Hud", go, false);
            life.Hud.transform.localPosition = new Vector3(0, 3.5f, 0);
            Obj("hud", life.Hud);
            life.head = Obj("head", go).transform;
            life.head.localPosition = new Vector3(0, 3, 0);
            // Playerpoint is 8 units toward -z. Monster and Boss fetch it with transform.Find by
            // this exact name, so a rename makes that lookup return null.
            Obj("Playerpoint", go).transform.localPosition = new Vector3(0, 0, -8);
            return life;
        }

        static GameObject Monster(int id, FightPrefabs p, List<GameObject> roots)
        {
            GameObject go = Prefab(id.ToString(), roots, "Enemy");
            MonsterLife life = Body(go, id, MonsterLife.MonsterType.Monster, p);
            MonsterControl mc = go.AddComponent<MonsterControl>();
            // Monsters start at CarSpeed (30), the car's own speed, with distcane 20 and
            // distancefactor 3.
            mc.distcane = 20f;
            mc.distancefactor = 3f;
            mc.curspeed = mc.maxspeed = CarSpeed;
            Set(mc, "Playerpoint", go.transform.Find("Playerpoint"));
            MonsterAI ai = go.AddComponent<MonsterAI>();
            ai.ATKTime = 4f;
            ai.manim = life.anim;
            // The attack point is 1 up and 1 toward -z. Every monster shoots the shared p.Bullet
            // template.
            ai.ATKPoint = Obj("ATKPoint", go).transform;
            ai.ATKPoint.localPosition = new Vector3(0, 1, -1);
            ai.zidantest = p.Bullet;
            // Only ids 1 and 2 get the charge. Ids 3 and 4 have MonsterAI with the bullet alone.
            if (id <= 2)
            {
                // The charge: the body rushes back at the car with its damage trigger on.
                EffectMoveForward rush = go.AddComponent<EffectMoveForward>();
                rush.Move_Z = true;
                // A negative Speed on Z moves the body toward -z, the side where Playerpoint and
                // the car are.
                rush.Speed = -20f;
                GameObject all = Obj("EffectAll", go, false);
                Box(all, new Vector3(3, 2, 3), new Vector3(0, 1, 0), true);
                EffectAtk_New hit = all.AddComponent<EffectAtk_New>();
                // Both charge scripts are wired field for field the same way; only the component
                // type differs by id.
                GameObject self = Obj("SelfEffect", go, false), speed = Obj("JiaShuEffect", go, false);
                if (id == 1)
                {
                    Monster01Skill2 s = go.AddComponent<Monster01Skill2>();
                    s.EffectAll = all; s.SelfEffect = self; s.JiaShuEffect = speed;
                    s.rigidbody = go.GetComponent<Rigidbody>(); s.effectatknew = hit; s.moveforward = rush;
                    s.HitEffect = p.Effect;
                }
                else
                {
                    Monster02Skill s = go.AddComponent<Monster02Skill>();
                    s.EffectAll = all; s.SelfEffect = self; s.JiaShuEffect = speed;
                    s.rigidbody = go.GetComponent<Rigidbody>(); s.effectatknew = hit; s.moveforward = rush;
                    s.HitEffect = p.Effect;
                }
            }
            return go;
        }

        static GameObject Boss(int id, FightPrefabs p, List<GameObject> roots)
        {
            GameObject go = Prefab(id.ToString(), roots, "Boss");
            MonsterLife life = Body(go, id, MonsterLife.MonsterType.Boss, p);
            BossControl bc = go.AddComponent<BossControl>();
            // All four bosses share BossType.boss1 and these numbers. Their distcane of 15 is
            // closer than a monster's 20; only the switch below differs by id.
            bc.bosstype = BossControl.BossType.boss1;
            bc.distcane = 15f;
            bc.distancefactor = 3f;
            bc.boss1Createspeed = 1f;
            bc.curspeed = bc.maxspeed = CarSpeed;
            bc.anim = life.anim;
            bc.shadow = Obj("shadow", go);
            Set(bc, "Playerpoint", go.transform.Find("Playerpoint"));
            // The show camera is an inactive child carrying its own Camera and shakecameraControl.
            // It is stored by field name through Set.
            GameObject show = Obj("ShowCamera", go, false);
            show.AddComponent<Camera>();
            show.AddComponent<shakecameraControl>();
            Set(bc, "ShowCamera", show);
            BossAI ai = go.AddComponent<BossAI>();
            ai.ATKTime = 3f;
            ai.manim = life.anim;
            ai.Shooteffect = Obj("Shooteffect", go, false);
            ai.ShootHidetime = 0.5f;
            ai.StartEffectAtktime = 0.3f;
            ai.zidantest = p.Bullet;
            ai.ATKpoint = Obj("ATKpoint", go).transform;
            ai.ATKpoint.localPosition = new Vector3(0, 1, -1);
            // The body's Rigidbody is fetched once here for boss 5's skill.
            Rigidbody rb = go.GetComponent<Rigidbody>();
            switch (id)
            {
                case 5:
                    // Follows behind the car, then lunges with its trigger.
                    Boss05Skill_2 s5 = go.AddComponent<Boss05Skill_2>();
                    s5.anim = life.anim;
                    s5.rigidbody = rb;
                    s5.EffectParent = Obj("EffectParent", go, false);
                    s5.AttackEffect = Obj("AttackEffect", go, false);
                    GameObject lunge = Obj("Attack", go);
                    // The lunge box is 3 wide, 3 high and 6 long, centred 1.5 up. It starts
                    // disabled, so it deals nothing until the skill enables it; its "Attack"
                    // object itself stays active.
                    s5.collider1 = Box(lunge, new Vector3(3, 3, 6), new Vector3(0, 1.5f, 0), true);
                    s5.collider1.enabled = false;
                    s5.effectatk_new = lunge.AddComponent<EffectAtk_New>();
                    s5.Hiteffect = p.Effect;
                    s5.render = Make<MeshRenderer>("mesh", go);
                    break;
                case 6:
                    // Three heads strike the ground ahead; each impact is a trigger that stays on the road.
                    Boss06Skill_2 s6 = go.AddComponent<Boss06Skill_2>();
                    s6.anim = life.anim;
                    GameObject part = Obj("AttackPartent", go, false);
                    // The whole three-head group goes after 6 s. It starts inactive under the
                    // boss.
                    part.AddComponent<AutoDestory>().destorytime = 6f;
                    Boss06Skill_2_1 s61 = part.AddComponent<Boss06Skill_2_1>();
                    GameObject[] heads = new GameObject[3], hits = new GameObject[3];
                    EffectAtk_New[] atks = new EffectAtk_New[3];
                    for (int i = 0; i < 3; i++)
                    {
                        heads[i] = Obj("Attack" + (i + 1), part);
                        TweenPosition tp = Tween<TweenPosition>(heads[i], 0.5f);
                        // For i = 0, 1, 2 the x is -3.2, 0 and 3.2, the three middle lanes of
                        // FightLanes. Each head rises from y 1 to y 4 and moves 2 toward -z over
                        // 0.5 s, once played.
                        tp.from = new Vector3((i - 1) * 3.2f, 1, 0);
                        tp.to = new Vector3((i - 1) * 3.2f, 4, -2);
                        hits[i] = Obj("AttackEffect" + (i + 1), part, false);
                        Box(hits[i], new Vector3(3, 3, 3), new Vector3(0, 1, 0), true);
                        atks[i] = hits[i].AddComponent<EffectAtk_New>();
                    }
                    s61.Attack1 = heads[0]; s61.Attack2 = heads[1]; s61.Attack3 = heads[2];
                    s61.AttackEffect1 = hits[0]; s61.AttackEffect2 = hits[1]; s61.AttackEffect3 = hits[2];
                    s61.effectatknew1 = atks[0]; s61.effectatknew2 = atks[1]; s61.effectatknew3 = atks[2];
                    s61.HitEffect = p.Effect;
                    s61.monsterlife = life;
                    s61.bossai = ai;
                    s6.AttackPartent = part;
                    break;
                case 7:
                    // A beam along its lane back to the car.
                    Boss07Skill_2 s7 = go.AddComponent<Boss07Skill_2>();
                    s7.anim = life.anim;
                    s7.Effect1 = Obj("Effect1", go, false);
                    // The beam box is centred at z -20 with length 40, so it spans local z 0 to
                    // -40 toward the car. At 3 wide it covers about one lane of 3.2.
                    Box(s7.Effect1, new Vector3(3, 4, 40), new Vector3(0, 1, -20), true);
                    s7.effectatknew = s7.Effect1.AddComponent<EffectAtk_New>();
                    s7.Effect2 = Obj("Effect2", go, false);
                    s7.HitEffect = p.Effect;
                    break;
                case 8:
                    // A wave that leaves the boss and rolls back at the car.
                    Boss08Skill_2 s8 = go.AddComponent<Boss08Skill_2>();
                    s8.anim = life.anim;
                    s8.AttackPartent = Obj("AttackPartent", go, false);
                    // The wave is inactive inside an inactive parent. It rolls toward -z at 20 and
                    // is gone after 6 s.
                    GameObject wave = Obj("AttackEffect", s8.AttackPartent, false);
                    wave.AddComponent<AutoDestory>().destorytime = 6f;
                    EffectMoveForward move = wave.AddComponent<EffectMoveForward>();
                    move.Move_Z = true;
                    move.Speed = -20f;
                    GameObject front = Obj("front", wave);
                    // The front is 9 wide, roughly three lanes at 3.2 apart.
                    Box(front, new Vector3(9, 3, 2), new Vector3(0, 1, 0), true);
                    // This EffectAtk_New is not kept in any field of s8.
                    front.AddComponent<EffectAtk_New>();
                    s8.AttackEffect = wave;
                    s8.hit = p.Effect;
                    break;
            }
            return go;
        }
    }
}
