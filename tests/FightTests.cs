/*
 * Runs combat tests on a store scene rebuilt by Build for each case, sometimes with a number and a
 * space-separated list of PlayerPrefs settings. Each test drives weapons, collisions or Hit calls,
 * advances the simulated clock with Engine.Run or Engine.Frame, and checks the objects,
 * components, animator values, saved counters and achievements that result. Hit takes a target, an
 * attacker, a kind number and an hp value, and the tests step that hp through 80, 60, 20 and 0 to
 * reach each stage. Count tallies scene objects by name, and the tests expect a second count of
 * the same name to start from zero, so it clears what it counts.
 */
using UnityEngine;
using UnityEngine.AI;
using Xunit;

public class FightTests : Store
{
	/// <summary>
	/// Each spawn method puts its prefab clone exactly at the given point. Ten effects are checked
	/// by name, but only six one-shot sounds are expected, so not every call plays audio.
	/// </summary>
	[Fact]
	public void ImpactsLeaveTheirEffectsBloodAndHoles()
	{
		Build();
		var at = new Vector3(1, 2, 3);
		main.PistolImpactF(at);
		main.ShotGunImpactF(at);
		main.AvtomatImpactF(at);
		main.RPGImpactF(at);
		main.MedikalImpactF(at);
		main.PingPongImpactF(at);
		main.DiskoImpactF(at);
		main.SmallBloodF(at);
		main.GunHoleF(at, Quaternion.identity);
		main.GunHolesF(at, Quaternion.identity);
		foreach (string effect in new[] { "PistolImpact", "ShotGunImpact", "AvtomatImpact", "RPGImpact", "MedikalImpact", "PingPongImpact", "DiskoImpact", "SmallBlood", "GunHole", "GunHoles" })
		{
			Assert.Equal(at, GameObject.Find(effect + "(Clone)").transform.position);
		}
		Assert.Equal(6, Count("One shot audio"));
	}

	/// <summary>
	/// Hold(5, 4) selects weapon 5 with 4 rounds, and one Fire leaves 3. Seven collision events on
	/// the same rig bone each wound for 50: 100 - 350 = -250, so hp is not clamped at zero. Each
	/// contact spawns its own SmallBlood, but only one BloodSpletters appears.
	/// </summary>
	[Fact]
	public void ShotgunPelletsWoundEachTimeTheyTouch()
	{
		Build();
		Hold(5, 4);
		main.Fire();
		Assert.Equal(3, main.Patron);
		ParticleSystem pellets = GameObject.Find("ShotGunProjectile(Clone)").GetComponent<ParticleSystem>();
		Enemy shopper = Character("Shopper");
		var events = new ParticleCollisionEvent[7];
		for (int i = 0; i < 7; i++) events[i].intersection = shopper.Rig[1].position;
		pellets.Collide(shopper.Rig[1].gameObject, events);
		Assert.Equal(100 - 7 * 50, shopper.Hp);
		Assert.Equal(3, shopper._DamageType);
		Assert.Equal(7, Count("SmallBlood(Clone)"));
		Assert.Equal(1, Count("BloodSpletters(Clone)"));
		// One sound for the shot plus one for each of the seven pellet contacts.
		Assert.Equal(1 + 7, Count("One shot audio"));
		// The money object is not a body part, so no blood is spawned; the zero also relies on the
		// count above having cleared the seven earlier clones.
		pellets.Collide(shopper.Money, events);
		Assert.Equal(0, Count("SmallBlood(Clone)"));
	}

