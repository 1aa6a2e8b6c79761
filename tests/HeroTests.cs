/*
 * Plays the hero through keyboard and mouse input, animation-event messages and the simulated
 * clock in a freshly built store. It checks animator parameters, weapon switching and HUD icons,
 * melee and kick hits, shooting cooldowns and ammo, pickups and drops, the dance achievement and
 * death. Keys go through Input.Press/Release or Tap, and events such as ColliderOn or PinokOn are
 * sent with SendMessage. Hold(weapon, rounds) selects a weapon index with a round count, which
 * Fire then spends from Patron.
 */
using UnityEngine;
using Xunit;

public class HeroTests : Store
{
	/// <summary>
	/// Holding W for 0.5 s pushes Forward above 1.9 with the hero facing +z. LeftShift toggles to a
	/// walk near 0.5. One frame of Mouse X 90 turns the heading to +x within 2 s, and releasing W
	/// brings Forward back under 0.01.
	/// </summary>
	[Fact]
	public void HeroWalksRunsAndTurnsWithTheCamera()
	{
		Build();
		Input.Press(KeyCode.W);
		Engine.Run(0.5f);
		Assert.True(animator.GetFloat("Forward") > 1.9f);
		Assert.True(hero.transform.forward.z > 0.99f);
		Tap(KeyCode.LeftShift);
		Engine.Run(0.5f);
		Assert.True(Mathf.Abs(animator.GetFloat("Forward") - 0.5f) < 0.01f);
		Input.SetAxis("Mouse X", 90);
		Engine.Frame(0.02f);
		Input.SetAxis("Mouse X", 0);
		Engine.Run(2);
		Assert.True(hero.transform.forward.x > 0.95f);
		Input.Release(KeyCode.W);
		Engine.Run(0.5f);
		Assert.True(animator.GetFloat("Forward") < 0.01f);
	}

	/// <summary>
	/// Weapon 1 is melee. Pressing Mouse0 sets Attak and Armed 2, and releasing it clears Attak.
	/// For the one frame between ColliderOn and ColliderOff, the weapon deals 2 × 40 = 80 to a
	/// shopper at (0.4, 0, 1.6) and records the hero with kind 5. ColliderOff disables the
	/// collider, and after 3 s idle Armed returns to 0.
	/// </summary>
	[Fact]
	public void MeleeArmsAttacksHitsAndUnarms()
	{
		Build();
		Hold(1, 0);
		Enemy shopper = Character("Shopper");
		shopper.transform.position = new Vector3(0.4f, 0, 1.6f);
		Input.Press(KeyCode.Mouse0);
		Engine.Frame(0.02f);
		Assert.True(animator.GetBool("Attak"));
		Assert.Equal(2, animator.GetInteger("Armed"));
		Input.Release(KeyCode.Mouse0);
		Engine.Frame(0.02f);
		Assert.False(animator.GetBool("Attak"));
		hero.SendMessage("ColliderOn");
		Engine.Frame(0.02f);
		hero.SendMessage("ColliderOff");
		Assert.Equal(100 - 2 * 40, shopper.Hp);
		Assert.Same(hero, shopper._Enemy);
		Assert.Equal(5, shopper._DamageType);
		Assert.False(main.Weapon[1].GetComponent<BoxCollider>().enabled);
		Engine.Run(3);
		Assert.Equal(0, animator.GetInteger("Armed"));
	}

