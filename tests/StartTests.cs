/*
 * Checks startup. The loading scene sets the screen from the RS preference, cycles the staff
 * pictures and then loads FamilyBuy. A built store gives the hero a costume, face and shopping
 * list, and shows money and ammo on the HUD. The tests also cover cheat settings, outfit keys, lit
 * items, both cameras and rotating effects. Costumes gives the iCharacter expected for each
 * HeroId.
 */
using UnityEngine;
using Xunit;

public class StartTests : Store
{
	static readonly int[] Costumes = { 0, 25, 43, 44, 45, 46, 47, 48, 0 };

	/// <summary>
	/// RS 3 with DinamicShadow gives 1280×720 fullscreen within 0.5 s while Staff_1 shows. By 4.1 s
	/// FamilyBuy is loaded with a Player and the load screen is gone.
	/// </summary>
	[Fact]
	public void LoadingScreenCyclesTheStaffAndLoadsTheStore()
	{
		Engine.Clear();
		PlayerPrefs.DeleteAll();
		PlayerPrefs.SetInt("RS", 3);
		PlayerPrefs.SetInt("DinamicShadow", 1);
		Scenes.Register();
		Scenes.Loading();
		Engine.Run(0.5f);
		Assert.True(GameObject.Find("Staff_1").activeSelf);
		Assert.Null(GameObject.Find("Staff_2"));
		Assert.Equal((1280, 720, true), (Screen.width, Screen.height, Screen.fullScreen));
		Engine.Run(3.6f);
		Assert.Equal("FamilyBuy", Scenes.Loaded);
		Assert.NotNull(GameObject.FindGameObjectWithTag("Player"));
		Assert.Null(GameObject.Find("Loadscreen"));
	}

	[Fact]
	public void LoadingScreenResolutionTableAndFallbacks()
	{
		// RS unset gives 800×600 and 9 gives 1920×1080, while 10 and 11 both give 1600×1200, all
		// windowed.
		foreach ((int rs, int width, int height) in new[] { (0, 800, 600), (9, 1920, 1080), (10, 1600, 1200), (11, 1600, 1200) })
		{
			Engine.Clear();
			PlayerPrefs.DeleteAll();
			if (rs > 0) PlayerPrefs.SetInt("RS", rs);
			Scenes.Loading();
			Engine.Frame(0.02f);
			Assert.Equal((width, height, false), (Screen.width, Screen.height, Screen.fullScreen));
		}
	}

	[Fact]
	public void HeroGetsCostumeFaceAndShoppingList()
	{
		Build(7, "_Language=1");
		Assert.Equal(Costumes[player.HeroId], heroEnemy.iCharacter);
		Assert.True(heroEnemy.CharacterAddGO[heroEnemy.iCharacter].activeSelf);
		Assert.Single(heroEnemy.CharacterAddGO, g => g.activeSelf);
		Assert.Same(heroEnemy.textures[2 * player.HeroId + 1], heroEnemy.Emotional[1].mainTexture);
		Assert.NotEqual(0, heroEnemy.iCharacter);
		Assert.Equal("Золотой унитаз", player.SpisokStrFull[0]);
		for (int j = 0; j < 5; j++)
		{
			Assert.Equal(player.SpisokStrFull[player.iSpisok[j]], player.SpisokUI[j].text);
			Assert.Equal(player.SpisokUI[j].text, player.SpisokStart[j].text);
			Assert.Same(player.BuyTelega[player.iSpisok[j]], player.SpisokTelega[j]);
		}
		for (int i = 0; i < 24; i++)
		{
			Assert.Equal(System.Array.IndexOf(player.iSpisok, i) >= 0, GameObject.Find("Goods " + i) != null);
		}
	}

	[Fact]
	public void HudKeyTogglesTheHudAndTextsShowMoneyAndAmmo()
	{
		Build();
		Assert.Equal("5000", main.MoneyTxt.text);
		Assert.Equal("", main.PatronTxt.text);
		Tap(KeyCode.H);
		Assert.False(main.GetComponent<MainUI>().Interface.activeSelf);
		Tap(KeyCode.H);
		Assert.True(main.GetComponent<MainUI>().Interface.activeSelf);
		Hold(4, 12);
		main.Money = 4321;
		Engine.Frame(0.02f);
		Assert.Equal(("4321", "12"), (main.MoneyTxt.text, main.PatronTxt.text));
		Hold(7, 12);
		Engine.Frame(0.02f);
		Assert.Equal("", main.PatronTxt.text);
	}