	/// <summary>
	/// A hit to -10 with kind 3 kills the shopper, and the test checks the whole death at once. The
	/// DeadArea detaches and is marked Second with the hero as its Enemy. All five blood holes show
	/// and Body[4] hides. Exactly one body part is active: it is unparented, moving at (4, 6, 7),
	/// and its two mesh parts are hidden. The ragdoll root turns dynamic, the money drops loose and
	/// usable, movement and animation stop, and the first kill saves Kill=1 and unlocks Killer.
	/// </summary>
	[Fact]
	public void KillRunsEveryStageDropsAndCleansUp()
	{
		Build(2, "Optimization=1");
		Enemy shopper = Character("Shopper");
		EnemyController controller = shopper.GetComponent<EnemyController>();
		Hit(shopper, hero, 3, -10);
		Assert.True(shopper.Dead);
		Reaction area = shopper.DeadArea.GetComponent<Reaction>();
		Assert.True(shopper.DeadArea.activeSelf && area.Second && area.Enemy == hero && shopper.DeadArea.transform.parent == null);
		for (int i = 0; i < 5; i++) Assert.True(shopper.BloodHole[i].activeSelf);
		Assert.False(shopper.Body[4].activeSelf);
		Assert.True(shopper.BloodSpray[2].activeSelf);
		int part = System.Array.FindIndex(shopper.BodyPartGO, g => g.activeSelf);
		Assert.Null(shopper.BodyPartT[part].parent);
		Assert.Equal(new Vector3(4, 6, 7), shopper.BodyPartGO[part].GetComponent<Rigidbody>().velocity);
		Assert.False(shopper.Body[part].activeSelf || shopper.BodyAdd[part].activeSelf);
		Assert.False(shopper.Rig[0].GetComponent<Rigidbody>().isKinematic);
		Assert.True(shopper.Money.activeSelf && shopper.Money.GetComponent<Info>().enabled && shopper.Money.transform.parent == null);
		Assert.False(shopper.GetComponent<CharacterController>().enabled || shopper.GetComponent<Animator>().enabled);
		Assert.True(controller.Block);
		Assert.True(Achieved("Killer"));
		Assert.Equal(1, PlayerPrefs.GetInt("Kill"));
		Assert.NotNull(GameObject.Find("BloodExp(Clone)"));
		// The clock is cumulative: the floor pools show by 1.6 s. By 4.1 s they have grown to at
		// least 0.3 and are unparented, the tag is cleared and the controller is off. By 31.1 s
		// the character is destroyed, so it compares equal to null, and a BloodBoom is left
		// behind.
		Engine.Run(1.6f);
		Assert.True(shopper.BloodFloor[0].activeSelf && shopper.BloodFloor[1].activeSelf);
		Engine.Run(2.5f);
		Assert.True(shopper.BloodFloor[0].transform.localScale.x >= 0.3f);
		Assert.Null(shopper.BloodFloor[0].transform.parent);
		Assert.Equal("Untagged", shopper.tag);
		Assert.False(controller.enabled);
		Engine.Run(27);
		Assert.True(shopper == null);
		Assert.NotNull(GameObject.Find("BloodBoom(Clone)"));
	}

	/// <summary>
	/// At 80 hp the first cut shows, a first-stage DeadArea opens and the controller turns
	/// aggressive, with no blood holes yet. At 60 the second cut shows and the face switches to
	/// Emotional[0]. At 20 the fourth cut and Emotional[1] appear. At 0 the shopper dies.
	/// </summary>
	[Fact]
	public void EachHpThresholdRunsItsOwnStage()
	{
		Build(4);
		Enemy shopper = Character("Shopper");
		Hit(shopper, hero, 5, 80);
		Assert.True(shopper.BloodСut[0].activeSelf && !shopper.BloodСut[1].activeSelf);
		Assert.False(shopper.BloodHole[0].activeSelf);
		Assert.NotSame(shopper.Emotional[0], shopper.Body[4].GetComponent<Renderer>().sharedMaterial);
		Assert.True(shopper.DeadArea.activeSelf && !shopper.DeadArea.GetComponent<Reaction>().Second);
		Assert.True(shopper.GetComponent<EnemyController>().Agressiv);
		Hit(shopper, hero, 5, 60);
		Assert.Same(shopper.Emotional[0], shopper.Body[4].GetComponent<Renderer>().sharedMaterial);
		Assert.True(shopper.BloodСut[1].activeSelf && !shopper.BloodСut[2].activeSelf);
		Hit(shopper, hero, 5, 20);
		Assert.Same(shopper.Emotional[1], shopper.Body[4].GetComponent<Renderer>().sharedMaterial);
		Assert.True(shopper.BloodСut[3].activeSelf && !shopper.Dead);
		Hit(shopper, hero, 5, 0);
		Assert.True(shopper.Dead && shopper.Body[4].activeSelf);
		// Killed with kind 2 instead of kind 5, the walker loses Body[4], leaves no active body
		// part and shows BloodHole[4].
		Enemy walker = Character("Walker");
		Hit(walker, hero, 2, 0);
		Assert.False(walker.Body[4].activeSelf);
		Assert.DoesNotContain(walker.BodyPartGO, g => g.activeSelf);
		Assert.True(walker.BloodHole[4].activeSelf);
		// Setting _Burn lights the fire on the next frame. In that single frame hp ends at -50,
		// and the fire renderers take the character's Color.
		walker._Burn = true;
		Engine.Frame(0.02f);
		Assert.True(walker.Burning.activeSelf);
		Assert.Equal(-50, walker.Hp);
		Assert.Equal(walker.Color, walker.FireColor[0].GetComponent<Renderer>().material.color);
	}

