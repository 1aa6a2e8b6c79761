/*
 * Builds the object graphs of two scenes in code and registers the builders under their scene
 * names in Engine.Scenes, so the engine can construct a scene by name. Loading makes the loading
 * screen, and Store makes the shop: shared blood materials and prefabs, the Main object with the
 * effect, audio, timer, pool and UI components, the HUD, the hero with fourteen hand weapons and a
 * cart, doors, cameras, 24 goods, two carts, two floor weapons and four armed characters. Every
 * object comes from Obj, which parents and places it, or from Mesh, which also adds a renderer
 * with a material of the same name. Store fills the static material arrays and BloodExp before it
 * calls Character, which copies them into each Enemy.
 */
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;

/// <summary>
/// The host's part: builds the loading screen and the store as Unity would load them from their
/// scenes. Art is a blank placeholder: plain objects, materials and clips with names.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// Each builder sets this first, so it names the scene whose construction began last; Program
	/// waits until it reads FamilyBuy.
	/// </summary>
	public static string Loaded;

	/// <summary>
	/// Must run before Engine is asked to build a scene by name.
	/// </summary>
	public static void Register()
	{
		Engine.Scenes["Loadscreen"] = Loading;
		Engine.Scenes["FamilyBuy"] = Store;
	}

	/// <summary>
	/// The parent is set before localPosition, so x, y, z are relative to the parent, or are world
	/// coordinates when parent is null; active false creates the object switched off.
	/// </summary>
	static GameObject Obj(string name, Transform parent = null, float x = 0, float y = 0, float z = 0, bool active = true)
	{
		var g = new GameObject(name);
		g.transform.parent = parent;
		g.transform.localPosition = new Vector3(x, y, z);
		g.SetActive(active);
		return g;
	}

	/// <summary>A placeholder mesh: an object with a renderer of its own material.</summary>
	static GameObject Mesh(string name, Transform parent = null, float x = 0, float y = 0, float z = 0, bool active = true)
	{
		GameObject g = Obj(name, parent, x, y, z, active);
		// Each placeholder gets a fresh Material named after it, so no two meshes share one.
		g.AddComponent<Renderer>().sharedMaterial = Mat(name);
		return g;
	}

	static Material Mat(string name)
	{
		return new Material { name = name };
	}

	/// <summary>
	/// Names count from 0: Mats(3, "Head") gives "Head 0", "Head 1" and "Head 2"; Meshes, Points
	/// and Labels name their objects the same way.
	/// </summary>
	static Material[] Mats(int n, string name)
	{
		var m = new Material[n];
		for (int i = 0; i < n; i++) m[i] = Mat(name + " " + i);
		return m;
	}

	/// <summary>
	/// Every mesh sits at the parent's origin; only the active flag is passed through.
	/// </summary>
	static GameObject[] Meshes(int n, string name, Transform parent, bool active)
	{
		var g = new GameObject[n];
		for (int i = 0; i < n; i++) g[i] = Mesh(name + " " + i, parent, 0, 0, 0, active);
		return g;
	}

	static Transform[] Points(int n, string name, Transform parent)
	{
		var t = new Transform[n];
		for (int i = 0; i < n; i++) t[i] = Obj(name + " " + i, parent).transform;
		return t;
	}

	/// <summary>
	/// One Text per line of a list, each on its own named child object.
	/// </summary>
	static Text[] Labels(int n, string name, Transform parent)
	{
		var t = new Text[n];
		for (int i = 0; i < n; i++) t[i] = Obj(name + " " + i, parent).AddComponent<Text>();
		return t;
	}

	/// <summary>
	/// Passes a bare named object to Engine.Prefab and returns its transform, the form the effect
	/// fields and F3DPool.Spawn take.
	/// </summary>
	static Transform Prefab(string name)
	{
		return Engine.Prefab(new GameObject(name)).transform;
	}

	static AudioClip Clip(string name)
	{
		return new AudioClip { name = name };
	}

	/// <summary>
	/// Makes an object an item: sets its tag, adds a box collider and an Info with its Type and two
	/// materials, the plain one and one named with " lit". It returns the Info so callers can set
	/// the rest.
	/// </summary>
	static Info Item(GameObject g, int type, string tag)
	{
		g.tag = tag;
		g.AddComponent<BoxCollider>();
		Info info = g.AddComponent<Info>();
		info.Type = type;
		info.Materials = new[] { Mat(g.name), Mat(g.name + " lit") };
		return info;
	}

	/// <summary>
	/// The five Staff meshes are created inactive under the screen object.
	/// </summary>
	public static void Loading()
	{
		Loaded = "Loadscreen";
		Loadscreen screen = Obj("Loadscreen").AddComponent<Loadscreen>();
		screen.Staff_1 = Mesh("Staff_1", screen.transform, 0, 0, 0, false);
		screen.Staff_2 = Mesh("Staff_2", screen.transform, 0, 0, 0, false);
		screen.Staff_3 = Mesh("Staff_3", screen.transform, 0, 0, 0, false);
		screen.Staff_4 = Mesh("Staff_4", screen.transform, 0, 0, 0, false);
		screen.Staff_5 = Mesh("Staff_5", screen.transform, 0, 0, 0, false);
	}

	/// <summary>
	/// Character hands these same arrays to every Enemy, so all characters share one set of
	/// materials.
	/// </summary>
	static Material[] HeadMat, SpineMat, RanaMat, KishkiMat, BloodHoleMat;
	static GameObject BloodExp;

	/// <summary>
	/// A character with every part that Enemy and EnemyController index; armed ones hold the
	/// weapons of AllWeapons in the right hand.
	/// </summary>
	static Enemy Character(string name, string tag, Transform parent, float x, float z, int outfits, GameObject main, bool armed)
	{
		// The root sits at (x, 0, z) under parent; the tag is how others find it, Player for the
		// hero and EnemyMain for the rest.
		GameObject root = Obj(name, parent, x, 0, z);
		root.tag = tag;
		Enemy enemy = root.AddComponent<Enemy>();
		root.AddComponent<Animator>();
		root.AddComponent<CharacterController>();
		root.AddComponent<Ik>();
		root.AddComponent<StairDismount>();
		root.AddComponent<RagdollHelper>();
		EnemyController controller = root.AddComponent<EnemyController>();
		root.AddComponent<NavMeshAgent>();
		enemy.Hp = 100;
		enemy.Main = main.GetComponent<F3DFXController>();
		// Five bones in a fixed order, 0 Hips, 1 Spine, 2 ArmL, 3 ArmR, 4 Head; weapons later hang
		// on Rig[3], the right arm.
		enemy.Rig = new Transform[5];
		string[] bones = { "Hips", "Spine", "ArmL", "ArmR", "Head" };
		// Local positions, one row per bone, e.g. the head at (0, 1.7, 0).
		float[,] at = { { 0, 1, 0 }, { 0, 1.3f, 0 }, { -0.4f, 1.4f, 0 }, { 0.4f, 1.4f, 0 }, { 0, 1.7f, 0 } };
		for (int i = 0; i < 5; i++)
		{
			GameObject bone = Obj(bones[i], root.transform, at[i, 0], at[i, 1], at[i, 2]);
			// Damage.OnTriggerEnter only takes Hp when the part it enters is tagged Enemy and has
			// an EnemyHolder pointing at a root other than its Master; kinematic bodies keep
			// physics from moving the bones.
			bone.tag = "Enemy";
			bone.AddComponent<EnemyHolder>().Enemy = root;
			bone.AddComponent<Rigidbody>().isKinematic = true;
			bone.AddComponent<SphereCollider>().radius = 0.25f;
			enemy.Rig[i] = bone.transform;
		}
		// The ragdoll is the same five transforms, so StairDismount makes exactly these bones
		// kinematic again when the body stands.
		enemy.RagdollArray = enemy.Rig;
		enemy.Body = Meshes(5, "Body", root.transform, true);
		enemy.BodyAdd = Meshes(4, "BodyAdd", root.transform, true);
		// FireColor holds the five Body meshes at 0 to 4 and the four BodyAdd meshes at 5 to 8, so
		// its length must stay the sum of the two.
		enemy.FireColor = new GameObject[9];
		enemy.Body.CopyTo(enemy.FireColor, 0);
		enemy.BodyAdd.CopyTo(enemy.FireColor, 5);
		// BodyPartT holds the transforms of the same three hidden parts, index for index.
		enemy.BodyPartGO = Meshes(3, "BodyPart", root.transform, false);
		enemy.BodyPartT = new Transform[3];
		for (int i = 0; i < 3; i++)
		{
			enemy.BodyPartGO[i].AddComponent<Rigidbody>().isKinematic = true;
			enemy.BodyPartT[i] = enemy.BodyPartGO[i].transform;
		}
		enemy.BloodFloor = Meshes(4, "BloodFloor", root.transform, false);
		enemy._BloodFloor = new Transform[4];
		for (int i = 0; i < 4; i++)
		{
			// Floor blood starts at a hundredth of full width in X and Z.
			enemy.BloodFloor[i].transform.localScale = new Vector3(0.01f, 1, 0.01f);
			enemy._BloodFloor[i] = enemy.BloodFloor[i].transform;
		}
		enemy.BloodHole = Meshes(10, "BloodHole", root.transform, false);
		enemy.BloodСut = Meshes(5, "BloodCut", root.transform, false);
		enemy.BloodSpray = Meshes(7, "BloodSpray", root.transform, false);
		enemy.BodyHoleChastiTela = Meshes(2, "BodyHole", root.transform, false);
		enemy.iBloodHole = new int[5];
		enemy.iBloodCut = new int[5];
		enemy.HeadMat = HeadMat;
		enemy.SpineMat = SpineMat;
		enemy.RanaMat = RanaMat;
		enemy.KishkiMat = KishkiMat;
		enemy.BloodHoleMat = BloodHoleMat;
		enemy.BloodExp = BloodExp;
		// outfits sets how many character materials and outfit meshes are made: 70 for the hero, 3
		// for the shopper and walker, 1 for the bandit and SWAT.
		enemy.CharacterMat = Mats(outfits, name + " outfit");
		enemy.CharacterAddGO = Meshes(outfits, "Outfit", root.transform, false);
		enemy.CharacterAddGO2 = Meshes(outfits, "Outfit2", root.transform, false);
		enemy.Satana = Mesh("Satana", root.transform, 0, 0, 0, false);
		enemy.Burning = Obj("Burning", root.transform, 0, 1, 0, false);
		enemy.Color = new Color(0.2f, 0.1f, 0.1f, 1);
		enemy.Money = Mesh("Money", root.transform, 0, 1, 0, false);
		enemy.Money.AddComponent<Rigidbody>().isKinematic = true;
		enemy.Money.AddComponent<Info>().enabled = false;
		// A hidden trigger sphere of radius 6 round the body, carrying the Reaction that makes
		// entering shoppers react.
		enemy.DeadArea = Obj("DeadArea", root.transform, 0, 1, 0, false);
		SphereCollider area = enemy.DeadArea.AddComponent<SphereCollider>();
		area.isTrigger = true;
		area.radius = 6;
		enemy.DeadArea.AddComponent<Reaction>();
		enemy.Emotional = Mats(2, name + " face");
		enemy.textures = new Texture[16];
		for (int i = 0; i < 16; i++) enemy.textures[i] = new Texture { name = "Face " + i };
		controller.Main = main;
		// Armed characters get eight entries, index 0 the fists and 1 to 7 weapons; unarmed ones
		// get only the fists. AllWeaponsT and Socket take the same length so the three arrays
		// share indexes.
		controller.AllWeapons = new GameObject[armed ? 8 : 1];
		controller.AllWeaponsT = new Transform[controller.AllWeapons.Length];
		controller.Socket = new Transform[controller.AllWeapons.Length];
		for (int i = 0; i < controller.AllWeapons.Length; i++)
		{
			// Each weapon hangs hidden 0.3 ahead of the right arm.
			GameObject weapon = Mesh(i == 0 ? "Fists" : "Weapon " + i, enemy.Rig[3], 0, 0, 0.3f, false);
			if (i > 0)
			{
				// Weapon i gets Info type i except weapon 7, which gets 13; weapons 1 to 3 get
				// Attak_Type 1 and distance 1.5, weapons 4 to 7 Attak_Type 3 and distance 8, each
				// with 10 rounds. E.g. i = 5 gives type 5, Attak_Type 3, distance 8.
				Info info = Item(weapon, i == 7 ? 13 : i, "Untagged");
				info.Attak_Type = i > 3 ? 3 : 1;
				info.Attak_Distanse = i > 3 ? 8 : 1.5f;
				info.Patron = 10;
				weapon.AddComponent<SphereCollider>().enabled = false;
			}
			// Item has already added a box collider for i above 0, and Hand reuses it.
			Hand(weapon, root, i);
			controller.AllWeapons[i] = weapon;
			controller.AllWeaponsT[i] = weapon.transform;
			// A socket 0.5 ahead of each weapon.
			controller.Socket[i] = Obj("Socket", weapon.transform, 0, 0, 0.5f).transform;
		}
		return enemy;
	}

	/// <summary>A weapon held in the hand: a trigger box, off until the swing, that deals Damage.</summary>
	static Damage Hand(GameObject weapon, GameObject master, int type)
	{
		// Reuses a box the object already has, such as the one Item adds, instead of adding a
		// second.
		BoxCollider box = weapon.GetComponent<BoxCollider>() ?? weapon.AddComponent<BoxCollider>();
		box.isTrigger = true;
		box.enabled = false;
		// Center 0.6 with depth 1.2 makes the box reach from the hand to 1.2 ahead along Z.
		box.center = new Vector3(0, 0, 0.6f);
		box.size = new Vector3(0.3f, 0.3f, 1.2f);
		// A kinematic body without gravity keeps the weapon from falling or being pushed.
		Rigidbody body = weapon.AddComponent<Rigidbody>();
		body.isKinematic = true;
		body.useGravity = false;
		Damage damage = weapon.AddComponent<Damage>();
		damage.Master = master;
		// Type 0, the fists, deals 10 with DamageType 1; any other type deals 40 with DamageType
		// 5, e.g. Hand(weapon, root, 3) gives uron 40.
		damage.uron = type == 0 ? 10 : 40;
		damage.DamageType = type == 0 ? 1 : 5;
		return damage;
	}

	static void Route(EnemyController walker, Vector3 a, Vector3 b)
	{
		// Each checkpoint's Next points at the other, so following getNext alternates A, B, A and
		// so on; the walker's chekpoint starts at A.
		Checkpoint first = Obj("Checkpoint A", null, a.x, a.y, a.z).AddComponent<Checkpoint>();
		Checkpoint second = Obj("Checkpoint B", null, b.x, b.y, b.z).AddComponent<Checkpoint>();
		first.Next = second.transform;
		second.Next = first.transform;
		walker.chekpoint = first.transform;
		walker.Walker = true;
		walker.AttakReaction = 2;
	}

	public static void Store()
	{
		Loaded = "FamilyBuy";
		HeadMat = Mats(4, "Head");
		SpineMat = Mats(4, "Spine");
		RanaMat = Mats(6, "Rana");
		KishkiMat = Mats(6, "Kishki");
		BloodHoleMat = Mats(10, "BloodHole");
		BloodExp = Prefab("BloodExp").gameObject;
		// BloodBoom is registered with Resources under that name rather than held in a field.
		Resources.Add("BloodBoom", Prefab("BloodBoom").gameObject);

		// Character reads F3DFXController off this object for every Enemy.Main, so Main must exist
		// before any character is built.
		GameObject main = Obj("Main");
		main.AddComponent<F3DTime>();
		main.AddComponent<F3DPool>();
		F3DAudioController audio = main.AddComponent<F3DAudioController>();
		audio.vulcanShot = Clip("VulcanShot");
		audio.vulcanHit = Clip("VulcanHit");
		audio.shotGunShot = Clip("ShotGunShot");
		audio.shotGunHit = Clip("ShotGunHit");
		audio.sniperShot = Clip("SniperShot");
		audio.railGunShot = Clip("RailGunShot");
		audio.railGunHit = Clip("RailGunHit");
		F3DFXController fx = main.AddComponent<F3DFXController>();
		MainUI ui = main.AddComponent<MainUI>();
		fx.Scene_Number = 1;
		fx.Money = 5000;
		fx.GunShoot = new int[7];
		// The HUD parent; MainUI.Interf_Change toggles this one object, which hides every element
		// under it, BuyList included.
		GameObject hud = Obj("Interface", main.transform);
		ui.Interface = hud;
		fx.MoneyTxt = Obj("MoneyTxt", hud.transform).AddComponent<Text>();
		fx.PatronTxt = Obj("PatronTxt", hud.transform).AddComponent<Text>();
		fx.Clock = Obj("Clock", hud.transform).AddComponent<Text>();
		fx.WeaponUI = Meshes(8, "WeaponUI", hud.transform, false);
		fx.PatronUI = Meshes(8, "PatronUI", hud.transform, false);
		fx.PistolProjectile = Prefab("PistolProjectile");
		fx.PistolMuzzle = Prefab("PistolMuzzle");
		fx.PistolImpact = Prefab("PistolImpact");
		fx.ShotGunProjectile = Prefab("ShotGunProjectile");
		fx.ShotGunMuzzle = Prefab("ShotGunMuzzle");
		fx.ShotGunImpact = Prefab("ShotGunImpact");
		fx.AvtomatProjectile = Prefab("AvtomatProjectile");
		fx.AvtomatMuzzle = Prefab("AvtomatMuzzle");
		fx.AvtomatImpact = Prefab("AvtomatImpact");
		fx.RPGProjectile = Prefab("RPGProjectile");
		fx.RPGMuzzle = Prefab("RPGMuzzle");
		fx.RPGImpact = Prefab("RPGImpact");
		fx.MedikalProjectile = Prefab("MedikalProjectile");
		fx.MedikalMuzzle = Prefab("MedikalMuzzle");
		fx.MedikalImpact = Prefab("MedikalImpact");
		fx.PingPongProjectile = Prefab("PingPongProjectile");
		fx.PingPongMuzzle = Prefab("PingPongMuzzle");
		fx.PingPongImpact = Prefab("PingPongImpact");
		fx.DiskoProjectile = Prefab("DiskoProjectile");
		fx.DiskoMuzzle = Prefab("DiskoMuzzle");
		fx.DiskoImpact = Prefab("DiskoImpact");
		fx.TeslaBeam = Prefab("TeslaBeam");
		fx.RPGFall = Prefab("RPGFall");
		fx.SmallBlood = Prefab("SmallBlood");
		fx.GunHole = Prefab("GunHole");
		fx.GunHoles = Prefab("GunHoles");
		// The rotation components go on the prefabs, so every spawned copy carries them.
		fx.DiskoProjectile.gameObject.AddComponent<MagicalFX.FX_Rotation>().Speed = new Vector3(0, 10, 0);
		fx.GunHole.gameObject.AddComponent<MagicalFX.FX_RandomRotation>().Rotation = new Vector3(0, 0, 180);
		// Pistol and automatic bullets get a trigger sphere and a Damage of 40, type 3, with no
		// Master; F3DPool.SpawnEnemy sets Master on each spawned copy.
		foreach (Transform bullet in new[] { fx.PistolProjectile, fx.AvtomatProjectile })
		{
			bullet.gameObject.AddComponent<SphereCollider>().isTrigger = true;
			Damage damage = bullet.gameObject.AddComponent<Damage>();
			damage.uron = 40;
			damage.DamageType = 3;
		}
		fx.ShotGunProjectile.gameObject.AddComponent<ParticleSystem>();
		F3DShotgun shotgun = fx.ShotGunProjectile.gameObject.AddComponent<F3DShotgun>();
		shotgun.SmallBlood = fx.SmallBlood;
		shotgun.BloodSpletters = Prefab("BloodSpletters");

		// Bandit and SWAT are built under these inactive parents later, so they stay out of the
		// scene until the parents are switched on.
		fx.Bandits = Obj("Bandits", null, 0, 0, -25, false);
		fx.PoliceOld = new[] { Mesh("Police car", null, 0, 0, -40) };
		fx.PoliceStart = new[] { Obj("Police", null, 0, 0, -35, false) };

		// The hero uses the shoppers' builder, tagged Player, with 70 outfits and only fists.
		Enemy hero = Character("Hero", "Player", null, 0, 0, 70, main, false);
		hero.Player = true;
		// With its EnemyController disabled, Reaction skips the hero when it enters a DeadArea.
		hero.GetComponent<EnemyController>().enabled = false;
		SimplePlayerController player = hero.gameObject.AddComponent<SimplePlayerController>();
		fx.Hero = hero.gameObject;
		player.Main = fx;
		player._MainUI = ui;
		Transform hand = hero.Rig[3];
		// Fourteen hand weapons on the right arm, only weapon 0 active, each with Hand's trigger
		// and Damage (10 for weapon 0, 40 for the rest) and a socket 0.5 ahead.
		fx.Weapon = new GameObject[14];
		fx.TurretSocket = new Transform[14];
		for (int i = 0; i < 14; i++)
		{
			fx.Weapon[i] = Mesh("Weapon " + i, hand, 0, 0, 0.3f, i == 0);
			Hand(fx.Weapon[i], hero.gameObject, i);
			fx.TurretSocket[i] = Obj("Socket", fx.Weapon[i].transform, 0, 0, 0.5f).transform;
		}
		// Rocket and Disk hang on weapons 8 and 11, so Weapon must hold at least twelve.
		fx.Rocket = Mesh("Rocket", fx.Weapon[8].transform, 0, 0, 0.5f, false);
		fx.Disk = Mesh("Disk", fx.Weapon[11].transform, 0, 0, 0.5f);
		fx.RPGPosRot = Obj("RPGPosRot", hero.transform, 0.5f, 0, 0.5f).transform;
		player.GunActivate = Meshes(16, "Gun", hero.transform, false);
		player.MiliWeapon = Meshes(5, "MiliWeapon", hand, false);
		player.NavMeshWeapon = Meshes(2, "NavMeshWeapon", hero.transform, false);
		player.lookObj = Points(20, "IK target", hero.transform);
		player.Pinok = Obj("Pinok", hero.transform, 0, 1, 0.3f);
		// The kick gets Hand's box and Damage, then its damage raised from the fists' 10 to 20.
		Damage kick = Hand(player.Pinok, hero.gameObject, 0);
		kick.uron = 20;
		player.TelegaHand = Mesh("TelegaHand", hero.transform, 0, 0, 1, false);
		player.TelegaHandT = player.TelegaHand.transform;
		// The cart's box is 1 wide, 0.8 high and 1 deep, centred 0.5 forward, so it spans Z 0 to 1
		// ahead of TelegaHand. Its Damage deals 20 of type 1 and leaves Forse off, so hits never
		// ragdoll.
		BoxCollider cart = player.TelegaHand.AddComponent<BoxCollider>();
		cart.isTrigger = true;
		cart.center = new Vector3(0, 0.4f, 0.5f);
		cart.size = new Vector3(1, 0.8f, 1);
		Damage ram = player.TelegaHand.AddComponent<Damage>();
		ram.Master = hero.gameObject;
		ram.uron = 20;
		ram.DamageType = 1;
		// 24 hidden in-cart meshes, as many as the goods and the entries of SpisokStrFull; the
		// list arrays hold five, as many as the SpisokUI labels.
		player.BuyTelega = Meshes(24, "In cart", player.TelegaHand.transform, false);
		player.SpisokTelega = new GameObject[5];
		player.iSpisok = new int[5];
		player.SpisokStrFull = new string[24];
		player.TelegaArea = Obj("TelegaArea", hero.transform, 0, 0, 0, false);
		player.TelegaAudio = Obj("TelegaAudio", hero.transform, 0, 0, 0, false);
		player.FootAudio = Obj("FootAudio", hero.transform);
		player.FootAudio.AddComponent<AudioSource>();
		player.m_FootstepSounds = new[] { Clip("Step 0"), Clip("Step 1"), Clip("Step 2") };
		player.BenzopilaAudio = Obj("BenzopilaAudio", hero.transform, 0, 0, 0, false);
		player.BenzopilaAudio.AddComponent<AudioSource>();
		player.BenzopilaClips = new[] { Clip("Benzopila 0"), Clip("Benzopila 1") };
		player.PlayerPosition = Obj("PlayerPosition").transform;
		player.MovePos = new Transform[8];
		// Offsets round PlayerPosition, the four axis directions 10 away and then four diagonals,
		// e.g. MovePos 4 at (-10, 0, 10).
		float[,] moves = { { 0, 10 }, { -10, 0 }, { 10, 0 }, { 0, -10 }, { -10, 10 }, { 10, 10 }, { 10, -10 }, { -10, -10 } };
		for (int i = 0; i < 8; i++) player.MovePos[i] = Obj("MovePos " + i, player.PlayerPosition, moves[i, 0], 0, moves[i, 1]).transform;
		player.BuyList = Obj("BuyList", hud.transform);
		player.BuyImg = Meshes(5, "BuyImg", player.BuyList.transform, false);
		player.SpisokUI = Labels(5, "SpisokUI", player.BuyList.transform);
		player.SpisokStart = Labels(5, "SpisokStart", Obj("StartList").transform);
		player.SatanaOrSanta = Meshes(8, "SatanaOrSanta", null, true);
		player.Win = Obj("Win", null, 0, 0, 0, false);
		// An inactive item at height 30, type 0, flagged Empty.
		player.Empty = Obj("Empty", null, 0, 30, 0, false);
		Item(player.Empty, 0, "Untagged").Empty = true;
		player.doors = new GameObject[2];
		// Doors 3 apart at x = -4.5, -1.5, 1.5 and 4.5, z = -30; the first two go to player.doors,
		// the other two only carry the Door tag.
		for (int i = 0; i < 4; i++)
		{
			GameObject door = Mesh("Door " + i, null, i * 3 - 4.5f, 0, -30);
			door.AddComponent<OpenDoor>();
			if (i < 2) player.doors[i] = door;
			else door.tag = "Door";
		}
		player.TelegaPlayerPosition = Obj("TelegaPlayerPosition", null, 4, 0, 1).transform;

		GameObject finish = Obj("Finish", null, 0, 1.5f, -30);
		finish.tag = "Finish";
		finish.AddComponent<BoxCollider>().size = new Vector3(4, 1, 1);

		// (0, 2, -4) is where CameraCtrl's defaults, height 2 and distance 4, put it behind the
		// hero at the origin before any mouse turn.
		GameObject camera = Obj("MainCamera", null, 0, 2, -4);
		camera.tag = "MainCamera";
		camera.AddComponent<CameraCtrl>().Target = hero.transform;
		FollowTarget follow = Obj("FollowCamera", null, 2, 1, 1).AddComponent<FollowTarget>();
		follow.Reset();
		follow.player = hero.transform;

		// Goods i sits at x = i - 11.5, z = 20, so the row runs from -11.5 to 11.5; it gets Type i
		// and Attak_Type 100 + 10i (Goods 3 gives 130), and Goods 20 and 21 also get SantaOrSatana
		// and two body meshes.
		for (int i = 0; i < 24; i++)
		{
			Info goods = Item(Mesh("Goods " + i, null, i - 11.5f, 0, 20), i, "Staff");
			goods.Activate = true;
			goods.Attak_Type = 100 + 10 * i;
			if (i == 20 || i == 21)
			{
				goods.SantaOrSatana = true;
				goods.BodyPart = Meshes(2, goods.name + " body", goods.transform, true);
			}
		}
		// Two carts tagged Telega at x 4 and 5, z 2.
		for (int i = 0; i < 2; i++)
		{
			Item(Mesh("Telega " + i, null, 4 + i, 0, 2), 0, "Telega");
		}
		// The pistol lies at (10, 0, 5) as type 4 with 12 rounds, distances 8 and 6 and Attak_Type
		// 3; the bat at (6, 0, 14) as type 1 with none.
		Weapon("Pistol", 4, 10, 5, 12, 8, 6, 3);
		Weapon("Bat", 1, 6, 14, 0, 1.5f, 1, 1);

		Enemy shopper = Character("Shopper", "EnemyMain", null, 6, 5, 3, main, true);
		EnemyController walker = Character("Walker", "EnemyMain", null, -8, 5, 3, main, true).GetComponent<EnemyController>();
		Route(walker, new Vector3(-8, 0, 5), new Vector3(-8, 0, 12));
		// The shopper's right hand is held on a cart mesh 1 up and 1 ahead of it.
		shopper.GetComponent<Ik>().ikActive = true;
		shopper.GetComponent<Ik>().TelegaHand = Mesh("Shopper cart", shopper.transform, 0, 1, 1).transform;
		// At local (0, 0) the bandit stands where the Bandits parent is, (0, 0, -25).
		EnemyController bandit = Character("Bandit", "EnemyMain", fx.Bandits.transform, 0, 0, 1, main, true).GetComponent<EnemyController>();
		bandit.Bandits = true;
		bandit.AgressivEnemy = true;
		bandit.Agressiv = true;
		EnemyController swat = Character("SWAT", "EnemyMain", fx.PoliceStart[0].transform, 0, 0, 1, main, true).GetComponent<EnemyController>();
		swat.SWAT = true;
		swat.Agressiv = true;
	}

	/// <summary>
	/// A floor pick-up tagged Weapon: Item's box plus a sphere collider and a kinematic body; the
	/// parameters go straight into the Info fields.
	/// </summary>
	static void Weapon(string name, int type, float x, float z, int patron, float attakDistanse, float stopingDistanse, int attakType)
	{
		GameObject weapon = Mesh(name, null, x, 0, z);
		Info info = Item(weapon, type, "Weapon");
		info.Patron = patron;
		info.Attak_Distanse = attakDistanse;
		info.Stoping_Distanse = stopingDistanse;
		info.Attak_Type = attakType;
		weapon.AddComponent<SphereCollider>();
		weapon.AddComponent<Rigidbody>().isKinematic = true;
	}
}
