// Stand-in for the Umeng analytics SDK (namespace Umeng: Analytics, GA), written from the calls the
// game's scripts make. Each call prints a line; nothing is sent anywhere.
using System;

namespace Umeng
{
    public static class Analytics
    {
        public static string AppKey { get; private set; }
        public static string ChannelId { get; private set; }

        static void Print(string text) { Console.WriteLine("[umeng] " + text); }

        public static void StartWithAppKeyAndChannelId(string appKey, string channelId)
        {
            AppKey = appKey;
            ChannelId = channelId;
            Print("StartWithAppKeyAndChannelId(" + appKey + ", " + channelId + ")");
        }
        public static void SetLogEnabled(bool value) { Print("SetLogEnabled(" + value + ")"); }
        public static void Event(string eventId) { Print("Event(" + eventId + ")"); }
        public static void onResume(string appKey, string channelId) { Print("onResume(" + appKey + ", " + channelId + ")"); }
        public static void onPause() { Print("onPause()"); }
        public static void onKillProcess() { Print("onKillProcess()"); }
    }

    public static class GA
    {
        public enum PaySource { 移动, 联通, 电信, 不知道 }

        public static void StartLevel(string level) { Console.WriteLine("[umeng] GA.StartLevel(" + level + ")"); }
        public static void FinishLevel(string level) { Console.WriteLine("[umeng] GA.FinishLevel(" + level + ")"); }
        public static void Pay(double cash, PaySource source, double coin)
        {
            Console.WriteLine("[umeng] GA.Pay(" + cash + ", " + source + ", " + coin + ")");
        }
    }
}