	/// <summary>
	/// Each pass starts one kill short of a milestone (24, 99, 499). The shopper kill makes 25, 100
	/// or 500 and unlocks Meat, Crazy or DeathMaster, and the walker kill keeps counting past it.
	/// </summary>
	[Fact]
	public void KillCountersUnlockAtTheirMilestones()
	{
		foreach ((int before, string achievement) in new[] { (24, "Meat"), (99, "Crazy"), (499, "DeathMaster") })
		{
			Build(1, "Kill=" + before);
			Hit(Character("Shopper"), hero, 1, 0);
			Assert.True(Achieved(achievement));
			Assert.Equal(before + 1, PlayerPrefs.GetInt("Kill"));
			Hit(Character("Walker"), hero, 1, 0);
			Assert.Equal(before + 2, PlayerPrefs.GetInt("Kill"));
		}
		// Only kills by the hero count: a walker killing the shopper leaves Kill at 24 and unlocks
		// nothing.
		Build(1, "Kill=24");
		Hit(Character("Shopper"), Character("Walker").gameObject, 1, 0);
		Assert.False(Achieved("Meat") || Achieved("Killer"));
		Assert.Equal(24, PlayerPrefs.GetInt("Kill"));
	}

	/// <summary>
	/// One pass with a wound (hp 80) and one with a kill (hp 0), both by a bandit. The walker,
	/// placed 3 units from the shopper, walks at 2.5 before the hit and runs at 5 after it. A wound
	/// turns it on the hero; a kill turns it on the bandit.
	/// </summary>
	[Fact]
	public void WitnessesReactAndTurnOnTheKiller()
	{
		foreach (float hp in new[] { 80f, 0f })
		{
			Build();
			main.BanditsF();
			Engine.Frame(0.02f);
			GameObject bandit = GameObject.Find("Bandit");
			Enemy shopper = Character("Shopper");
			EnemyController walker = Character("Walker").GetComponent<EnemyController>();
			walker.transform.position = shopper.transform.position + new Vector3(0, 0, 3);
			Engine.Frame(0.02f);
			Assert.Equal(2.5f, walker.GetComponent<NavMeshAgent>().speed);
			Hit(shopper, bandit, 1, hp);
			Engine.Frame(0.02f);
			Assert.Equal(5, walker.GetComponent<NavMeshAgent>().speed);
			Assert.Same(hp > 0 ? hero : bandit, walker.player);
		}
	}

