/*
 * Controls the player character. Start reads the saved language, picks a random hero look and
 * builds a random five-item list that decides which tagged scene items stay active. Update reads
 * keys each frame to move and turn, toggle running, dancing and the list panel, attack, kick and
 * drop weapons, and run the win raycast. Weapon state is shared with the F3DFXController in Main:
 * ArmedFunk, GunActive and the IK fields choose which GunActivate model is shown and where the
 * hands go, and OnAnimatorIK reads them. Picking up an item goes through Staff_Funk and then
 * TakeOff, which counts items, opens doors at the last two counts and enables the win check.
 */
using UnityEngine;
using UnityEngine.UI;
public class SimplePlayerController : MonoBehaviour {

	public MainUI _MainUI;
	/// <summary>
	/// Target for the animator's Forward float: 0 when no movement key is held, otherwise WalkSpeed
	/// or RunSpeed, damped toward in Update.
	/// </summary>
	private float Speed;
	Animator myAnimator;
	public float TurnSpeed = 100f;
	public float WalkSpeed = 0.5f;
	public float RunSpeed = 2f;
	public bool _Run;
	Transform PlayerTransform; 
	Vector3 Move = Vector3.zero;
	public float interactDistance = 3f;      
	public bool Armed;
	public int WeaponType;
	/// <summary>
	/// Sent to the animator's Armed integer every frame. ArmedFunk derives it from WeaponType, and
	/// it returns to 0 once ArmedTime passes UnArmedTime.
	/// </summary>
	public int Arm;
	bool Attak;
	public float UnArmedTime = 3f;
	public GameObject[] MiliWeapon;
	public GameObject[] GunActivate;
	/// <summary>
	/// Starts true, so the first BuyListF call hides BuyList.
	/// </summary>
	bool BuyL = true; 
	bool RandomAttak;
	public bool ikActive;
	/// <summary>
	/// Written to the animator's State integer each frame. This class uses 0, 22 while dancing, and
	/// 30 from Staff_Funk until TakeOff resets it.
	/// </summary>
	public int State;
	public Transform[] lookObj;
	public GameObject TelegaHand;
	public Transform TelegaHandT;
	public Transform TelezkaOtpustit;
	public Text _OutputText;
	public bool TelegaVizible;
	int AddObj;
	/// <summary>
	/// Base index into lookObj for hand IK. The largest values used are 16 + 1 for two-handed guns
	/// and 18 for WeaponType 12, so lookObj needs at least 19 entries.
	/// </summary>
	int IkType;
	bool RHandActive;
	bool LHandActive;
	public GameObject Pinok;
	public F3DFXController Main;
	/// <summary>
	/// Seconds since the last attack or ArmedFunk call.
	/// </summary>
	float ArmedTime; 
	public bool GunOrMili;
	public bool Fatality;
	float x = 0.0f; 
	float y = 0.0f; 
	public float xSpeed = 250.0f; 
	public float ySpeed = 120.0f; 
	public float sensitivityX = 3;
	float RotXold;
	public Transform CameraForward;
	/// <summary>
	/// Items loaded in this run. TakeOff compares it with SpisokTelega.Length, and the win check
	/// compares it with iSpisok.Length.
	/// </summary>
	public int Buy;
	public GameObject[] BuyImg;
	public GameObject BuyList;
	public GameObject TelegaArea;
	/// <summary>
	/// Stays false until the cart is first released. While it is false, TelegaUnVisibleF also
	/// untags and activates every telegs entry and destroys the object it is given.
	/// </summary>
	bool FirstTelega;
	/// <summary>
	/// Cleared after each footstep and set again by NextStepF, which limits how often steps play.
	/// </summary>
	bool NextStep = true;
	public GameObject[] BuyTelega;
	public float speed_rotate = 100.0f;
	GameObject BuyObj;
	public GameObject Enemy;
	public Transform[] FatalityGO;
	/// <summary>
	/// FindGameObjectsWithTag returns only active objects, so carts that are inactive at Start are
	/// not in this array.
	/// </summary>
	GameObject[] telegs;
	public GameObject[] doors;
	public GameObject Win;
	/// <summary>
	/// While true, Update forces Time.timeScale to 0 every frame and skips all input.
	/// </summary>
	public bool Block;
	public bool _Dead;
	bool _Dance;
	float DanceTime;
	float DanceEndTime = 20f;
	int Dance;
	GameObject MainCamera;
	public Transform TelegaPlayerPosition;
	public GameObject Empty;
	public GameObject[] SpisokTelega;
	GameObject[] PoliceDoors;
	/// <summary>
	/// Info.Type values of the five chosen items. Slot j lines up with SpisokUI[j], SpisokStart[j],
	/// SpisokTelega[j] and BuyImg[j].
	/// </summary>
	public int[] iSpisok;
	public Text[] SpisokUI;
	public Text[] SpisokStart;
	public string[] SpisokStrFull;
	/// <summary>
	/// Smoothed look-at point moved toward a MovePos anchor each frame a movement key is held.
	/// </summary>
	public Vector3 target_pos;
	GameObject[] BuyOnScene;
	public GameObject[] SatanaOrSanta;
	public int HeroId;  
	public GameObject Weapon;
	public int _Lang;
	public GameObject[] NavMeshWeapon;

	void Start()
	{
		// m_AudioSource must be set here before PlayFootStepAudio runs in Update.
		m_AudioSource = FootAudio.GetComponent<AudioSource>();
		// GetInt returns 0 for a missing key, so _Lang defaults to 0. FormedSpisok reads _Lang, so
		// this read must come before that call.
		try{_Lang = PlayerPrefs.GetInt("_Language");}
		catch{PlayerPrefs.SetInt("_Language", 0);}

		// Integer Random.Range excludes the max, so HeroId is 0–8. Values 0–7 each set a fixed
		// iCharacter and call Castumization, while 8 keeps the Enemy component's current
		// iCharacter.
		HeroId = Random.Range(0,9);
		if (HeroId == 0)
		{
			GetComponent<Enemy>().iCharacter = 0;
			GetComponent<Enemy>().Castumization();
		}	
		if (HeroId == 1)
		{
			GetComponent<Enemy>().iCharacter = 25;
			GetComponent<Enemy>().Castumization();
		}
		if (HeroId == 2)
		{
			GetComponent<Enemy>().iCharacter = 43;
			GetComponent<Enemy>().Castumization();
		}
		if (HeroId == 3)
		{
			GetComponent<Enemy>().iCharacter = 44;
			GetComponent<Enemy>().Castumization();
		}
		if (HeroId == 4)
		{
			GetComponent<Enemy>().iCharacter = 45;
			GetComponent<Enemy>().Castumization();
		}
		if (HeroId == 5)
		{
			GetComponent<Enemy>().iCharacter = 46;
			GetComponent<Enemy>().Castumization();
		}
		if (HeroId == 6)
		{
			GetComponent<Enemy>().iCharacter = 47;
			GetComponent<Enemy>().Castumization();
		}
		if (HeroId == 7)
		{
			GetComponent<Enemy>().iCharacter = 48;
			GetComponent<Enemy>().Castumization();
		}
		// Runs for every HeroId, including 8.
		GetComponent<Enemy>().EmotionalF();

		// This must run before FormedSpisok, which hides and then re-enables these objects.
		// Because FindGameObjectsWithTag only sees active objects, the items must be active at
		// Start to be tracked.
		BuyOnScene = GameObject.FindGameObjectsWithTag("Staff");
		FormedSpisok();

		// Update needs MainCamera and myAnimator, and TelegaUnVisibleF needs telegs.
		PoliceDoors = GameObject.FindGameObjectsWithTag("Door");
		MainCamera = GameObject.FindGameObjectWithTag("MainCamera");
		myAnimator = GetComponent<Animator>();
		PlayerTransform = GetComponent<Transform>();
		telegs = GameObject.FindGameObjectsWithTag("Telega");
	}

