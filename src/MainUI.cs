using UnityEngine;

public class MainUI : MonoBehaviour
{
	//Клавиши
	public KeyCode Drop = KeyCode.G;
	public KeyCode CloseUI = KeyCode.H;
	public KeyCode Dance = KeyCode.B;
	public KeyCode ShopList = KeyCode.Tab;
	public KeyCode AddFire = KeyCode.F;
	public KeyCode PKM = KeyCode.Q;
	public bool EscVisible;
	public GameObject Interface;

	public void Interf_Change()
	{
		Interface.SetActive(!Interface.activeSelf);
	}

	/// <summary>
	/// From the win on, the shop-list key no longer opens the list over the win screen.
	/// </summary>
	public void Win()
	{
		EscVisible = true;
	}
}
