// Stand-in for the game's Android activity (the Java side behind UnityPlayer.currentActivity), written
// from the calls the game's scripts make. Each call prints its name and arguments and returns a plain
// value. Billing is the activity's: order() answers unpaid, sending BuyFail to "ReturnKey" as the real
// activity does with UnitySendMessage. Nothing here grants a purchase. Once the game is up (IsMain) it
// sends the two switches that the results screen and the monthly-pass button need, JieSuan("true") and
// baoyuexianshi("true"); the other switches keep the game's own defaults.
using System;
using UnityEngine;

namespace Android
{
    public class Activity
    {
        /// <summary>The activity that UnityPlayer.currentActivity hands out.</summary>
        public static Activity current = new Activity();

        /// <summary>The channel this stand-in build reports.</summary>
        public string channelId = "standin";

        static void Print(string call, params object[] args)
        {
            Console.WriteLine("[activity] " + call + "(" + string.Join(", ", Array.ConvertAll(args, a => Convert.ToString(a))) + ")");
        }

        public void startlevel(object level) { Print("startlevel", level); }
        public void finishlevel(object level) { Print("finishlevel", level); }
        public void gamestop() { Print("gamestop"); }
        public void OpenActivity() { Print("OpenActivity"); }
        public void IsMain()
        {
            Print("IsMain");
            Engine.UnitySendMessage("ReturnKey", "JieSuan", "true");
            Engine.UnitySendMessage("ReturnKey", "baoyuexianshi", "true");
        }
        public string getChannelId() { Print("getChannelId"); return channelId; }
        /// <summary>The carrier: "4" is unknown.</summary>
        public string getType() { Print("getType"); return "4"; }
        public int TouShu() { Print("TouShu"); return 1; }
        public int TouShuQQUI() { Print("TouShuQQUI"); return 1; }
        public int TouShuPhoneUI() { Print("TouShuPhoneUI"); return 1; }
        public void exitGame()
        {
            Print("exitGame");
            Application.Quit();
        }
        /// <summary>A purchase: billing is not here, so the answer is always unpaid.</summary>
        public void order(string productId)
        {
            Print("order", productId);
            Engine.UnitySendMessage("ReturnKey", "BuyFail", productId);
        }
    }
}
