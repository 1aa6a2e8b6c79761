// Stands in for the Steam API's SteamUserStats: achievements kept in memory; it never reaches Steam.
using System.Collections.Generic;

namespace Steamworks
{
	public static class SteamUserStats
	{
		static readonly HashSet<string> unlocked = new HashSet<string>();

		public static bool SetAchievement(string pchName)
		{
			unlocked.Add(pchName);
			return true;
		}

		public static bool GetAchievement(string pchName, out bool pbAchieved)
		{
			pbAchieved = unlocked.Contains(pchName);
			return true;
		}

		public static bool StoreStats()
		{
			return true;
		}

		public static bool ResetAllStats(bool bAchievementsToo)
		{
			if (bAchievementsToo) unlocked.Clear();
			return true;
		}
	}
}
