/*
 * Tests the shopping loop. The hero takes a cart, then loads each of the five listed goods with
 * Staff_Funk followed by the TakeOff message, paying each item's Attak_Type price out of 5000.
 * Purchases open doors, bring the bandits and the police, and count toward achievements. Arriving
 * at the finish point with the full list in the cart wins. Buy wraps one purchase, and AtTheFinish
 * places the hero at (0, 0, -32) with a yaw and runs one frame.
 */
using UnityEngine;
using Xunit;

public class ShoppingTests : Store
{
	static GameObject Goods(int type)
	{
		return GameObject.Find("Goods " + type);
	}

	/// <summary>Loads the listed item into the cart; the loading clip's TakeOff event pays for it.</summary>
	void Buy(int j)
	{
		// iSpisok maps a list slot to a goods type. The frame lets the loading state (State 30)
		// begin before TakeOff pays.
		player.Staff_Funk(Goods(player.iSpisok[j]));
		Engine.Frame(0.02f);
		hero.SendMessage("TakeOff");
	}

	void AtTheFinish(float yaw)
	{
		hero.transform.position = new Vector3(0, 0, -32);
		hero.transform.rotation = Quaternion.Euler(0, yaw, 0);
		Engine.Frame(0.02f);
	}

	[Fact]
	public void ShoppingFillsTheCartPaysOpensDoorsAndCallsThePolice()
	{
		Build(1, "Buy=0");
		player.TelegaUnVisibleF(GameObject.Find("Telega 0"));
		int type = player.iSpisok[0];
		int price = Goods(type).GetComponent<Info>().Attak_Type;
		player.Staff_Funk(Goods(type));
		Engine.Frame(0.02f);
		Assert.Equal(30, animator.GetInteger("State"));
		Assert.True(player.BuyTelega[type].activeSelf && player.BuyImg[0].activeSelf && !player.BuyImg[1].activeSelf);
		hero.SendMessage("TakeOff");
		Assert.Equal(5000 - price, main.Money);
		Assert.Null(Goods(type));
		Assert.Equal(1, player.Buy);
		for (int j = 1; j < 4; j++) Buy(j);
		Assert.True(Quaternion.Angle(Quaternion.Euler(0, 90, 0), player.doors[1].transform.rotation) < 0.01f);
		Assert.True(main.Bandits.activeSelf);
		Assert.Equal(Quaternion.identity, GameObject.Find("Door 2").transform.rotation);
		Assert.False(main.PoliceStart[0].activeSelf || Achieved("Collect"));
		Buy(4);
		Assert.True(Quaternion.Angle(Quaternion.Euler(0, 90, 0), GameObject.Find("Door 3").transform.rotation) < 0.01f);
		player.doors[0].GetComponent<OpenDoor>().OpenDoorF();
		Assert.True(Quaternion.Angle(Quaternion.Euler(0, 90, 0), player.doors[0].transform.rotation) < 0.01f);
		Assert.True(main.PoliceStart[0].activeSelf && !main.PoliceOld[0].activeSelf);
		Assert.True(Achieved("Collect"));
		Assert.Equal(5, PlayerPrefs.GetInt("Buy"));
		Tap(KeyCode.Tab);
		Assert.False(player.BuyList.activeSelf);
		Tap(KeyCode.Tab);
		Assert.True(player.BuyList.activeSelf);
		Tap(KeyCode.H);
		Assert.False(main.GetComponent<MainUI>().Interface.activeSelf);
	}

	[Fact]
	public void UnlitItemsStayOutAndTheTwentiethPurchaseUnlocks()
	{
		Build(1, "Buy=19");
		Info goods = Goods(player.iSpisok[2]).GetComponent<Info>();
		goods.Activate = false;
		player.Staff_Funk(goods.gameObject);
		Assert.False(player.BuyTelega[goods.Type].activeSelf);
		Buy(3);
		Assert.True(Achieved("Shopogolik"));
		Buy(4);
		Assert.Equal(21, PlayerPrefs.GetInt("Buy"));
		Assert.False(main.Bandits.activeSelf);
	}

	/// <summary>
	/// Winning sets timeScale to 0, blocks the hero and camera, shows the cursor and the escape
	/// menu, and hides the HUD, but Tab and H still work.
	/// </summary>
	[Fact]
	public void HeroWinsAtTheFinishWithTheFullCart()
	{
		Build();
		Cursor.visible = false;
		player.TelegaUnVisibleF(GameObject.Find("Telega 0"));
		for (int j = 0; j < 5; j++) Buy(j);
		AtTheFinish(0);
		Assert.True(player.Win.activeSelf && player.Block);
		Assert.True(main.GetComponent<MainUI>().EscVisible && !main.GetComponent<MainUI>().Interface.activeSelf);
		Assert.True(GameObject.FindGameObjectWithTag("MainCamera").GetComponent<CameraCtrl>().Block);
		Assert.Equal(0, Time.timeScale);
		Assert.True(Cursor.visible);
		Tap(KeyCode.Tab);
		Assert.True(player.BuyList.activeSelf);
		Tap(KeyCode.H);
		Assert.False(main.GetComponent<MainUI>().Interface.activeSelf);
	}

	[Fact]
	public void WinNeedsTheListTheCartAndTheFinish()
	{
		Build();
		player.TelegaUnVisibleF(GameObject.Find("Telega 0"));
		for (int j = 0; j < 4; j++) Buy(j);
		AtTheFinish(0);
		Assert.False(player.Win.activeSelf);
		Buy(4);
		player.TelegaVisibleF();
		AtTheFinish(0);
		Assert.False(player.Win.activeSelf);
		player.TelegaUnVisibleF(null);
		AtTheFinish(180);
		Assert.False(player.Win.activeSelf);
		AtTheFinish(0);
		Assert.True(player.Win.activeSelf);
	}
}