	/// <summary>
	/// Builds this run's list. It hides every tracked item, fills 24 names in the saved language
	/// and picks one of ten fixed five-item lists. It then re-enables matching items and fills
	/// SpisokTelega, SpisokUI and SpisokStart.
	/// </summary>
	void FormedSpisok()
	{
		// Every item starts hidden, and only the five chosen types are turned back on at the end.
		for (int j = 0; j < (BuyOnScene.Length); j++)
		{
			BuyOnScene[j].SetActive(false);
		}

		// Each language block writes indices 0–23 in the same item order, so an index names the
		// same item in every language. A _Lang outside 0–8 leaves SpisokStrFull as set in the
		// Inspector, and that array needs at least 24 entries.
		if (_Lang == 0)
		{
			SpisokStrFull[0] = "Golden toilet";
			SpisokStrFull[1] = "Beer set"; 
			SpisokStrFull[2] = "Gold watch";
			SpisokStrFull[3] = "Trip to Mars";
			SpisokStrFull[4] = "Large speakers";
			SpisokStrFull[5] = "System unit"; 
			SpisokStrFull[6] = "Super burger"; 
			SpisokStrFull[7] = "Dumbbells";
			SpisokStrFull[8] = "Ring"; 
			SpisokStrFull[9] = "VR goggles"; 
			SpisokStrFull[10] = "Excalibur";
			SpisokStrFull[11] = "Washing machine"; 
			SpisokStrFull[12] = "Watch"; 
			SpisokStrFull[13] = "Soccer tickets";
			SpisokStrFull[14] = "Box of condoms"; 
			SpisokStrFull[15] = "Hemorrhoid cream"; 
			SpisokStrFull[16] = "Monitor";
			SpisokStrFull[17] = "Fridge"; 
			SpisokStrFull[18] = "Toy car"; 
			SpisokStrFull[19] = "Christmas tree";
			SpisokStrFull[20] = "Santa"; 
			SpisokStrFull[21] = "Satan"; 
			SpisokStrFull[22] = "Mannequin";
			SpisokStrFull[23] = "Fashionable clothes";
		}
		if (_Lang == 1)
		{
			SpisokStrFull[0] = "Золотой унитаз";
			SpisokStrFull[1] = "Набор пива"; 
			SpisokStrFull[2] = "Золотые часы";
			SpisokStrFull[3] = "Путевка на марс";
			SpisokStrFull[4] = "Большие Колонки";
			SpisokStrFull[5] = "Системный блок"; 
			SpisokStrFull[6] = "Супер бургер"; 
			SpisokStrFull[7] = "Гантели";
			SpisokStrFull[8] = "Кольцо"; 
			SpisokStrFull[9] = "Очки VR"; 
			SpisokStrFull[10] = "Меч Экскалибур";
			SpisokStrFull[11] = "Стиральная машинка"; 
			SpisokStrFull[12] = "Песочные часы"; 
			SpisokStrFull[13] = "Билеты на футбол";
			SpisokStrFull[14] = "Пачка презервативов"; 
			SpisokStrFull[15] = "Мазь от геморроя"; 
			SpisokStrFull[16] = "Монитор";
			SpisokStrFull[17] = "Холодильник"; 
			SpisokStrFull[18] = "Игрушечная машинка"; 
			SpisokStrFull[19] = "Рождественская ёлка";
			SpisokStrFull[20] = "Санта Клаус"; 
			SpisokStrFull[21] = "Сатана"; 
			SpisokStrFull[22] = "Манекен";
			SpisokStrFull[23] = "Модная одежда";
		}
		if (_Lang == 2)
		{
			SpisokStrFull[0] = "Goldene Toilette";
			SpisokStrFull[1] = "Bierkasten"; 
			SpisokStrFull[2] = "Goldene Uhr";
			SpisokStrFull[3] = "Reise zum Mars";
			SpisokStrFull[4] = "Große Lautsprecher";
			SpisokStrFull[5] = "Rechnereinheit"; 
			SpisokStrFull[6] = "Super-Burger"; 
			SpisokStrFull[7] = "Hanteln";
			SpisokStrFull[8] = "Ring"; 
			SpisokStrFull[9] = "VR-Brille"; 
			SpisokStrFull[10] = "Excalibur";
			SpisokStrFull[11] = "Waschmaschine"; 
			SpisokStrFull[12] = "Uhr"; 
			SpisokStrFull[13] = "Fußballtickets";
			SpisokStrFull[14] = "Kondome"; 
			SpisokStrFull[15] = "Hämorrhoidensalbe"; 
			SpisokStrFull[16] = "Monitor";
			SpisokStrFull[17] = "Kühlschrank"; 
			SpisokStrFull[18] = "Spielzeugauto"; 
			SpisokStrFull[19] = "Weihnachtsbaum";
			SpisokStrFull[20] = "Weihnachtsmann"; 
			SpisokStrFull[21] = "Satan"; 
			SpisokStrFull[22] = "Schaufensterpuppe";
			SpisokStrFull[23] = "Schicke Kleidung";
		}
		if (_Lang == 3)
		{
			SpisokStrFull[0] = "黄金厕所";
			SpisokStrFull[1] = "一捆啤酒"; 
			SpisokStrFull[2] = "金手表";
			SpisokStrFull[3] = "火星旅行";
			SpisokStrFull[4] = "大喇叭";
			SpisokStrFull[5] = "台式机箱"; 
			SpisokStrFull[6] = "超级汉堡"; 
			SpisokStrFull[7] = "哑铃";
			SpisokStrFull[8] = "戒指"; 
			SpisokStrFull[9] = "VR护目镜"; 
			SpisokStrFull[10] = "王者之剑";
			SpisokStrFull[11] = "洗衣机"; 
			SpisokStrFull[12] = "手表"; 
			SpisokStrFull[13] = "足球赛门票";
			SpisokStrFull[14] = "一盒避孕套"; 
			SpisokStrFull[15] = "痔疮膏"; 
			SpisokStrFull[16] = "监控";
			SpisokStrFull[17] = "冰箱"; 
			SpisokStrFull[18] = "玩具汽车"; 
			SpisokStrFull[19] = "圣诞树";
			SpisokStrFull[20] = "圣诞老人"; 
			SpisokStrFull[21] = "撒旦"; 
			SpisokStrFull[22] = "人体模型";
			SpisokStrFull[23] = "时髦的衣服";
		}
		if (_Lang == 4)
		{
			SpisokStrFull[0] = "Lavabo dorado";
			SpisokStrFull[1] = "Surtido de cerveza"; 
			SpisokStrFull[2] = "Reloj de oro";
			SpisokStrFull[3] = "Viaje a Marte";
			SpisokStrFull[4] = "Altavoces grandes";
			SpisokStrFull[5] = "Unidad del sistema"; 
			SpisokStrFull[6] = "Súper hamburguesa"; 
			SpisokStrFull[7] = "Mancuernas";
			SpisokStrFull[8] = "Anillo"; 
			SpisokStrFull[9] = "Gafas VR"; 
			SpisokStrFull[10] = "Excalibur";
			SpisokStrFull[11] = "Lavadora"; 
			SpisokStrFull[12] = "Reloj"; 
			SpisokStrFull[13] = "Entradas para el fútbol";
			SpisokStrFull[14] = "Caja de condones"; 
			SpisokStrFull[15] = "Crema para hemorroides"; 
			SpisokStrFull[16] = "Monitor";
			SpisokStrFull[17] = "Nevera"; 
			SpisokStrFull[18] = "Coche de juguete"; 
			SpisokStrFull[19] = "Árbol de Navidad";
			SpisokStrFull[20] = "Papá Noel"; 
			SpisokStrFull[21] = "Satán"; 
			SpisokStrFull[22] = "Maniquí";
			SpisokStrFull[23] = "Ropa a la moda";
		}
		if (_Lang == 5)
		{
			SpisokStrFull[0] = "Latrina de ouro";
			SpisokStrFull[1] = "Conjunto de cerveja"; 
			SpisokStrFull[2] = "Relógio de ouro";
			SpisokStrFull[3] = "Viagem a Marte";
			SpisokStrFull[4] = "Caixas de som grandes";
			SpisokStrFull[5] = "Gabinete"; 
			SpisokStrFull[6] = "Superburger"; 
			SpisokStrFull[7] = "Haltere";
			SpisokStrFull[8] = "Anel"; 
			SpisokStrFull[9] = "Óculos VR"; 
			SpisokStrFull[10] = "Excalibur";
			SpisokStrFull[11] = "Máquina de lavar"; 
			SpisokStrFull[12] = "Assistir"; 
			SpisokStrFull[13] = "Ingressos de futebol";
			SpisokStrFull[14] = "Caixa de camisinhas"; 
			SpisokStrFull[15] = "Creme de hemorroidas"; 
			SpisokStrFull[16] = "Monitor";
			SpisokStrFull[17] = "Geladeira"; 
			SpisokStrFull[18] = "Carro de brinquedo"; 
			SpisokStrFull[19] = "Árvore de Natal";
			SpisokStrFull[20] = "Papai Noel"; 
			SpisokStrFull[21] = "Satã"; 
			SpisokStrFull[22] = "Manequim";
			SpisokStrFull[23] = "Roupas da moda";
		}
		if (_Lang == 6)
		{
			SpisokStrFull[0] = "WC en or";
			SpisokStrFull[1] = "Pack de bières"; 
			SpisokStrFull[2] = "Montre en or";
			SpisokStrFull[3] = "Voyage sur Mars";
			SpisokStrFull[4] = "Haut-parleurs géants";
			SpisokStrFull[5] = "Unité centrale"; 
			SpisokStrFull[6] = "Hamburger XXL"; 
			SpisokStrFull[7] = "Haltères";
			SpisokStrFull[8] = "Anneau"; 
			SpisokStrFull[9] = "Casque de réalité virtuelle"; 
			SpisokStrFull[10] = "Excalibur";
			SpisokStrFull[11] = "Machine à laver"; 
			SpisokStrFull[12] = "Montre"; 
			SpisokStrFull[13] = "Billets pour un match de foot";
			SpisokStrFull[14] = "Boîte de préservatifs"; 
			SpisokStrFull[15] = "Crème pour hémorroïdes"; 
			SpisokStrFull[16] = "Écran";
			SpisokStrFull[17] = "Frigo"; 
			SpisokStrFull[18] = "Petite voiture"; 
			SpisokStrFull[19] = "Sapin de Noël";
			SpisokStrFull[20] = "Père Noël"; 
			SpisokStrFull[21] = "Satan"; 
			SpisokStrFull[22] = "Mannequin";
			SpisokStrFull[23] = "Vêtements à la mode";
		}
		if (_Lang == 7)
		{
			SpisokStrFull[0] = "WC d'oro";
			SpisokStrFull[1] = "Selezione di birre"; 
			SpisokStrFull[2] = "Orologio d'oro";
			SpisokStrFull[3] = "Viaggio su Marte";
			SpisokStrFull[4] = "Grandi altoparlanti";
			SpisokStrFull[5] = "Case"; 
			SpisokStrFull[6] = "Super burger"; 
			SpisokStrFull[7] = "Manubri da palestra";
			SpisokStrFull[8] = "Anello"; 
			SpisokStrFull[9] = "Visore per la realtà virtuale"; 
			SpisokStrFull[10] = "Excalibur";
			SpisokStrFull[11] = "Lavatrice"; 
			SpisokStrFull[12] = "Orologio"; 
			SpisokStrFull[13] = "Biglietti per la partita di calcio";
			SpisokStrFull[14] = "Scatola di preservativi"; 
			SpisokStrFull[15] = "Crema per le emorroidi"; 
			SpisokStrFull[16] = "Monitor";
			SpisokStrFull[17] = "Frigo"; 
			SpisokStrFull[18] = "Macchinina"; 
			SpisokStrFull[19] = "Albero di Natale";
			SpisokStrFull[20] = "Babbo Natale"; 
			SpisokStrFull[21] = "Satana"; 
			SpisokStrFull[22] = "Manichino";
			SpisokStrFull[23] = "Abiti alla moda";
		}
		if (_Lang == 8)
		{
			SpisokStrFull[0] = "黄金のトイレ";
			SpisokStrFull[1] = "ビールセット"; 
			SpisokStrFull[2] = "金の腕時計";
			SpisokStrFull[3] = "火星旅行";
			SpisokStrFull[4] = "大型スピーカー";
			SpisokStrFull[5] = "コンピューター筐体"; 
			SpisokStrFull[6] = "スーパーバーガー"; 
			SpisokStrFull[7] = "ダンベル";
			SpisokStrFull[8] = "指輪"; 
			SpisokStrFull[9] = "VRゴーグル"; 
			SpisokStrFull[10] = "エクスカリバー";
			SpisokStrFull[11] = "洗濯機"; 
			SpisokStrFull[12] = "腕時計"; 
			SpisokStrFull[13] = "サッカーのチケット";
			SpisokStrFull[14] = "コンドーム"; 
			SpisokStrFull[15] = "痔に効く軟膏"; 
			SpisokStrFull[16] = "モニター";
			SpisokStrFull[17] = "冷蔵庫"; 
			SpisokStrFull[18] = "ミニカー"; 
			SpisokStrFull[19] = "クリスマスツリー";
			SpisokStrFull[20] = "サンタ"; 
			SpisokStrFull[21] = "サタン"; 
			SpisokStrFull[22] = "マネキン";
			SpisokStrFull[23] = "おしゃれな服";
		}

		// The value 0–9 selects a hard-coded list. Each branch writes five indices to iSpisok and
		// their names, in the same order, to SpisokUI. For example, 2 gives types 17, 13, 1, 16
		// and 12, so with _Lang 0 the list reads Fridge, Soccer tickets, Beer set, Monitor, Watch.
		int SlauchaiNumber = Random.Range(0, 10);

		if (SlauchaiNumber == 0)
		{
			iSpisok[0] = 1; iSpisok[1] = 22;  iSpisok[2] = 23;  iSpisok[3] = 14; iSpisok[4] = 4;
			// The hidden SatanaOrSanta entries follow the list's contents. A list containing type
			// 21 hides [0] in scene 1 or [6] otherwise. A list with 20 hides [1] or [7], and a
			// list with 23 but no 21 hides [2] or [3]–[5]. Lists with none of these hide nothing.
			if (Main.Scene_Number == 1)
			{
				SatanaOrSanta[2].SetActive(false);
			}
			else
			{
				SatanaOrSanta[3].SetActive(false);
				SatanaOrSanta[4].SetActive(false);
				SatanaOrSanta[5].SetActive(false);
			}
			SpisokUI[0].text = SpisokStrFull[1]; SpisokUI[1].text = SpisokStrFull[22];  SpisokUI[2].text = SpisokStrFull[23];  
			SpisokUI[3].text = SpisokStrFull[14]; SpisokUI[4].text = SpisokStrFull[4];
		}
		if (SlauchaiNumber == 1)
		{
			iSpisok[0] = 2; iSpisok[1] = 0;  iSpisok[2] = 3;  iSpisok[3] = 10; iSpisok[4] = 21;
			SpisokUI[0].text = SpisokStrFull[2]; SpisokUI[1].text = SpisokStrFull[0];  SpisokUI[2].text = SpisokStrFull[3];  
			SpisokUI[3].text = SpisokStrFull[10]; SpisokUI[4].text = SpisokStrFull[21];
			if (Main.Scene_Number == 1)
			{
				SatanaOrSanta[0].SetActive(false);
			}
			else
			{
				SatanaOrSanta[6].SetActive(false);
			}
		}
		if (SlauchaiNumber == 2)
		{
			iSpisok[0] = 17; iSpisok[1] = 13;  iSpisok[2] = 1;  iSpisok[3] = 16; iSpisok[4] = 12;
			SpisokUI[0].text = SpisokStrFull[17]; SpisokUI[1].text = SpisokStrFull[13];  SpisokUI[2].text = SpisokStrFull[1];  
			SpisokUI[3].text = SpisokStrFull[16]; SpisokUI[4].text = SpisokStrFull[12];
		}
		if (SlauchaiNumber == 3)
		{
			iSpisok[0] = 19; iSpisok[1] = 20;  iSpisok[2] = 18;  iSpisok[3] = 9; iSpisok[4] = 8;
			SpisokUI[0].text = SpisokStrFull[19]; SpisokUI[1].text = SpisokStrFull[20];  SpisokUI[2].text = SpisokStrFull[18];  
			SpisokUI[3].text = SpisokStrFull[9]; SpisokUI[4].text = SpisokStrFull[8];
			if (Main.Scene_Number == 1)
			{
				SatanaOrSanta[1].SetActive(false);
			}
			else
			{
				SatanaOrSanta[7].SetActive(false);
			}
		}
		if (SlauchaiNumber == 4)
		{
			iSpisok[0] = 11; iSpisok[1] = 21;  iSpisok[2] = 15;  iSpisok[3] = 7; iSpisok[4] = 13;
			SpisokUI[0].text = SpisokStrFull[11]; SpisokUI[1].text = SpisokStrFull[21];  SpisokUI[2].text = SpisokStrFull[15];  
			SpisokUI[3].text = SpisokStrFull[7]; SpisokUI[4].text = SpisokStrFull[13];
			if (Main.Scene_Number == 1)
			{
				SatanaOrSanta[0].SetActive(false);
			}
			else
			{
				SatanaOrSanta[6].SetActive(false);
			}
		}
		if (SlauchaiNumber == 5)
		{
			iSpisok[0] = 5; iSpisok[1] = 9;  iSpisok[2] = 16;  iSpisok[3] = 4; iSpisok[4] = 15;
			SpisokUI[0].text = SpisokStrFull[5]; SpisokUI[1].text = SpisokStrFull[9];  SpisokUI[2].text = SpisokStrFull[16];  
			SpisokUI[3].text = SpisokStrFull[4]; SpisokUI[4].text = SpisokStrFull[15];
		}
		if (SlauchaiNumber == 6)
		{
			iSpisok[0] = 23; iSpisok[1] = 2;  iSpisok[2] = 1;  iSpisok[3] = 3; iSpisok[4] = 14;
			if (Main.Scene_Number == 1)
			{
				SatanaOrSanta[2].SetActive(false);
			}
			else
			{
				SatanaOrSanta[3].SetActive(false);
				SatanaOrSanta[4].SetActive(false);
				SatanaOrSanta[5].SetActive(false);
			}
			SpisokUI[0].text = SpisokStrFull[23]; SpisokUI[1].text = SpisokStrFull[2];  SpisokUI[2].text = SpisokStrFull[1];  
			SpisokUI[3].text = SpisokStrFull[3]; SpisokUI[4].text = SpisokStrFull[14];
		}
		if (SlauchaiNumber == 7)
		{
			iSpisok[0] = 6; iSpisok[1] = 1;  iSpisok[2] = 16;  iSpisok[3] = 12; iSpisok[4] = 17;
			SpisokUI[0].text = SpisokStrFull[6]; SpisokUI[1].text = SpisokStrFull[1];  SpisokUI[2].text = SpisokStrFull[16];  
			SpisokUI[3].text = SpisokStrFull[12]; SpisokUI[4].text = SpisokStrFull[17];
		}
		if (SlauchaiNumber == 8)
		{
			iSpisok[0] = 22; iSpisok[1] = 21;  iSpisok[2] = 0;  iSpisok[3] = 8; iSpisok[4] = 18;
			SpisokUI[0].text = SpisokStrFull[22]; SpisokUI[1].text = SpisokStrFull[21];  SpisokUI[2].text = SpisokStrFull[0];  
			SpisokUI[3].text = SpisokStrFull[8]; SpisokUI[4].text = SpisokStrFull[18];
			if (Main.Scene_Number == 1)
			{
				SatanaOrSanta[0].SetActive(false);
			}
			else
			{
				SatanaOrSanta[6].SetActive(false);
			}
		}
		if (SlauchaiNumber == 9)
		{
			iSpisok[0] = 20; iSpisok[1] = 1;  iSpisok[2] = 13;  iSpisok[3] = 6; iSpisok[4] = 14;
			SpisokUI[0].text = SpisokStrFull[20]; SpisokUI[1].text = SpisokStrFull[1];  SpisokUI[2].text = SpisokStrFull[13];  
			SpisokUI[3].text = SpisokStrFull[6]; SpisokUI[4].text = SpisokStrFull[14];
			if (Main.Scene_Number == 1)
			{
				SatanaOrSanta[1].SetActive(false);
			}
			else
			{
				SatanaOrSanta[7].SetActive(false);
			}
		}

		// An item is re-enabled when its Info.Type equals any of the five, so every scene copy of
		// a chosen type is shown. Each BuyOnScene entry must carry Info.
		for (int i = 0; i < (BuyOnScene.Length); i++)
		{
			for (int j = 0; j < 5; j++)
			{
				if (BuyOnScene[i].GetComponent<Info>().Type == iSpisok[j])
				{
					BuyOnScene[i].SetActive(true);
				}
			}
		}

		// BuyTelega is indexed by item type, so it needs 24 entries. SpisokTelega[j] becomes the
		// cart model for list slot j.
		SpisokTelega[0] = BuyTelega[iSpisok[0]];
		SpisokTelega[1] = BuyTelega[iSpisok[1]];
		SpisokTelega[2] = BuyTelega[iSpisok[2]];
		SpisokTelega[3] = BuyTelega[iSpisok[3]];
		SpisokTelega[4] = BuyTelega[iSpisok[4]];

		SpisokStart[0].text = SpisokUI[0].text;
		SpisokStart[1].text = SpisokUI[1].text;
		SpisokStart[2].text = SpisokUI[2].text;
		SpisokStart[3].text = SpisokUI[3].text;
		SpisokStart[4].text = SpisokUI[4].text;
	}
	/// <summary>
	/// UnArmedFunk clears the hand IK and gun models. The current Main.Weapon entry is then shown
	/// and becomes a falling rigid body with a solid, non-trigger collider.
	/// </summary>
	public void Dead()
	{
		UnArmedFunk ();
		Main.Weapon [Main.iWeapon].SetActive (true);
		Main.Weapon [Main.iWeapon].GetComponent<Rigidbody> ().useGravity = true;
		Main.Weapon [Main.iWeapon].GetComponent<Rigidbody> ().isKinematic = false;
		Main.Weapon [Main.iWeapon].GetComponent<BoxCollider> ().enabled = true;
		Main.Weapon [Main.iWeapon].GetComponent<BoxCollider> ().isTrigger = false;
	}
	/// <summary>
	/// Unity calls this in the Animator's IK pass. The right hand takes position and rotation from
	/// lookObj[IkType]. The left hand takes only position from lookObj[IkType + 1], or from
	/// lookObj[IkType] for WeaponType 12. For example, WeaponType 4 sets IkType 5, so the hands go
	/// to lookObj[5] and lookObj[6].
	/// </summary>
	void OnAnimatorIK()
	{
		if (ikActive) {
			if (RHandActive) {
				myAnimator.SetIKPositionWeight (AvatarIKGoal.RightHand, 1);
				myAnimator.SetIKPosition (AvatarIKGoal.RightHand, lookObj [IkType].position);
				myAnimator.SetIKRotation (AvatarIKGoal.RightHand, lookObj [IkType].rotation);
			}
			if (LHandActive) {
				myAnimator.SetIKPositionWeight (AvatarIKGoal.LeftHand, 1);
				if (WeaponType == 12)
				{
					myAnimator.SetIKPosition (AvatarIKGoal.LeftHand, lookObj [IkType].position);
				}
				else 
				{
					myAnimator.SetIKPosition (AvatarIKGoal.LeftHand, lookObj [IkType + 1].position);
				}
			}
		}
	}
	/// <summary>
	/// Invoked 0.3 s after ArmedFunk and again from PinokOff. For each gun type it hides an
	/// even-index GunActivate entry, shows the next odd one and stores it as Weapon for GunUp and
	/// GunDown. It also sets IkType and the hand flags. Types 3 and 8 use the right hand only, and
	/// type 12 sets left-hand IK without touching Weapon.
	/// </summary>
	void GunActive()
	{
		if (WeaponType == 3) {
			GunActivate [0].SetActive (false);
			GunActivate [1].SetActive (true);
			Weapon = GunActivate [1];
			IkType = 4;
			RHandActive = true;
			ikActive = true;
			GunOrMili = true;
		}
		else if (WeaponType == 4) {
			GunActivate [2].SetActive (false);
			GunActivate [3].SetActive (true);
			Weapon = GunActivate [3];
			IkType = 5;
			RHandActive = true;
			LHandActive = true;
			ikActive = true;
			GunOrMili = true;
		}
		else if (WeaponType == 5) {
			GunActivate [4].SetActive (false);
			GunActivate [5].SetActive (true);
			Weapon = GunActivate [5];
			IkType = 7;
			RHandActive = true;
			LHandActive = true;
			ikActive = true;
			GunOrMili = true;
		}
		else if (WeaponType == 7) {
			GunActivate [6].SetActive (false);
			GunActivate [7].SetActive (true);
			Weapon = GunActivate [7];
			IkType = 9;
			RHandActive = true;
			LHandActive = true;
			ikActive = true;
			GunOrMili = true;
		}
		else if (WeaponType == 8) {
			GunActivate [8].SetActive (false);
			GunActivate [9].SetActive (true);
			Weapon = GunActivate [9];
			IkType = 11;
			RHandActive = true;
			ikActive = true;
			GunOrMili = true;
		}
		else if (WeaponType == 9) {
			GunActivate [10].SetActive (false);
			GunActivate [11].SetActive (true);
			Weapon = GunActivate [11];
			IkType = 12;
			RHandActive = true;
			LHandActive = true;
			ikActive = true;
			GunOrMili = true;
		}
		else if (WeaponType == 10) {
			GunActivate [12].SetActive (false);
			GunActivate [13].SetActive (true);
			Weapon = GunActivate [13];
			IkType = 14;
			RHandActive = true;
			LHandActive = true;
			ikActive = true;
			GunOrMili = true;
		}
		else if (WeaponType == 11) {
			GunActivate [14].SetActive (false);
			GunActivate [15].SetActive (true);
			Weapon = GunActivate [15];
			IkType = 16;
			RHandActive = true;
			LHandActive = true;
			ikActive = true;
			GunOrMili = true;
		}
		else if (WeaponType == 12) {
			IkType = 18;
			LHandActive = true;
			ikActive = true;
		}
		else {
			Armed = false;
			GunOrMili = false;
		}
	}
	/// <summary>
	/// Reverses GunActive for the current gun: it shows the even entry, hides the odd one and
	/// NavMeshWeapon, and enables the Pinok collider. PinokOff undoes each step and clears the
	/// animator's Pinok flag set by PinokF, so the two work as a pair.
	/// </summary>
	void PinokOn()					
	{				
		for (int j = 0; j < (NavMeshWeapon.Length); j++)
		{
			NavMeshWeapon[j].SetActive(false);
		}

		if (WeaponType == 3)		
		{			
			GunActivate[0].SetActive(true);			
			GunActivate[1].SetActive(false);
		}
		if (WeaponType == 4)		
		{			
			GunActivate[2].SetActive(true);			
			GunActivate[3].SetActive(false);
		}
		if (WeaponType == 5)		
		{			
			GunActivate[4].SetActive(true);			
			GunActivate[5].SetActive(false);
		}
		if (WeaponType == 7)		
		{			
			GunActivate[6].SetActive(true);			
			GunActivate[7].SetActive(false);
		}
		if (WeaponType == 8)		
		{			
			GunActivate[8].SetActive(true);			
			GunActivate[9].SetActive(false);
		}
		if (WeaponType == 9)
		{			
			GunActivate[10].SetActive(true);			
			GunActivate[11].SetActive(false);
		}
		if (WeaponType == 10)		
		{			
			GunActivate[12].SetActive(true);			
			GunActivate[13].SetActive(false);
		}	
		if (WeaponType == 11)		
		{			
			GunActivate[14].SetActive(true);			
			GunActivate[15].SetActive(false);
		}
		Pinok.GetComponent<BoxCollider>().enabled = true;
	}			
	void PinokOff()		
	{				
		for (int j = 0; j < (NavMeshWeapon.Length); j++)
		{
			NavMeshWeapon[j].SetActive(true);
		}

		// Re-shows the gun model and IK targets that PinokOn hid.
		GunActive();			
		myAnimator.SetBool("Pinok", false);			
			Pinok.GetComponent<BoxCollider>().enabled = false;
				}

