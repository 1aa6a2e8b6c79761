/*
 * Runs a loading screen. Start applies saved display settings, restores normal time and schedules
 * loading of the saved map scene four seconds later. Meanwhile, Update reveals five staff objects
 * one by one in a repeating cycle.
 */
using UnityEngine;

public class Loadscreen : MonoBehaviour
{
	public GameObject Staff_1;
	public GameObject Staff_2;
	public GameObject Staff_3;
	public GameObject Staff_4;
	public GameObject Staff_5;
	public int Staff = 1;
	private string Scene = "FamilyBuy";
	public int ResolutionIndex = 0;
	public int _Ambient;
	public int _DinamicShadow;
	private AsyncOperation Loading;
	public float StaffTime;

	void Start()
	{
		try
		{
			// Without a saved "Map" key, the field's initial scene name is kept.
			Scene = PlayerPrefs.GetString("Map", Scene);
		}
		catch
		{
		}
		try
		{
			// A missing key yields 0, which selects 800x600 below. Indices outside 0 to 10 leave
			// the resolution unchanged.
			ResolutionIndex = PlayerPrefs.GetInt("RS");
		}
		catch
		{
		}
		try
		{
			_DinamicShadow = PlayerPrefs.GetInt("DinamicShadow");
		}
		catch
		{
		}
		
		if (ResolutionIndex == 0)
		{
			Screen.SetResolution(800, 600, true);
		}
		if (ResolutionIndex == 1)
		{
			Screen.SetResolution(1024, 768, true);
		}
		if (ResolutionIndex == 2)
		{
			Screen.SetResolution(1152, 864, true);
		}
		if (ResolutionIndex == 3)
		{
			Screen.SetResolution(1280, 720, true);
		}
		if (ResolutionIndex == 4)
		{
			Screen.SetResolution(1280, 768, true);
		}
		if (ResolutionIndex == 5)
		{
			Screen.SetResolution(1280, 800, true);
		}
		if (ResolutionIndex == 6)
		{
			Screen.SetResolution(1280, 960, true);
		}
		if (ResolutionIndex == 7)
		{
			Screen.SetResolution(1280, 1024, true);
		}
		if (ResolutionIndex == 8)
		{
			Screen.SetResolution(1360, 768, true);
		}
		if (ResolutionIndex == 9)
		{
			Screen.SetResolution(1920, 1080, true);
		}
		if (ResolutionIndex == 10)
		{
			Screen.SetResolution(1600, 1200, true);
		}

		// This sets the full-screen mode after SetResolution, overriding the full-screen flag
		// passed there.
		if (_DinamicShadow == 1)
		{
			Screen.fullScreen = true;
		}
		else
		{
			Screen.fullScreen = false;
		}

		// Invoke counts scaled time, so a zero time scale carried over from a paused scene would
		// stop the scheduled load.
		Time.timeScale = 1;


		Invoke("LoadSceen", 4f);
	}
	void LoadSceen()
	{
		Application.LoadLevel(Scene);
	}

	void Update()
	{
		StaffTime += 5 * Time.deltaTime;
		// StaffTime grows by 5 per second, so a step fires about every 0.4 seconds.
		if (StaffTime > 2f)
		{
			if (Staff == 1)
			{
				Staff_1.SetActive(true);
			}
			if (Staff == 2)
			{
				Staff_2.SetActive(true);
			}
			if (Staff == 3)
			{
				Staff_3.SetActive(true);
			}
			if (Staff == 4)
			{
				Staff_4.SetActive(true);
			}
			if (Staff == 5)
			{
				Staff_5.SetActive(true);
			}
			// Step 6 hides all five objects and sets Staff to 0. The increment below makes it 1,
			// so the next step shows the first object again.
			if (Staff == 6)
			{
				Staff_1.SetActive(false);
				Staff_2.SetActive(false);
				Staff_3.SetActive(false);
				Staff_4.SetActive(false);
				Staff_5.SetActive(false);
				Staff = 0;
			}
			StaffTime = 0f;
			Staff++;
		}
	}
}