	/// <summary>
	/// Taking Telega 0 sets Forse on the cart hand, removes the cart from the scene and places the
	/// hero at (4, 0, 1). After 0.2 s of walking, NoDamage is off. A shopper placed 1.5 units ahead
	/// then loses 20 hp and falls as a ragdoll. After 2.1 s its controller, animator and agent are
	/// back on and the rig is kinematic again. Putting the cart back detaches the cart hand.
	/// </summary>
	[Fact]
	public void CartKnocksShoppersDownAndTheyGetUp()
	{
		Build();
		player.TelegaUnVisibleF(GameObject.Find("Telega 0"));
		Assert.True(player.TelegaVizible && player.TelegaHand.GetComponent<Damage>().Forse);
		Assert.Null(GameObject.Find("Telega 0"));
		Assert.Equal(new Vector3(4, 0, 1), hero.transform.position);
		Input.Press(KeyCode.W);
		Engine.Run(0.2f);
		Assert.False(player.TelegaHand.GetComponent<Damage>().NoDamage);
		Enemy shopper = Character("Shopper");
		shopper.transform.position = hero.transform.position + hero.transform.forward * 1.5f;
		Engine.Frame(0.02f);
		Input.Release(KeyCode.W);
		Assert.Equal(100 - 20, shopper.Hp);
		EnemyController controller = shopper.GetComponent<EnemyController>();
		Assert.False(controller.enabled || shopper.GetComponent<Animator>().enabled);
		Assert.True(shopper.GetComponent<StairDismount>().Fall);
		Assert.False(shopper.Rig[0].GetComponent<Rigidbody>().isKinematic);
		Engine.Run(2.1f);
		Assert.True(controller.enabled && shopper.GetComponent<Animator>().enabled && shopper.GetComponent<NavMeshAgent>().enabled);
		Assert.True(shopper.Rig[0].GetComponent<Rigidbody>().isKinematic);
		Assert.False(controller.Block);
		player.TelegaVisibleF();
		Assert.False(player.TelegaVizible || player.TelegaHand.GetComponent<Damage>().Forse);
		Assert.Null(player.TelegaHandT.parent);
	}

	/// <summary>
	/// Before any hit, the shopper's right-hand IK target sits on its cart. An 85 hp hit makes it
	/// let go, and within 1.5 s it takes the Pistol as WeaponType 4. By 3.5 s it is within 8 units
	/// of the hero with Armed at 3, and its bullet names it as Master. The untouched walker is at
	/// (-8, 0, 12) at 3.5 s and at (-8, 0, 5) at 8.5 s.
	/// </summary>
	[Fact]
	public void ShopperArmsItselfChasesAndShoots()
	{
		Build();
		Enemy shopper = Character("Shopper");
		EnemyController controller = shopper.GetComponent<EnemyController>();
		GameObject pistol = GameObject.Find("Pistol");
		Animator hands = shopper.GetComponent<Animator>();
		Assert.Equal(GameObject.Find("Shopper cart").transform.position, hands.GetIKPosition(AvatarIKGoal.RightHand));
		Hit(shopper, hero, 1, 85);
		Engine.Run(1.5f);
		Assert.NotEqual(GameObject.Find("Shopper cart").transform.position, hands.GetIKPosition(AvatarIKGoal.RightHand));
		Assert.Same(pistol, shopper.CurWeapon);
		Assert.Equal(4, controller.WeaponType);
		Assert.True(controller.Weapon.activeSelf && controller.FindedWeapon);
		Engine.Run(2);
		Assert.True(Vector3.Distance(shopper.transform.position, hero.transform.position) < 8);
		Assert.Equal(3, shopper.GetComponent<Animator>().GetInteger("Armed"));
		GameObject bullet = GameObject.Find("PistolProjectile(Clone)");
		Assert.Same(shopper.gameObject, bullet.GetComponent<Damage>().Master);
		EnemyController walker = Character("Walker").GetComponent<EnemyController>();
		Assert.True(Vector3.Distance(new Vector3(-8, 0, 12), walker.transform.position) < 0.01f);
		Engine.Run(5);
		Assert.True(Vector3.Distance(new Vector3(-8, 0, 5), walker.transform.position) < 0.01f);
	}