	/// <summary>
	/// Mouse1 sets Pinok. Between PinokOn and PinokOff the visible gun moves from GunActivate[1] to
	/// GunActivate[0], and the kick takes 2 × 20 = 40. PinokOff restores the gun and disables the
	/// kick collider. While main.Pinok is set, Fire restarts the kick and spends no round.
	/// </summary>
	[Fact]
	public void KickHitsAndPutsTheGunBack()
	{
		Build();
		Hold(4, 5);
		Engine.Run(0.4f);
		Enemy shopper = Character("Shopper");
		shopper.transform.position = new Vector3(0, 0, 1.6f);
		Tap(KeyCode.Mouse1);
		Assert.True(animator.GetBool("Pinok"));
		hero.SendMessage("PinokOn");
		Assert.True(player.GunActivate[0].activeSelf && !player.GunActivate[1].activeSelf);
		Engine.Frame(0.02f);
		Assert.Equal(100 - 2 * 20, shopper.Hp);
		hero.SendMessage("PinokOff");
		Assert.False(animator.GetBool("Pinok"));
		Assert.False(player.Pinok.GetComponent<BoxCollider>().enabled);
		Assert.True(player.GunActivate[1].activeSelf);
		main.Pinok = true;
		animator.SetBool("Pinok", false);
		main.Fire();
		Assert.True(animator.GetBool("Pinok"));
		Assert.Equal(5, main.Patron);
	}

	/// <summary>
	/// With AllWeapon set, four right-arrow taps step from 0 to 4. The gun appears only after 0.3
	/// s, with the right-hand IK on lookObj[4]. GunDown and GunUp put it at two fixed local
	/// positions. Left arrow goes back to 3 and hides weapon 4, and PrevWeapon from 0 wraps to 13.
	/// </summary>
	[Fact]
	public void WeaponSwitchPutsTheGunInHandWithIk()
	{
		Build();
		main.AllWeapon = true;
		main.Patron = 5;
		for (int i = 0; i < 4; i++) Tap(KeyCode.RightArrow);
		Assert.Equal(4, main.iWeapon);
		Assert.Equal(F3DFXType.Pistol, main.DefaultFXType);
		Assert.Equal(3, player.Arm);
		Assert.False(player.GunActivate[1].activeSelf);
		Engine.Run(0.3f);
		Assert.Same(player.GunActivate[1], player.Weapon);
		Assert.True(player.Weapon.activeSelf);
		Assert.Equal(player.lookObj[4].position, animator.GetIKPosition(AvatarIKGoal.RightHand));
		player.GunDown();
		Assert.Equal(new Vector3(0.6171013f, 0.9525225f, 0.1253939f), player.Weapon.transform.localPosition);
		player.GunUp();
		Assert.Equal(new Vector3(0.08f, 1.742f, 0.994f), player.Weapon.transform.localPosition);
		Tap(KeyCode.LeftArrow);
		Assert.Equal(3, main.iWeapon);
		Assert.False(main.Weapon[4].activeSelf);
		main.iWeapon = 0;
		main.PrevWeapon();
		Assert.Equal(13, main.iWeapon);
	}

	[Fact]
	public void EachWeaponLightsItsIconAndTakesItsPose()
	{
		Build();
		// weapon index: HUD icon slot (-1 none), hero WeaponType, arm pose
		int[,] table = { { 0, -1, 1, 1 }, { 2, -1, 2, 2 }, { 4, 0, 3, 3 }, { 5, 1, 4, 4 }, { 6, 2, 5, 5 }, { 7, -1, 6, 6 }, { 8, 7, 7, 7 }, { 9, 4, 8, 3 }, { 10, 3, 9, 5 }, { 11, 5, 10, 5 }, { 12, 6, 11, 5 } };
		for (int row = 0; row < table.GetLength(0); row++)
		{
			Hold(table[row, 0], 5);
			// Exactly one of the eight HUD slots lights both its weapon and ammo icons, or none
			// when the row says -1.
			for (int slot = 0; slot < 8; slot++) Assert.Equal(slot == table[row, 1], main.WeaponUI[slot].activeSelf && main.PatronUI[slot].activeSelf);
			Assert.Equal(table[row, 2], player.WeaponType);
			if (table[row, 0] > 3) Assert.Equal(table[row, 3], player.Arm);
		}
	}

