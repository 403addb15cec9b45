// Stands in for Steamworks.NET (the Steam client): the game language comes from the environment
// variable STEAM_LANGUAGE (default "english"); achievements are kept in memory.
using System;
using System.Collections.Generic;

namespace Steamworks
{
    public static class SteamApps
    {
        public static string GetCurrentGameLanguage()
        {
            string language = Environment.GetEnvironmentVariable("STEAM_LANGUAGE");
            return string.IsNullOrEmpty(language) ? "english" : language;
        }
    }

    public static class SteamUserStats
    {
        // The names of the achievements unlocked so far.
        public static readonly HashSet<string> achievements = new HashSet<string>();

        public static bool GetAchievement(string pchName, out bool pbAchieved)
        {
            pbAchieved = achievements.Contains(pchName);
            return true;
        }

        public static bool SetAchievement(string pchName)
        {
            achievements.Add(pchName);
            return true;
        }

        public static bool StoreStats()
        {
            return true;
        }
    }
}