	/// <summary>
	/// The test uses three fresh scenes. Moved to (20, 0, 5), the shopper marks FindedWeapon but
	/// keeps WeaponType 0, and the Pistol stays put. An armed shopper 1.5 units from the origin
	/// gets stopping distance 5, and within 1.1 s it blocks and stops at speed 0.
	/// </summary>
	[Fact]
	public void ShopperIgnoresFarWeaponsAndBacksOffWithAGun()
	{
		Build();
		Enemy shopper = Character("Shopper");
		EnemyController controller = shopper.GetComponent<EnemyController>();
		shopper.transform.position = new Vector3(20, 0, 5);
		Hit(shopper, hero, 1, 85);
		Engine.Run(0.5f);
		Assert.True(controller.FindedWeapon);
		Assert.Equal(0, controller.WeaponType);
		Assert.NotNull(GameObject.Find("Pistol"));
		Build();
		shopper = Character("Shopper");
		controller = shopper.GetComponent<EnemyController>();
		Hit(shopper, hero, 1, 85);
		Engine.Run(1.5f);
		shopper.transform.position = new Vector3(0, 0, 1.5f);
		NavMeshAgent agent = shopper.GetComponent<NavMeshAgent>();
		Engine.Frame(0.02f);
		Assert.Equal(5, agent.stoppingDistance);
		Engine.Run(1.1f);
		Assert.True(controller.Block);
		Assert.Equal(0, agent.speed);
		Build();
		// The results are discarded; these calls clear the named objects from the scene before the
		// bandits appear.
		Count("Pistol");
		Count("Bat");
		main.BanditsF();
		controller = GameObject.Find("Bandit").GetComponent<EnemyController>();
		controller.transform.position = new Vector3(0, 0, -5);
		Engine.Run(0.5f);
		Assert.True(controller.FindedWeapon && controller.Agro);
	}

	/// <summary>
	/// Kind 9 at hp 0 makes the armed shopper drop its gun as a loose pickup: retagged Weapon,
	/// unparented, dynamic, with a solid box collider, NoDamage set and its sphere collider on. The
	/// hero then takes it as weapon 4 with 10 rounds. Two seconds after this kill, no floor blood
	/// is active.
	/// </summary>
	[Fact]
	public void DisarmedShopperDropsItsGunAndSuctionKills()
	{
		Build();
		Enemy shopper = Character("Shopper");
		EnemyController controller = shopper.GetComponent<EnemyController>();
		Hit(shopper, hero, 1, 85);
		Engine.Run(1.5f);
		GameObject gun = controller.Weapon;
		Hit(shopper, hero, 9, 0);
		Assert.Equal("Weapon", gun.tag);
		Assert.Null(gun.transform.parent);
		Assert.False(gun.GetComponent<Rigidbody>().isKinematic || gun.GetComponent<BoxCollider>().isTrigger);
		Assert.True(gun.GetComponent<Damage>().NoDamage && gun.GetComponent<SphereCollider>().enabled);
		Assert.Same(hero, controller.AllWeapons[0].GetComponent<Damage>().Master);
		player.WeaponTake(gun);
		Assert.Equal((4, 10), (main.iWeapon, main.Patron));
		Engine.Run(2);
		Assert.False(shopper.BloodFloor[0].activeSelf);

		// Kind 7 at 60 hp puts the walker into state 31, blocked and MedicalReady. The
		// MedicalStart and MedicalEnd messages then run the suction: one spray shows, and by 1.6 s
		// a detached pool is growing. The walker dies on the frame after MedicalEnd, Obser goes
		// from 14 to 15 and unlocks Cleaner, and the pools are gone 2 s later.
		Build(6, "Obser=14");
		Enemy walker = Character("Walker");
		Hit(walker, hero, 7, 60);
		Assert.Equal(31, walker.GetComponent<EnemyController>().DeafulState);
		Assert.True(walker.GetComponent<EnemyController>().Block && walker.MedicalReady);
		walker.gameObject.SendMessage("MedicalStart");
		Assert.Single(walker.BloodSpray, g => g.activeSelf);
		Engine.Run(1.6f);
		GameObject pool = System.Array.Find(walker.BloodFloor, g => g.activeSelf);
		Assert.Null(pool.transform.parent);
		Assert.True(pool.transform.localScale.x > 0.01f);
		walker.gameObject.SendMessage("MedicalEnd");
		Engine.Frame(0.02f);
		Assert.True(walker.Dead);
		Assert.True(Achieved("Cleaner"));
		Assert.Equal(15, PlayerPrefs.GetInt("Obser"));
		Engine.Run(2);
		Assert.False(walker.BloodFloor[0].activeSelf);
	}
}