	/// <summary>
	/// Enables the current weapon's BoxCollider so hits register, and ColliderOff disables it. For
	/// iWeapon 7 it also plays a random clip and deactivates the audio object 1.2 s later.
	/// </summary>
	void ColliderOn()
	{
		if (Main.iWeapon == 7)
		{
			// Any index from 0 to Length - 1 can be picked, so BenzopilaClips needs at least one
			// clip.
			int ClipNumber = Random.Range(0, BenzopilaClips.Length);
			BenzopilaAudio.SetActive(true);
			BenzopilaAudio.GetComponent<AudioSource>().clip = BenzopilaClips[ClipNumber];
			BenzopilaAudio.GetComponent<AudioSource>().PlayOneShot(BenzopilaAudio.GetComponent<AudioSource>().clip);
			Invoke ("BenzopilaAuduoOff", 1.2f);
		}
		Main.Weapon [Main.iWeapon].GetComponent<BoxCollider>().enabled = true;
	}
	void BenzopilaAuduoOff()
	{
		BenzopilaAudio.SetActive(false);
	}
	public void ColliderOff()
	{
		Main.Weapon [Main.iWeapon].GetComponent<BoxCollider>().enabled = false;
	}
	/// <summary>
	/// Readies the melee weapon. It shows Main.Weapon[Main.iWeapon], hides every odd gun model,
	/// clears IK and ArmedTime, and maps WeaponType to Arm. For example, 10 gives Arm 5 and 4 gives
	/// Arm 4. GunActive restores the gun and IK 0.3 s later.
	/// </summary>
	public void ArmedFunk()
	{
		GunOrMili = false; 
		ArmedTime = 0;
		Main.Weapon [Main.iWeapon].SetActive (true);
		GunActivate [1].SetActive (false);
		GunActivate [3].SetActive (false);
		GunActivate [5].SetActive (false);
		GunActivate [7].SetActive (false);
		GunActivate [9].SetActive (false);
		GunActivate [11].SetActive (false);
		GunActivate [13].SetActive (false);
		GunActivate [15].SetActive (false);
		// When this runs from Update, the later SetInteger("Armed", Arm) in the same frame
		// replaces this 0.
		myAnimator.SetInteger ("Armed", 0);
		LHandActive = false;
		RHandActive = false;
		ikActive = false;
		if (WeaponType == 8)
		{
			Arm = 3;
		}
		else if (WeaponType == 12)
		{
			Arm = 8;
		}
		else if (WeaponType == 9 || WeaponType == 10 || WeaponType == 11)
		{
			Arm = 5;
		}
		else {
			Arm = WeaponType;
		}
		Invoke ("GunActive", 0.3f);
	}
	/// <summary>
	/// Hides every odd-index gun model, drops IK and sets Arm and the animator's Armed to 0.
	/// ArmedTime is left unchanged.
	/// </summary>
	public void UnArmedFunk()
	{
		LHandActive = false;
		RHandActive = false;
		ikActive = false;
		GunActivate [1].SetActive (false);
		GunActivate [3].SetActive (false);
		GunActivate [5].SetActive (false);
		GunActivate [7].SetActive (false);
		GunActivate [9].SetActive (false);
		GunActivate [11].SetActive (false);
		GunActivate [13].SetActive (false);
		GunActivate [15].SetActive (false);
		Arm = 0;
		myAnimator.SetInteger ("Armed", 0);
	}
	void AttakFunk()
	{
		// Flipping makes consecutive attacks alternate between the two animator variants.
		RandomAttak = !RandomAttak;
		myAnimator.SetBool ("RandomAttak", RandomAttak);
		// Update sends Attak and then clears it, so it lasts one frame. Resetting ArmedTime
		// restarts the unarm countdown.
		Attak = true; 
		ArmedTime = 0;
	}
	/// <summary>
	/// Finishes the pickup begun by Staff_Funk, so BuyObj must be set first. It charges
	/// Info.Attak_Type to Main.Money and destroys the object. With five SpisokTelega entries, the
	/// fourth item opens doors[0] and doors[1] and calls BanditsF. The fifth opens every
	/// Door-tagged object and calls PoliceF.
	/// </summary>
	void TakeOff()
	{
		State = 0;
		Main.Money -= BuyObj.GetComponent<Info>().Attak_Type;
		Destroy (BuyObj);
		Main.WeaponType ();
		Buy++;
		if (Buy == SpisokTelega.Length - 1)
		{
			doors [0].GetComponent<OpenDoor>().OpenDoorF();
			doors [1].GetComponent<OpenDoor>().OpenDoorF();
			Main.BanditsF ();
		}
		if (Buy == SpisokTelega.Length)
		{
			for (int j = 0; j < (PoliceDoors.Length); j++)
			{
				PoliceDoors[j].GetComponent<OpenDoor>().OpenDoorF();
			}
			Main.PoliceF ();
		}
		// The Buy key counts across runs. The exact checks unlock each achievement once, as the
		// stored count passes 5 and 20.
		try{_Buy = PlayerPrefs.GetInt("Buy");}
		catch{PlayerPrefs.SetInt("Buy", 0);}
		_Buy++;
		if (_Buy == 5){Steam_Events.UnlockAchive("Collect");}
		if (_Buy == 20){Steam_Events.UnlockAchive("Shopogolik");}
		PlayerPrefs.SetInt("Buy", _Buy);
	}

