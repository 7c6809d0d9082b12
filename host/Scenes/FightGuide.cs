// The fight scenes' guide part: GreenHandInit on the fight UI with the guides of story tracks 2, 3
// and 4, each off until that track starts.
using System.Collections.Generic;
using UnityEngine;
using static Host.SceneKit;

namespace Host
{
    public static partial class Scenes
    {
        static partial void FightGuide(List<GameObject> roots)
        {
            GreenHandInit init = Make<GreenHandInit>("GreenHandInit", FightUIRoot(roots));
            init.greendHand2 = Obj("GreenHand2", init.gameObject, false);
            init.greendHand3 = Obj("GreenHand3", init.gameObject, false);
            init.greendHand4 = Obj("GreenHand4", init.gameObject, false);
        }

        /// <summary>The fight scene's "UI Root_Tracks", made as a root of its own when the fight part has none.</summary>
        static GameObject FightUIRoot(List<GameObject> roots)
        {
            GameObject ui = roots.Find(r => r.name == "UI Root_Tracks");
            if (ui == null)
            {
                ui = Obj("UI Root_Tracks");
                roots.Add(ui);
            }
            return ui;
        }
    }
}
