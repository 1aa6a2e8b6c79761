using System;
using UnityEngine;

/// <summary>
/// Starts the game as Unity would: the PlayerPrefs that the menu sets come as key=value arguments,
/// then the loading screen loads the store, and the program prints what the scene shows.
/// </summary>
public static class Program
{
	public static void Main(string[] args)
	{
		foreach (string arg in args)
		{
			string[] pair = arg.Split('=', 2);
			if (int.TryParse(pair[1], out int value)) PlayerPrefs.SetInt(pair[0], value);
			else PlayerPrefs.SetString(pair[0], pair[1]);
		}
		Scenes.Register();
		Scenes.Loading();
		while (Scenes.Loaded != "FamilyBuy" && Time.time < 10f)
		{
			Engine.Frame(0.02f);
		}
		Engine.Run(3f);

		GameObject hero = GameObject.FindGameObjectWithTag("Player");
		SimplePlayerController player = hero.GetComponent<SimplePlayerController>();
		F3DFXController main = player.Main;
		Console.WriteLine("Map: " + Scenes.Loaded);
		Console.WriteLine("Hero: HeroId " + player.HeroId + ", costume " + hero.GetComponent<Enemy>().iCharacter + ", Hp " + hero.GetComponent<Enemy>().Hp);
		Console.WriteLine("Shopping list:");
		foreach (UnityEngine.UI.Text line in player.SpisokUI)
		{
			Console.WriteLine("  " + line.text);
		}
		Console.Write("On the shelves:");
		foreach (GameObject goods in GameObject.FindGameObjectsWithTag("Staff"))
		{
			Console.Write(" " + goods.name);
		}
		Console.WriteLine();
		Console.WriteLine("Money: " + main.MoneyTxt.text + ", ammo: '" + main.PatronTxt.text + "'");
		foreach (GameObject shopper in GameObject.FindGameObjectsWithTag("EnemyMain"))
		{
			EnemyController controller = shopper.GetComponent<EnemyController>();
			Console.WriteLine("Shopper " + shopper.name + " at " + shopper.transform.position + ", target " + (controller.player ? controller.player.name : "none"));
		}
	}
}