	[Fact]
	public void CheatsGiveEndlessAmmoAndMillions()
	{
		// EndlessAmmo leaves 999 rounds after firing from 3, and Millioner shows 1000000.
		Build(1, "EndlessAmmo=1 Millioner=1");
		Hold(4, 3);
		main.Fire();
		Engine.Frame(0.02f);
		Assert.Equal((999, "1000000"), (main.Patron, main.MoneyTxt.text));
	}

	[Fact]
	public void PlusAndMinusChangeOutfitsWithinTheClamp()
	{
		Build();
		heroEnemy.iCharacter = 68;
		Tap(KeyCode.Plus);
		Assert.Equal(69, heroEnemy.iCharacter);
		Assert.True(heroEnemy.Satana.activeSelf);
		Tap(KeyCode.Plus);
		Assert.Equal(69, heroEnemy.iCharacter);
		Tap(KeyCode.Minus);
		Assert.True(heroEnemy.CharacterAddGO[68].activeSelf && !heroEnemy.CharacterAddGO[69].activeSelf);
		Assert.Same(heroEnemy.CharacterMat[68], heroEnemy.BodyPartGO[0].GetComponent<Renderer>().sharedMaterial);
		Enemy shopper = Character("Shopper");
		Tap(KeyCode.Minus);
		Assert.Equal(0, shopper.iCharacter);
		shopper.iCharacter = 2;
		Tap(KeyCode.Plus);
		Assert.Equal(2, shopper.iCharacter);
	}

	[Fact]
	public void ItemsLightUpAndGoDark()
	{
		// Taking Telega 0 switches Telega 1 from its first to its second material and untags it.
		Build(3);
		GameObject cart = GameObject.Find("Telega 1");
		Info info = cart.GetComponent<Info>();
		Assert.Same(info.Materials[0], cart.GetComponent<Renderer>().sharedMaterial);
		player.TelegaUnVisibleF(GameObject.Find("Telega 0"));
		Assert.Same(info.Materials[1], cart.GetComponent<Renderer>().sharedMaterial);
		Assert.Equal("Untagged", cart.tag);
	}

	/// <summary>
	/// One frame of Mouse X 90 orbits the main camera to (-4, 2, 0), looking toward +x, and with
	/// Block set it ignores the mouse. With the hero at (-6, 0, 0), FollowCamera turns faceLeft,
	/// closes in and looks at the hero within 2 s.
	/// </summary>
	[Fact]
	public void CamerasFollowTheHero()
	{
		Build();
		Input.SetAxis("Mouse X", 90);
		Engine.Frame(0.02f);
		Input.SetAxis("Mouse X", 0);
		Transform camera = GameObject.FindGameObjectWithTag("MainCamera").transform;
		Assert.True(Vector3.Distance(new Vector3(-4, 2, 0), camera.position) < 0.01f);
		Assert.True(camera.forward.x > 0.8f);
		camera.GetComponent<CameraCtrl>().Block = true;
		Input.SetAxis("Mouse X", 90);
		Engine.Frame(0.02f);
		Assert.True(Vector3.Distance(new Vector3(-4, 2, 0), camera.position) < 0.01f);
		Transform follow = GameObject.Find("FollowCamera").transform;
		hero.transform.position = new Vector3(-6, 0, 0);
		float before = Vector3.Distance(follow.position, hero.transform.position);
		Engine.Run(2);
		Assert.True(follow.GetComponent<FollowTarget>().faceLeft);
		Assert.True(Vector3.Distance(follow.position, hero.transform.position) < before);
		Assert.True(Vector3.Dot(follow.forward, hero.transform.position - follow.position) > 0);
	}

	/// <summary>
	/// The thrown disk turns about 100° around its own y axis in 0.2 s. A GunHole turns away from
	/// identity on its first frame, then holds that rotation with forward kept along +z.
	/// </summary>
	[Fact]
	public void EffectsTurn()
	{
		Build(5);
		Hold(11, 5);
		main.Fire();
		Transform disk = GameObject.Find("DiskoProjectile(Clone)").transform;
		Quaternion thrown = disk.rotation;
		Engine.Run(0.2f);
		Assert.True(Quaternion.Angle(thrown * Quaternion.Euler(0, 100, 0), disk.rotation) < 1);
		main.GunHoleF(Vector3.zero, Quaternion.identity);
		Engine.Frame(0.02f);
		Transform hole = GameObject.Find("GunHole(Clone)").transform;
		Quaternion turned = hole.rotation;
		Engine.Run(0.1f);
		Assert.NotEqual(Quaternion.identity, turned);
		Assert.Equal(turned, hole.rotation);
		Assert.True(Mathf.Abs(hole.forward.z - 1) < 1e-4f);
	}
}