	/// <summary>
	/// WeaponTake selects weapon 4 with 12 rounds and hides the pickup. G drops it at BodyAdd[3]
	/// holding the 7 rounds left, tagged Weapon, and the hero returns to 0 with Empty as the
	/// current weapon.
	/// </summary>
	[Fact]
	public void HeroTakesAndDropsWeapons()
	{
		Build();
		GameObject pistol = GameObject.Find("Pistol");
		player.WeaponTake(pistol);
		Assert.Equal((4, 12), (main.iWeapon, main.Patron));
		Assert.Same(pistol, heroEnemy.CurWeapon);
		Assert.False(pistol.activeSelf);
		main.Patron = 7;
		Tap(KeyCode.G);
		Assert.True(pistol.activeSelf);
		Assert.Equal(heroEnemy.BodyAdd[3].transform.position, pistol.transform.position);
		Assert.Equal(7, pistol.GetComponent<Info>().Patron);
		Assert.Equal("Weapon", pistol.tag);
		Assert.Equal(0, main.iWeapon);
		Assert.Same(player.Empty, heroEnemy.CurWeapon);
	}

	/// <summary>
	/// An empty gun is dropped on the next frame, untagged and back on its first material. Weapons
	/// 2 and 7 stay selected at zero rounds.
	/// </summary>
	[Fact]
	public void EmptyGunsAreDroppedButNotMelee()
	{
		Build();
		GameObject pistol = GameObject.Find("Pistol");
		player.WeaponTake(pistol);
		pistol.GetComponent<Info>().ActivateF();
		main.Patron = 0;
		Engine.Frame(0.02f);
		Assert.Equal(0, main.iWeapon);
		Assert.Equal("Untagged", pistol.tag);
		Assert.Same(pistol.GetComponent<Info>().Materials[0], pistol.GetComponent<Renderer>().sharedMaterial);
		foreach (int keep in new[] { 2, 7 })
		{
			Hold(keep, 0);
			Engine.Frame(0.02f);
			Assert.Equal(keep, main.iWeapon);
		}
	}

	/// <summary>
	/// One Fire spends a round, parents the muzzle flash to TurretSocket[4], spawns the projectile
	/// one unit along the socket's forward and plays VulcanShot. Held fire repeats once within 0.45
	/// s, and after Stop the count stays at 10 on the HUD.
	/// </summary>
	[Fact]
	public void PistolShootsRepeatsAndStops()
	{
		Build();
		Hold(4, 12);
		main.Fire();
		Assert.Equal(11, main.Patron);
		Transform socket = main.TurretSocket[4];
		Assert.Equal(socket.position, GameObject.Find("PistolMuzzle(Clone)").transform.position);
		Assert.Same(socket, GameObject.Find("PistolMuzzle(Clone)").transform.parent);
		Assert.True(Vector3.Distance(socket.position + socket.forward, GameObject.Find("PistolProjectile(Clone)").transform.position) < 1e-4f);
		Assert.Equal("VulcanShot", GameObject.Find("One shot audio").GetComponent<AudioSource>().clip.name);
		Engine.Run(0.45f);
		Assert.Equal(10, main.Patron);
		main.Stop();
		Engine.Run(1);
		Assert.Equal(10, main.Patron);
		Assert.Equal("10", main.PatronTxt.text);
	}