	/// <summary>
	/// Lifetime item count, written back to the Buy key by TakeOff.
	/// </summary>
	int _Buy;

	/// <summary>
	/// After 0.4 s of scaled time it destroys obj, shows MiliWeapon[4] and sets WeaponType 6. Type
	/// 6 is never dropped for lack of ammo and never times out in Update.
	/// </summary>
	System.Collections.IEnumerator BenzopilaF(GameObject obj)
	{
		yield return new WaitForSeconds (0.4f);
		Destroy (obj);
		MiliWeapon [4].SetActive (true);
		WeaponType = 6;
	}
	
	//BuyList
	void BuyListF()
	{
		// Each call flips BuyL and sets BuyList active to match, so the panel alternates with each
		// ShopList key press.
		BuyL = !BuyL;
		
		if (BuyL) {
			BuyList.SetActive (true);
		}
		else {
			BuyList.SetActive (false);
		}
	}
	/// <summary>
	/// Only raises the animator's Pinok flag; PinokOff lowers it.
	/// </summary>
	public void PinokF()
	{
		myAnimator.SetBool ("Pinok", true);
	}
	/// <summary>
	/// Hides the old Main.Weapon entry before iWeapon changes, lets Enemy.ChangeWeapon handle the
	/// model, then copies type and ammo from Obj's Info. Main then recomputes WeaponType.
	/// </summary>
	public void WeaponTake(GameObject Obj)
	{
		GunOrMili = false;
		Main.Weapon [Main.iWeapon].SetActive (false);
		GetComponent<Enemy>().ChangeWeapon (Obj);
		Main.iWeapon = Obj.GetComponent<Info>().Type;
		Main.Patron = Obj.GetComponent<Info>().Patron;
		Main.WeaponType ();
	}
	/// <summary>
	/// Releases the cart. It detaches TelegaHandT, drops hand IK, restores weapon state through
	/// Main.WeaponType, hides TelegaArea and clears the cart's Forse flag.
	/// </summary>
	public void TelegaVisibleF()
	{
		TelegaHandT.parent = null;
		ikActive = false;
		RHandActive = false;
		LHandActive = false;
		Main.WeaponType ();
		TelegaArea.SetActive (false);
		TelegaVizible = false;
		FirstTelega = true;
		TelegaHand.GetComponent<Damage> ().Forse = false;
	}
	/// <summary>
	/// Grabs the cart. IkType 0 with both hands makes OnAnimatorIK place them on lookObj[0] and
	/// lookObj[1]. The player snaps to TelegaPlayerPosition, and TelegaHand is parented to the
	/// player so it follows. TelegaVizible blocks attacks and enables the win check.
	/// </summary>
	public void TelegaUnVisibleF(GameObject obj)
	{
		UnArmedFunk ();
		Main.Weapon [Main.iWeapon].SetActive (false);
		TelegaVizible = true;
		TelegaArea.SetActive (true);
		IkType = 0;
		RHandActive = true;
		LHandActive = true;
		// First grab only: every Telega-tagged object found at Start is untagged and activated
		// through Info.ActivateF, and obj is destroyed.
		if (FirstTelega == false)
		{
			for(int j = 0; j < (telegs.Length); j++)
			{
				telegs[j].tag = "Untagged";
				telegs[j].GetComponent<Info>().ActivateF();
			}
			Destroy(obj); 
		}
		TelegaHand.SetActive (true);
		gameObject.transform.position = TelegaPlayerPosition.position;
		gameObject.transform.rotation = TelegaPlayerPosition.transform.rotation;
		TelegaHand.transform.parent = gameObject.transform;
		// IK is turned back on after UnArmedFunk cleared it at the top.
		ikActive = true;
		TelegaHand.GetComponent<Damage>().Forse = true;
	}

