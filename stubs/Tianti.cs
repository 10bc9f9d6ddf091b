// Stand-in for the TianTi analytics SDK (Tianti.AppLogger): each event is only logged.
using System.Globalization;
using UnityEngine;

namespace Tianti
{
    /// <summary>
    /// Calls only write one space-joined Debug.Log line per event.
    /// </summary>
    public static class AppLogger
    {
        private static void Log(string name, params object[] args) =>
            Debug.Log("Tianti " + name + " " + string.Join(" ", args));

        public static void init(string appId, string channel) => Log("init", appId, channel);
        public static void onSubStart(string levelName) => Log("onSubStart", levelName);
        public static void onSubEnd(string levelName) => Log("onSubEnd", levelName);
        public static void onPassFail(bool pass) => Log("onPassFail", pass);
        public static void onExchange(string item, int number, string levelName) => Log("onExchange", item, number, levelName);
        public static void onUse(string item, int number, string levelName) => Log("onUse", item, number, levelName);
        /// <summary>
        /// Invariant culture keeps 1.5 as 1.5 in any locale.
        /// </summary>
        public static void onBuy(string payService, string item, int number, float value, string levelName) =>
            Log("onBuy", payService, item, number, value.ToString(CultureInfo.InvariantCulture), levelName);
        public static void onReward(string item, int count, string levelName) => Log("onReward", item, count, levelName);
        public static void onShare(string service, string item, string levelName) => Log("onShare", service, item, levelName);
        public static void onCollect(string item, int count, string levelName) => Log("onCollect", item, count, levelName);
    }
}
