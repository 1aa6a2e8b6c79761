/*
 * Unlocks a Steam achievement by name, then stores the stats.
 */
using Steamworks;

public class Steam_Events
{
	public static void UnlockAchive(string name)
	{
		SteamUserStats.SetAchievement(name);
		SteamUserStats.StoreStats();
	}
}
