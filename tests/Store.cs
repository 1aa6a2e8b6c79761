using Steamworks;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Builds the store through the example's scene code, as the game loads it.</summary>
public abstract class Store
{
	protected GameObject hero;
	protected SimplePlayerController player;
	protected Enemy heroEnemy;
	protected F3DFXController main;
	protected Animator animator;

	protected void Build(int seed = 1, string prefs = null)
	{
		Engine.Clear();
		PlayerPrefs.DeleteAll();
		SteamUserStats.ResetAllStats(true);
		Random.InitState(seed);
		foreach (string pair in (prefs ?? "").Split(' ', System.StringSplitOptions.RemoveEmptyEntries))
		{
			PlayerPrefs.SetInt(pair.Split('=')[0], int.Parse(pair.Split('=')[1]));
		}
		Scenes.Register();
		Scenes.Store();
		Engine.Frame(0.02f);
		hero = GameObject.FindGameObjectWithTag("Player");
		player = hero.GetComponent<SimplePlayerController>();
		heroEnemy = hero.GetComponent<Enemy>();
		animator = hero.GetComponent<Animator>();
		main = player.Main;
	}

	protected static void Tap(KeyCode key)
	{
		Input.Press(key);
		Engine.Frame(0.02f);
		Input.Release(key);
		Engine.Frame(0.02f);
	}

	protected static bool Achieved(string name)
	{
		SteamUserStats.GetAchievement(name, out bool achieved);
		return achieved;
	}

	protected static Enemy Character(string name)
	{
		return GameObject.Find(name).GetComponent<Enemy>();
	}

	/// <summary>How many active objects have that name; they are taken out of the scene.</summary>
	protected static int Count(string name)
	{
		int n = 0;
		for (GameObject g; (g = GameObject.Find(name)) != null; n++) Object.Destroy(g);
		return n;
	}

	/// <summary>The hero's weapon as WeaponTake leaves it: index, ammo, then Main's WeaponType.</summary>
	protected void Hold(int iWeapon, int patron)
	{
		main.iWeapon = iWeapon;
		main.Patron = patron;
		main.WeaponType();
	}

	/// <summary>A hit as a bullet's or a blade's script gives it: the attacker, the type, the Hp left.</summary>
	protected static void Hit(Enemy target, GameObject attacker, int damageType, float hp)
	{
		target._Enemy = attacker;
		target._DamageType = damageType;
		target.Hp = hp;
		Engine.Frame(0.02f);
	}
}