	//Погрузка товаров
	public void Staff_Funk(GameObject obj)
	{
		// Nothing happens unless Info.Activate is set. It shows the cart model for the item's type
		// and the BuyImg entry whose list slot matches, then unarms and sets State 30. BuyImg must
		// not be longer than iSpisok.
		if (obj.GetComponent<Info> ().Activate) {
			BuyTelega [obj.GetComponent<Info> ().Type].SetActive (true);
			for (int j = 0; j < (BuyImg.Length); j++) {
				if (obj.GetComponent<Info> ().Type == iSpisok [j]) {
					BuyImg [j].SetActive (true);
				}
			}
			UnArmedFunk ();
			Main.Weapon [Main.iWeapon].SetActive (false);
			State = 30;
			BuyObj = obj;
		}
	}

	//Выбрасываем оружие
	public void WeaponFall ()
	{
		// WeaponTake sets iWeapon from Empty's Info.Type. It is then forced to 0 and recomputed,
		// so the result is always weapon 0.
		WeaponTake (Empty);
		Main.iWeapon = 0;
		Main.WeaponType ();
	}

	/// <summary>
	/// Moves the gun to a lowered local pose per WeaponType and hides NavMeshWeapon, and GunUp
	/// reverses both. Both do nothing once _Dead is set, and types with no entry, such as 6 and 12,
	/// keep their pose.
	/// </summary>
	public void GunDown ()
	{
		if (!_Dead) {
			for (int i = 0; i < (NavMeshWeapon.Length); i++) {
				NavMeshWeapon[i].SetActive(false);
			}
			if (Weapon != null) {
				if (WeaponType == 3) {
					Weapon.transform.localPosition = new Vector3 (0.6171013f, 0.9525225f, 0.1253939f);
					Weapon.transform.localRotation = Quaternion.Euler (new Vector3 (-0.705f, -83.178f, -89.10001f));
				}
				if (WeaponType == 4) {
					Weapon.transform.localPosition = new Vector3 (0.21f, 1.29f, 0.384f);
					Weapon.transform.localRotation = Quaternion.Euler (new Vector3 (0f, -164.284f, -14.331f));
				}
				if (WeaponType == 5) {
					Weapon.transform.localPosition = new Vector3 (-0.081f, 1.104f, 0.549f);
					Weapon.transform.localRotation = Quaternion.Euler (new Vector3 (13.608f, -166.757f, -41.058f));
				}
				if (WeaponType == 7) {
					Weapon.transform.localPosition = new Vector3 (-0.29733235f, 1.2099723f, 0.5316746f);
					Weapon.transform.localRotation = Quaternion.Euler (new Vector3 (-3.217f, -172.582f, 2.255f));
				}
				if (WeaponType == 8) {
					Weapon.transform.localPosition = new Vector3 (0.6794544f, 1.0567358f, 0.030721724f);
					Weapon.transform.localRotation = Quaternion.Euler (new Vector3 (-11.867f, 9.499001f, -90.76f));
				}
				if (WeaponType == 9) {
					Weapon.transform.localPosition = new Vector3 (0.382f, 1.174f, 0.347f);
					Weapon.transform.localRotation = Quaternion.Euler (new Vector3 (-73.94801f, -11.401f, -159.812f));
				}
				if (WeaponType == 10) {
					Weapon.transform.localPosition = new Vector3 (0.181f, 1.461f, 0.51f);
					Weapon.transform.localRotation = Quaternion.Euler (new Vector3 (-71.716f, -138.753f, -25.963f));
				}
				if (WeaponType == 11) {
					Weapon.transform.localPosition = new Vector3 (0.241f, 1.534f, 0.497f);
					Weapon.transform.localRotation = Quaternion.Euler (new Vector3 (-84.839f, -57.152f, -94.826f));
				}
			}
		}
	}
	public void GunUp ()
	{
		if (!_Dead) {
			for (int i = 0; i < (NavMeshWeapon.Length); i++) {
				NavMeshWeapon[i].SetActive(true);
			}
			if (WeaponType == 3) {
				// Each try/catch swallows any exception from a missing Weapon, so that type's pose
				// is simply skipped.
				try{
					Weapon.transform.localPosition = new Vector3 (0.08f, 1.742f, 0.994f);
					Weapon.transform.localRotation = Quaternion.Euler (new Vector3 (0f, -90f, 0f));
				}
				catch{}
			}
			if (WeaponType == 4) {
				try{
					Weapon.transform.localPosition = new Vector3 (0.159f, 1.606f, 0.576f);
					Weapon.transform.localRotation = Quaternion.Euler (new Vector3 (0f, -90f, 0f));
				}
				catch{}
			}
			if (WeaponType == 5) {
				try{
					Weapon.transform.localPosition = new Vector3 (0.193f, 1.62f, 0.894f);
					Weapon.transform.localRotation = Quaternion.Euler (new Vector3 (0f, -90f, 0f));
				}
				catch{}
			}
			if (WeaponType == 7) {
				try{
					Weapon.transform.localPosition = new Vector3 (0.297f, 1.933f, 0.652f);
					Weapon.transform.localRotation = Quaternion.Euler (new Vector3 (0.220f, -97.36201f, -1.34f));
				}
				catch{}
			}
			if (WeaponType == 8) {
				try{
					Weapon.transform.localPosition = new Vector3 (0.053f, 1.687f, 0.689f);
					Weapon.transform.localRotation = Quaternion.Euler (new Vector3 (-90f, 0f, -90f));
				}
				catch{}
			}
			if (WeaponType == 9) {
				try{
					Weapon.transform.localPosition = new Vector3 (0.118f, 1.564f, 0.493f);
					Weapon.transform.localRotation = Quaternion.Euler (new Vector3 (-90f, 0f, -90f));
				}
				catch{}
			}
			if (WeaponType == 10) {
				try{
					Weapon.transform.localPosition = new Vector3 (0.11f, 1.572f, 0.58f);
					Weapon.transform.localRotation = Quaternion.Euler (new Vector3 (-90f, 0f, -90f));
				}
				catch{}
			}
			if (WeaponType == 11) {
				try{
					Weapon.transform.localPosition = new Vector3 (0.099f, 1.618f, 0.563f);
					Weapon.transform.localRotation = Quaternion.Euler (new Vector3 (-90f, 0f, -90f));
				}
				catch{}
			}
		}
	}
	/// <summary>
	/// Dancing sets State 22. Stopping returns State to 0 and clears the timer. Dance is reloaded
	/// from PlayerPrefs on every call.
	/// </summary>
	void DanceF()
	{
		try{Dance = PlayerPrefs.GetInt("Dance");}
		catch{PlayerPrefs.SetInt("Dance", 0);}
		_Dance = !_Dance;
		if (_Dance) {
			State = 22;
		} 
		else {
			State = 0;
			DanceTime = 0;
		}
	}