	[Fact]
	public void EachGunKeepsItsCooldownAndAmmoRules()
	{
		Build();
		// weapon index, its projectile, shots from three quick Fire calls
		foreach ((int weapon, string projectile, int quick) in new[] { (5, "ShotGunProjectile(Clone)", 1), (6, "AvtomatProjectile(Clone)", 1), (9, "MedikalProjectile(Clone)", 1), (10, "PingPongProjectile(Clone)", 1), (11, "DiskoProjectile(Clone)", 1), (12, "TeslaBeam(Clone)", 3) })
		{
			Hold(weapon, 5);
			main.Fire();
			main.Fire();
			main.Fire();
			// Three Fire calls in the same instant give one projectile under each cooldown, except
			// index 12, which gives three. After Stop and 1.1 s, Count clears the clones before
			// the next weapon.
			Assert.Equal(quick, Count(projectile));
			main.Stop();
			Engine.Run(1.1f);
			Count(projectile);
		}
		// With no rounds, Fire on index 10 still sets GunShoot[3] to 1, while the pistol leaves
		// GunShoot[0] at 0.
		Hold(10, 0);
		main.Fire();
		Assert.Equal(1, main.GunShoot[3]);
		Hold(4, 0);
		main.Fire();
		Assert.Equal(0, main.GunShoot[0]);
		// Weapon 8 with 2 rounds fires once, hides Rocket and clears CurWeapon. 0.6 s later one
		// RPGFall drops and the hero is back on 0 with Millie. A later Fire with 5 rounds then
		// spends none.
		Hold(8, 2);
		main.Fire();
		Assert.Equal(1, Count("RPGProjectile(Clone)"));
		Assert.False(main.Rocket.activeSelf);
		Assert.Null(heroEnemy.CurWeapon);
		Engine.Run(0.6f);
		Assert.Equal(1, Count("RPGFall(Clone)"));
		Assert.Equal((0, F3DFXType.Millie), (main.iWeapon, main.DefaultFXType));
		Assert.False(main.Weapon[8].activeSelf);
		main.Patron = 5;
		main.Fire();
		Assert.Equal(5, main.Patron);
	}

	/// <summary>
	/// B sets State 22. Coubman unlocks between 19.9 s and 20.2 s of dancing and records Dance 1. B
	/// again returns State to 0.
	/// </summary>
	[Fact]
	public void DanceTogglesAndEarnsItsAchievement()
	{
		Build();
		Tap(KeyCode.B);
		Engine.Frame(0.02f);
		Assert.Equal(22, animator.GetInteger("State"));
		Engine.Run(19.9f);
		Assert.False(Achieved("Coubman"));
		Engine.Run(0.3f);
		Assert.True(Achieved("Coubman"));
		Assert.Equal(1, PlayerPrefs.GetInt("Dance"));
		Tap(KeyCode.B);
		Engine.Frame(0.02f);
		Assert.Equal(0, animator.GetInteger("State"));
	}

	/// <summary>
	/// HardcoreMode gives 500 hp with thresholds 450 and 75 (90 % and 15 %). On death the held gun
	/// falls as a dynamic solid body, and the next frame disables the three components. A death
	/// dealt by the shopper adds no kill and no Killer, and G still shows weapon 4.
	/// </summary>
	[Fact]
	public void HeroDiesAndDropsTheWeapon()
	{
		Build(1, "HardcoreMode=1");
		Assert.Equal((500f, 450f, 75f), (heroEnemy.Hp, heroEnemy.HpProc90, heroEnemy.HpProc15));
		Hold(4, 5);
		Enemy shopper = Character("Shopper");
		Hit(heroEnemy, shopper.gameObject, 1, 0);
		Assert.True(player._Dead && heroEnemy.Dead);
		Rigidbody gun = main.Weapon[4].GetComponent<Rigidbody>();
		Assert.True(gun.useGravity && !gun.isKinematic);
		Assert.False(main.Weapon[4].GetComponent<BoxCollider>().isTrigger);
		Engine.Frame(0.02f);
		Assert.False(animator.enabled || hero.GetComponent<Ik>().enabled || hero.GetComponent<StairDismount>().enabled);
		Assert.Null(hero.GetComponent<UnityEngine.AI.NavMeshAgent>());
		Assert.Equal(0, PlayerPrefs.GetInt("Kill"));
		Assert.False(Achieved("Killer"));
		Tap(KeyCode.G);
		Assert.True(main.Weapon[4].activeSelf);
	}
}
