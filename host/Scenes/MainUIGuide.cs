// MainUI's guide part: the menu's tutorial hands (GreenHandPanel_Main) over the menu, the mode and stage
// select and the warehouse, and the starter gift's opening (GreenHandlibao) with its get button.
using System.Collections.Generic;
using UnityEngine;
using static Host.SceneKit;

namespace Host
{
    public static partial class Scenes
    {
        static partial void MainUIGuide(GameObject root, List<GameObject> roots)
        {
            // The guide's steps, each off until its step shows it and each the button of its step; the
            // first hand's "tishi" hint is hidden on the gift and fragment paths.
            GreenHandPanel_Main guide = Make<GreenHandPanel_Main>("GreenHandPanel_Main", root);
            GameObject go = guide.gameObject;
            guide.GreenHand1 = Btn(Obj("GreenHand1", go, false), guide.HandClick1);
            Obj("tishi", guide.GreenHand1);
            guide.GreenHand2 = Btn(Obj("GreenHand2", go, false), guide.HandClick2);
            guide.greenHand3 = Btn(Obj("GreenHand3", go, false), guide.HandClick3);
            guide.GreenHand4 = Btn(Obj("GreenHand4", go, false), guide.HandClick4);
            guide.QianghuaBtn = Btn(Obj("QianghuaBtn", go, false), guide.QianghuaClick);

            // The first hand opens the mode select (the modes part's panel, once it is in the scene).
            foreach (MainUI_ModelSelect modes in root.GetComponentsInChildren<MainUI_ModelSelect>(true))
                guide.modelselectpanel = modes.gameObject;

            // The starter gift: the first texture plays its frames, the second joins at frame
            // SecondPlayFrame and finishes alone, then the get button (LiBaoget) shows.
            GreenHandlibao libao = Make<GreenHandlibao>("Greenlibao", go, false);
            guide.Greenlibao = libao.gameObject;
            libao.textture1 = Make<UITexture>("texture1", libao.gameObject);
            libao.textture2 = Make<UITexture>("texture2", libao.gameObject, false);
            libao.Btn_get = Btn(Obj("Btn_get", libao.gameObject, false), guide.LiBaoget);
            libao.replacetime = 0.1f;
            libao.libao1 = Frames("libao1_", 20);
            libao.libao2 = Frames("libao2_", 10);
        }

        /// <summary>count blank textures named prefix0, prefix1, ...</summary>
        static Texture[] Frames(string prefix, int count)
        {
            Texture[] set = new Texture[count];
            for (int i = 0; i < count; i++) set[i] = new Texture { name = prefix + i };
            return set;
        }
    }
}