	AudioSource m_AudioSource;
	/// <summary>
	/// Plays at most one footstep per interval. NextStepF re-arms NextStep 0.5 s later when _Run is
	/// true, or 0.3 s later otherwise.
	/// </summary>
	private void PlayFootStepAudio()
	{
		if (NextStep)
		{
			// pick & play a random footstep sound from the array, excluding sound at index 0
			int n = UnityEngine.Random.Range(1, m_FootstepSounds.Length);
			// The played clip is swapped into slot 0, which the pick skips, so no clip repeats
			// back to back. For example, [A, B, C] with n = 2 plays C and becomes [C, B, A]. At
			// least two clips are needed.
			m_AudioSource.clip = m_FootstepSounds[n];
			m_AudioSource.PlayOneShot(m_AudioSource.clip);
			m_FootstepSounds[n] = m_FootstepSounds[0];
			m_FootstepSounds[0] = m_AudioSource.clip;
			NextStep = false;
			if (_Run)
			{
				Invoke ("NextStepF", 0.5f);
			}
			else 
			{
				Invoke ("NextStepF", 0.3f);
			}
		}
	}
	void NextStepF()
	{
		NextStep = true;
	}
	public AudioClip[] m_FootstepSounds; 
	public GameObject FootAudio;
	public Transform[] MovePos;
	public Transform PlayerPosition;
	bool _Move;
	public GameObject TelegaAudio;
	public GameObject BenzopilaAudio;
	public AudioClip[] BenzopilaClips; 
	/// <summary>
	/// Per-frame driver. Everything except the pause is skipped while dead or blocked.
	/// </summary>
	void Update ()
	{
		// Re-applied every frame, so time stays stopped while Block is set.
		if (Block) {
			Time.timeScale = 0;
		}
		if (!_Dead && !Block) {
			myAnimator.SetInteger ("State", State);
			// The ray points forward and 45° up. Ray normalizes it, so interactDistance is
			// measured along that slant. Winning needs a Finish hit, Buy equal to iSpisok.Length
			// and the cart held. It then pauses time, blocks the player and camera, and shows the
			// cursor.
			Ray ray = new Ray (transform.position, transform.forward + Vector3.up);
			RaycastHit hit;
			if (Physics.Raycast (ray, out hit, interactDistance) && hit.collider.CompareTag ("Finish") && Buy == iSpisok.Length && TelegaVizible) {
				Main.GetComponent<MainUI> ().Win ();
				Main.GetComponent<MainUI> ().Interface.SetActive (false);
				Win.SetActive (true);
				Block = true;
				MainCamera.GetComponent<CameraCtrl> ().Block = true;
				Time.timeScale = 0;
				Cursor.visible = true;
			} 

			// Guns with no ammo left are dropped at once. Types 0–2, 6 and 13 are exempt.
			if (WeaponType > 2 && Main.Patron == 0 && WeaponType != 6 && WeaponType != 13) {
				WeaponFall ();
			}

			//Выбрасывание оружия
			if (Input.GetKeyUp (_MainUI.Drop)) {
				WeaponFall ();
			}

			if (Input.GetKeyUp(_MainUI.CloseUI))
			{
				_MainUI.Interf_Change();
			}

			//Танец
			if (Input.GetKeyUp (_MainUI.Dance)) {
				DanceF();
			}
			// Timing runs only while Dance is 0. After DanceEndTime (20 s) the achievement unlocks
			// and the key is saved as 1. The in-memory Dance only changes on the next DanceF call.
			if (_Dance && Dance == 0) {
				DanceTime += Time.deltaTime;
				if (DanceTime > DanceEndTime) {
					Steam_Events.UnlockAchive ("Coubman");
					PlayerPrefs.SetInt("Dance", 1);
				}
			}
			// Ignored while the Esc menu is visible.
			if (Input.GetKeyUp (_MainUI.ShopList) && !_MainUI.EscVisible) {
				BuyListF ();
			}
			// Types 6 and 12 never time out.
			if (WeaponType != 6 && WeaponType != 12) {
				ArmedTime += Time.deltaTime;
			}

			// With UnArmedTime at 3, three seconds without attacking return Arm to 0.
			if (ArmedTime > UnArmedTime) {
				Armed = false;
				Arm = 0;
			}

			// No attacks while the cart is held. If neither armed nor holding a gun, ArmedFunk
			// runs first, so one click both arms and attacks.
			if (Input.GetKeyDown (KeyCode.Mouse0) || Input.GetKeyDown (_MainUI.AddFire)) {
				if (!TelegaVizible) {			
					if (!Armed && !GunOrMili) {
						ArmedFunk ();
					}
					AttakFunk ();
				}
			}
			if (Input.GetKeyDown (KeyCode.Mouse1) || Input.GetKeyDown (_MainUI.PKM)) {
				PinokF ();
			}
			myAnimator.SetBool ("Attak", Attak);
			if (Attak == true) {
				Attak = false;
			}

			myAnimator.SetInteger ("Armed", Arm);

			// LeftShift toggles running rather than being held.
			if (Input.GetKeyDown (KeyCode.LeftShift)) {
				if (!_Run) {
					_Run = true;
				} else {
					_Run = false;
				}
			}

			//Вкл/Выкл урон от телеги
			if (myAnimator.GetFloat ("Forward") > 0.9) {
			// With the default speeds only RunSpeed (2) can push Forward past 0.9, so WalkSpeed
			// (0.5) never enables cart damage.
			TelegaHand.GetComponent<Damage>().NoDamage = false;
			}
			else {
			TelegaHand.GetComponent<Damage>().NoDamage = true;
			}
			
			//Передвижение
			if (!_Dead) {
				// Forward eases toward Speed with a 0.1 s damp time instead of jumping.
				myAnimator.SetFloat ("Forward", Speed, 0.1f, Time.deltaTime);
				// PlayerPosition follows the player's position but keeps its own rotation, which
				// is turned below.
				PlayerPosition.transform.position = gameObject.transform.position;
				if (_Move)
				{
					if (TelegaVizible)
					{
						TelegaAudio.SetActive(true);
					}
					else 
					{
						TelegaAudio.SetActive(false);
					}
					PlayFootStepAudio();
					// Signed yaw between PlayerPosition's flattened forward and the flattened
					// camera-to-player direction. Vector3.Angle is unsigned (0–180), so a negative
					// cross-product y marks the target as lying to the left.
					float angle = Vector3.Angle (new Vector3 (PlayerPosition.transform.forward.x, 0, PlayerPosition.transform.forward.z), new Vector3 (-MainCamera.transform.position.x + PlayerPosition.transform.position.x, 0, -MainCamera.transform.position.z + PlayerPosition.transform.position.z));
					Vector3 perp = Vector3.Cross (new Vector3 (PlayerPosition.transform.forward.x, 0, PlayerPosition.transform.forward.z), new Vector3 (-MainCamera.transform.position.x + PlayerPosition.transform.position.x, 0, -MainCamera.transform.position.z + PlayerPosition.transform.position.z));
					if (perp.y < 0) {
						angle = -angle;
					}
					// Beyond ±10° it turns TurnSpeed degrees per second, about 2° in a 0.02 s
					// frame at 100. Within 1° it snaps the rest, and between 1° and 10° it holds
					// still.
					if (angle > 10) {
						PlayerPosition.transform.Rotate (0, 1 * Time.deltaTime * TurnSpeed, 0);
					} else {
					}
					if (angle < -10) {
						PlayerPosition.transform.Rotate (0, -1 * Time.deltaTime * TurnSpeed, 0);
					} else {
					}
					if (Mathf.Abs (angle) < 1) {
						PlayerPosition.transform.Rotate (0, angle, 0);
					}
				}
				// && binds tighter than ||, so a diagonal needs both letters or both arrows.
				// Mixing a with UpArrow falls through to the single a branch. Diagonals are tested
				// first so they win over single keys.
				if (Input.GetKey ("a") && Input.GetKey ("w") || Input.GetKey (KeyCode.LeftArrow) && Input.GetKey (KeyCode.UpArrow)) {
					_Move = true;
				// Lerp clamps t to 1, so with speed_rotate 100 any frame over 0.01 s moves
				// target_pos straight onto the anchor. MovePos needs eight anchors.
				target_pos	= Vector3.Lerp(target_pos, MovePos[4].transform.position,  Time.deltaTime * speed_rotate);
				transform.LookAt(target_pos);
					// When _Run is true Speed takes WalkSpeed, otherwise RunSpeed. Every branch
					// below repeats this choice.
					if (_Run)
					{
						Speed = WalkSpeed;
					}
					else 
					{
						Speed = RunSpeed;
					}
				} else if (Input.GetKey ("d") && Input.GetKey ("w") || Input.GetKey (KeyCode.RightArrow) && Input.GetKey (KeyCode.UpArrow)) {
					_Move = true;
				target_pos	= Vector3.Lerp(target_pos, MovePos[5].transform.position,  Time.deltaTime * speed_rotate);
				transform.LookAt(target_pos);
					if (_Run)
					{
						Speed = WalkSpeed;
					}
					else 
					{
						Speed = RunSpeed;
					}
				} else if (Input.GetKey ("d") && Input.GetKey ("s") || Input.GetKey (KeyCode.RightArrow) && Input.GetKey (KeyCode.DownArrow)) {
					_Move = true;
				target_pos	= Vector3.Lerp(target_pos, MovePos[6].transform.position,  Time.deltaTime * speed_rotate);
				transform.LookAt(target_pos);
					if (_Run)
					{
						Speed = WalkSpeed;
					}
					else 
					{
						Speed = RunSpeed;
					}
				} else if (Input.GetKey ("a") && Input.GetKey ("s") || Input.GetKey (KeyCode.LeftArrow) && Input.GetKey (KeyCode.DownArrow)) {
					_Move = true;
				target_pos	= Vector3.Lerp(target_pos, MovePos[7].transform.position,  Time.deltaTime * speed_rotate);
				transform.LookAt(target_pos);
					if (_Run)
					{
						Speed = WalkSpeed;
					}
					else 
					{
						Speed = RunSpeed;
					}
				} else if (Input.GetKey ("a") || Input.GetKey (KeyCode.LeftArrow)) {
					_Move = true;
				target_pos	= Vector3.Lerp(target_pos, MovePos[1].transform.position,  Time.deltaTime * speed_rotate);
				transform.LookAt(target_pos);
					if (_Run)
					{
						Speed = WalkSpeed;
					}
					else 
					{
						Speed = RunSpeed;
					}
				} else if (Input.GetKey ("d") || Input.GetKey (KeyCode.RightArrow)) {
					_Move = true;
				target_pos	= Vector3.Lerp(target_pos, MovePos[2].transform.position,  Time.deltaTime * speed_rotate);
				transform.LookAt(target_pos);
					if (_Run)
					{
						Speed = WalkSpeed;
					}
					else 
					{
						Speed = RunSpeed;
					}
				} else if (Input.GetKey ("w") || Input.GetKey (KeyCode.UpArrow)) {
					_Move = true;
				target_pos	= Vector3.Lerp(target_pos, MovePos[0].transform.position,  Time.deltaTime * speed_rotate);
				transform.LookAt(target_pos);
					if (_Run)
					{
						Speed = WalkSpeed;
					}
					else 
					{
						Speed = RunSpeed;
					}
				} else if (Input.GetKey ("s") || Input.GetKey (KeyCode.DownArrow)) {
					_Move = true;
				target_pos	= Vector3.Lerp(target_pos, MovePos[3].transform.position,  Time.deltaTime * speed_rotate);
				transform.LookAt(target_pos);
					if (_Run)
					{
						Speed = WalkSpeed;
					}
					else 
					{
						Speed = RunSpeed;
					}
				} else {
					// No movement key: Forward eases back to rest, and footsteps and cart audio
					// stop.
					Speed = 0f;
					_Move = false;
					TelegaAudio.SetActive(false);
				}
			}
		}
	} 
}
