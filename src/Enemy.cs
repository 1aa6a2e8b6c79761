/*
 * Tracks a character's health and turns each change into visible damage: Update notices when Hp
 * differs from the last value it saw and passes it to ChangeHp, which compares it with thresholds
 * fixed in Start and switches on wounds, face materials, severed parts and finally a ragdoll
 * death. The kind of wound shown depends on _DamageType, which this class reads but never assigns,
 * and _Enemy names whoever caused the damage. After death, Update grows floor blood pools and
 * schedules DeadF. MedicalStart and MedicalRadyF run a separate timed pool through iMedical, and
 * the Plus and Minus keys step through looks via Castumization.
 */
using UnityEngine;
using UnityEngine.UI;
public class Enemy : MonoBehaviour {

	//Чья информация
	public GameObject _Enemy;
	//Кастумизция
	
	public int	 iCharacter;
	public bool Player;
	public Material[] CharacterMat;
	public GameObject[] CharacterAddGO;
	public GameObject[] CharacterAddGO2;
	public Material [] HeadMat;
	public Material [] SpineMat;
	public Material [] RanaMat;
	public Material [] KishkiMat;
	public Material [] BloodHoleMat;
	public GameObject [] BloodFloor;
	public Transform [] _BloodFloor;
	public GameObject[] BloodHole;
	public GameObject[] BloodСut;
	public Transform[] Rig;

	//Повреждения
	public GameObject[] Body;
	public GameObject[] BodyAdd;
	public GameObject BloodExp;
	public GameObject[] BloodSpray;
	public Transform[] BodyPartT;
	public GameObject[] BodyHoleChastiTela;

	//Гибель
	public Transform[] RagdollArray;
	public GameObject[] BodyPartGO;
	//Горение

	public GameObject Burning;
	public bool _Burn;
	bool _Flame;
	//Смерть
	public bool Dead;
	public float Hp;
	float Hpold;
	int iDamage;
	int iDamageOld;
	//Информация о уроне
	public int _DamageType;
	int iColor;
	public Color Color;
	public GameObject[] FireColor;
	public int[] iBloodHole;
	public int[] iBloodCut;
	bool BloodReady;
	public bool MedicalReady;
	bool MedicalReady2;
	int iMedical;
	//Лутание
	public GameObject Money;
	public GameObject CurWeapon;
	public GameObject DeadArea;
	public F3DFXController Main;
	public GameObject Satana;

	//Эмоции
	public float HpProc90;//90%
	public float HpProc70;//70%
	public float HpProc50;//50%
	public float HpProc30;//30%
	public float HpProc15;//15%
	public Material [] Emotional;
	public Texture [] textures;
	GameObject _player;
	bool Second;
	
	int Hardcore;


	int Killer;
	int Obser;
	// Use this for initialization
	void Start () {
		// Only the player's health comes from the saved HardcoreMode setting: 1 gives 500 and any
		// other stored value gives 5000. Other characters keep the value set in the inspector.
		if(Player){
			Hardcore=PlayerPrefs.GetInt("HardcoreMode");
			if(Hardcore==1){
				Hp=500;
			}
			else{
				Hp=5000;
			}
		}
		_player=GameObject.FindGameObjectWithTag("Player");
		// Example: with Hp 5000 the thresholds are 4500, 3500, 2500, 1500 and 750, and with Hp 500
		// they are 450, 350, 250, 150 and 75.
		HpProc90=Hp*90/100;
		HpProc70=Hp*70/100;
		HpProc50=Hp*50/100;
		HpProc30=Hp*30/100;
		HpProc15=Hp*15/100;
		Castumization();
	}
	/// <summary>
	/// Hero n gets textures[2n] on Emotional[0] and textures[2n+1] on Emotional[1], so HeroId 3
	/// uses textures 6 and 7. Ids outside 0 to 7 change nothing, and every renderer using these
	/// Material objects shows the change.
	/// </summary>
	public void EmotionalF(){		
	
		if(_player.GetComponent<SimplePlayerController>().HeroId==0){
			Emotional[0].mainTexture=textures[0];
			Emotional[1].mainTexture=textures[1];
		}
		if(_player.GetComponent<SimplePlayerController>().HeroId==1){
			Emotional[0].mainTexture=textures[2];
			Emotional[1].mainTexture=textures[3];

		}
		if(_player.GetComponent<SimplePlayerController>().HeroId==2){
			Emotional[0].mainTexture=textures[4];
			Emotional[1].mainTexture=textures[5];
		}
		if(_player.GetComponent<SimplePlayerController>().HeroId==3){
			Emotional[0].mainTexture=textures[6];
			Emotional[1].mainTexture=textures[7];
		}
		if(_player.GetComponent<SimplePlayerController>().HeroId==4){
			Emotional[0].mainTexture=textures[8];
			Emotional[1].mainTexture=textures[9];
		}
		if(_player.GetComponent<SimplePlayerController>().HeroId==5){
			Emotional[0].mainTexture=textures[10];
			Emotional[1].mainTexture=textures[11];
		}
		if(_player.GetComponent<SimplePlayerController>().HeroId==6){
			Emotional[0].mainTexture=textures[12];
			Emotional[1].mainTexture=textures[13];
		}
		if(_player.GetComponent<SimplePlayerController>().HeroId==7){
			Emotional[0].mainTexture=textures[14];
			Emotional[1].mainTexture=textures[15];
		}
	}
	/// <summary>
	/// The weapon held before, if any, is dropped at BodyAdd[3] and given the ammo count from
	/// Main.Patron. If that count is zero or less and Info is not flagged Empty, the weapon is
	/// untagged and deactivated. The new object is hidden and moved to height 30.
	/// </summary>
	public void ChangeWeapon(GameObject Obj){
		if(CurWeapon!=null){
			CurWeapon.SetActive(true);
			CurWeapon.transform.position=BodyAdd[3].transform.position;
			CurWeapon.GetComponent<Info>().Patron=Main.Patron;
			// A weapon without a Rigidbody throws here, and the exception is swallowed so the drop
			// still goes on.
			try{
			CurWeapon.GetComponent<Rigidbody>().isKinematic=false;
			}
			catch{}
			if(CurWeapon.GetComponent<Info>().Patron<=0&&!CurWeapon.GetComponent<Info>().Empty){
				CurWeapon.tag="Untagged";
				CurWeapon.GetComponent<Info>().DeActivateF();
			}
		}
		CurWeapon=Obj;
		Obj.SetActive(false);
		Obj.transform.position=new Vector3 (0,30,0);
	}
	/// <summary>
	/// Every FireColor and BodyPartGO renderer gets CharacterMat[iCharacter]. All extras in both
	/// lists are then hidden, and only the one at iCharacter in each list is shown. iCharacter must
	/// be a valid index into CharacterMat and both lists. An extra without a Renderer is shown but
	/// keeps its own material.
	/// </summary>
	public void Castumization(){
				foreach(GameObject _obj in FireColor){
					_obj.GetComponent<Renderer>().material=CharacterMat[iCharacter];
				}
				foreach(GameObject _obj in BodyPartGO){
					_obj.GetComponent<Renderer>().material=CharacterMat[iCharacter];
				}
				foreach(GameObject _obj in CharacterAddGO){
					_obj.SetActive(false);
				}
				foreach(GameObject _obj in CharacterAddGO2){
					_obj.SetActive(false);
				}
				CharacterAddGO2[iCharacter].SetActive(true);
				CharacterAddGO[iCharacter].SetActive(true);
				try{
				CharacterAddGO[iCharacter].GetComponent<Renderer>().material=CharacterMat[iCharacter];
				}
				catch{}
				try{
				CharacterAddGO2[iCharacter].GetComponent<Renderer>().material=CharacterMat[iCharacter];
				}
				catch{}	 
				// This branch can only be reached if every array indexed above has at least 70
				// entries.
				if(iCharacter==69){
					Satana.SetActive(true);
				}	
	}
	/// <summary>
	/// The fire object is shown, _Flame is set, 50 Hp is taken and every FireColor material is
	/// tinted with Color. Once _Flame is true, ChangeHp skips all wound and dismemberment stages,
	/// and only its death block still runs.
	/// </summary>
	void BurningF(){
		try {
				Burning.SetActive(true);
				_Flame=true;
				Hp-=50;
				for (int i = 0; i < FireColor.Length; ++i) {
					FireColor[i].GetComponent<Renderer>().material.color=Color;
				}
		}
		catch{}
	}
	/// <summary>
	/// This runs 1.5 s after death. For damage types other than 7 and 9, pool 0 is placed under
	/// RagdollArray[0] and pool 1 under BodyPartGO[iDamage]. iDamage stays 0 unless a type 3 or 5
	/// death picked a part. BloodReady then lets Update grow both pools.
	/// </summary>
	void BloodOnFloor(){
		if(_DamageType!=7 && _DamageType!=9){
			BloodFloor[0].SetActive(true);
			_BloodFloor[0].transform.position=new Vector3(RagdollArray[0].transform.position.x,0.01f,RagdollArray[0].transform.position.z);
			BloodFloor[1].SetActive(true);
			_BloodFloor[1].transform.position=new Vector3(BodyPartGO[iDamage].transform.position.x,0.02f,BodyPartGO[iDamage].transform.position.z);
			BloodReady=true;
		}
	}
	/// <summary>
	/// Slot i, from 0 to 4, is chosen by ChangeHp. Types 5 and 6 show a cut: slots 0 to 3 each pick
	/// a random material once, tracked by iBloodCut. Types 0, 2 and 3 show a hole: slot i and slot
	/// i+5 get the same random BloodHoleMat on first use, tracked by iBloodHole. Later calls only
	/// re-enable the object and keep the chosen look. Integer Random.Range excludes its upper
	/// bound, so RanaMat and KishkiMat need six entries, SpineMat and HeadMat four, and
	/// BloodHoleMat ten.
	/// </summary>
	void BloodOnChar(int i){
		//Cut Blood
		if(_DamageType==6 || _DamageType==5){
			BloodСut[i].SetActive(true);
			if(i==0 && iBloodCut[i]==0){
				int j=Random.Range(0,6);
				BloodСut[i].GetComponent<Renderer>().material=RanaMat[j];
			}
			if(i==1 && iBloodCut[i]==0){
				int j=Random.Range(0,6);
				BloodСut[i].GetComponent<Renderer>().material=KishkiMat[j];
			}
			if(i==2 && iBloodCut[i]==0){
				int j=Random.Range(0,4);
				BloodСut[i].GetComponent<Renderer>().material=SpineMat[j];
			}
			if(i==3 && iBloodCut[i]==0){
				int j=Random.Range(0,4);
				BloodСut[i].GetComponent<Renderer>().material=HeadMat[j];
			}
			iBloodCut[i]=1;
		}
		//Blood Hole
		if(_DamageType==0 || _DamageType==2 || _DamageType==3){
			BloodHole[i].SetActive(true);
			if(i==0 && iBloodHole[i]==0){
				int j=Random.Range(0,10);
				BloodHole[i].GetComponent<Renderer>().material=BloodHoleMat[j];
				BloodHole[i+5].GetComponent<Renderer>().material=BloodHoleMat[j];
			}
			if(i==1 && iBloodHole[i]==0){
				int j=Random.Range(0,10);
				BloodHole[i].GetComponent<Renderer>().material=BloodHoleMat[j];
				BloodHole[i+5].GetComponent<Renderer>().material=BloodHoleMat[j];
			}
			if(i==2 && iBloodHole[i]==0){
				int j=Random.Range(0,10);
				BloodHole[i].GetComponent<Renderer>().material=BloodHoleMat[j];
				BloodHole[i+5].GetComponent<Renderer>().material=BloodHoleMat[j];
			}
			if(i==3 && iBloodHole[i]==0){
				int j=Random.Range(0,10);
				BloodHole[i].GetComponent<Renderer>().material=BloodHoleMat[j];	
				BloodHole[i+5].GetComponent<Renderer>().material=BloodHoleMat[j];
			}
			if(i==4 && iBloodHole[i]==0){
				int j=Random.Range(0,10);
				BloodHole[i].GetComponent<Renderer>().material=BloodHoleMat[j];	
				BloodHole[i+5].GetComponent<Renderer>().material=BloodHoleMat[j];
			}
			iBloodHole[i]=1;
		}
	}

	/// <summary>
	/// iMedical is 5 or 6, set in ChangeHp, so the spray shown is BloodSpray[5] or [6]. The pool
	/// that MedicalRadyF uses later is BloodFloor[2] or [3].
	/// </summary>
	public void MedicalStart(){//Запуск анимации засасывания крови
		BloodSpray[iMedical].SetActive(true);
		if(iMedical==5){
		Invoke("MedicalRadyF",1.5f);
		}
		else{
		Invoke("MedicalRadyF",1.3f);
		}
	}
	/// <summary>
	/// The pool is unparented so it no longer follows the body. MedicalReady2 makes Update grow it
	/// by 0.1 per second until its x scale reaches 0.12.
	/// </summary>
	void MedicalRadyF(){
		BloodFloor[iMedical-3].SetActive(true);
		_BloodFloor[iMedical-3].parent=null;
		MedicalReady2=true;
		
	}

	/// <summary>
	/// The parameter hides the Hp field. Every threshold that Hp is below is applied in falling
	/// order, so one large hit can run several stages in one call. Example: with starting Hp 5000,
	/// a drop to 2000 is below 4500, 3500 and 2500. That opens wounds 0, 1 and 2 and leaves the
	/// second face material on.
	/// </summary>
	void ChangeHp(float Hp){
		if(Hp<HpProc90 && _Flame==false){
			// Second makes DeadArea activate and receive the attacker only once. If that first hit
			// already kills, Reaction is also given Second.
			if(Second==false){
				DeadArea.SetActive(true);
				DeadArea.GetComponent<Reaction>().Enemy=_Enemy;
				if(Hp<=0){
					DeadArea.GetComponent<Reaction>().Second=true;
				}
				Second=true;
			}
			BloodOnChar(0);
			GetComponent<EnemyController>().DeafulState=0;
			if(Player==false){	
				GetComponent<EnemyController>().AttakReactionF();
			}
		}
		if(Hp<HpProc70 && _Flame==false){
			try{
			Body[4].GetComponent<Renderer>().material=Emotional[0];
			}
			catch{}
			BloodOnChar(1);
			// Type 7 damage below 70% starts the medical sequence. MedicalReady stops it from
			// starting twice, and iMedical becomes 5 or 6 for MedicalStart.
			if(_DamageType==7 && MedicalReady==false){	
				iMedical=Random.Range(5,7);
				GetComponent<EnemyController>().MedicalDead();
				GetComponent<EnemyController>().Block=true;
				MedicalReady=true;			
			}
		}
		if(Hp<HpProc50 && _Flame==false){
			try{
			Body[4].GetComponent<Renderer>().material=Emotional[1];
			}
			catch{}
			BloodOnChar(2);
		}
		if(Hp<HpProc30 && _Flame==false){
			BloodOnChar(3);
		}
		if(Hp<=0 && _Flame==false && Player==false){
			try{
			GetComponent<Ik>().Uletel();
			}
			catch{}
			
			
		}
		if(Hp<=0 && _Flame==false){
			BloodOnChar(4);
		}
		// The death block runs once, because Dead is set near its end. Unlike the stages above, it
		// also runs while burning.
		if(Hp<=0 && Dead==false){	
			Invoke("BloodOnFloor",1.5f);		
			if(Player==false){
			GetComponent<EnemyController>().WeaponFall();
			}
			// Types 2 and 3 burst Body[4] with a BloodExp at Rig[4].
			if(_DamageType==2 || _DamageType==3){//Голова или Туловище
				Instantiate(BloodExp, Rig[4].transform.position, Quaternion.identity);
				Body[4].SetActive(false);			
				BloodSpray[2].SetActive(true);
			}
			if(_DamageType==3 || _DamageType==5){
				// Types 3 and 5 sever a random part from 0 to 2: it is detached, pushed by two
				// impulses and replaced on the body by a spray. iDamage remembers which part it
				// was for BloodOnFloor.
				iDamage=Random.Range(0,3);
				BodyPartGO[iDamage].SetActive(true);
				BodyPartGO[iDamage].GetComponent<Rigidbody>().AddForce(1,2,2,ForceMode.Impulse);
				BodyPartT[iDamage].parent=null;
				BodyPartGO[iDamage].GetComponent<Rigidbody>().AddForce(3,4,5,ForceMode.Impulse);
				Instantiate(BloodExp, Rig[iDamage].transform.position, Quaternion.identity);
				Body[iDamage].SetActive(false);	
				BodyAdd[iDamage].SetActive(false);	
				BloodSpray[iDamage].SetActive(true);
			
			}
			// With the bone rigidbodies no longer kinematic and the Animator off, physics alone
			// moves the body.
			foreach(Transform child in RagdollArray){
				child.GetComponent<Rigidbody>().isKinematic=false;
			}
			foreach(GameObject _obj in BodyHoleChastiTela){
				_obj.SetActive(true);
			}
			GetComponent<Ik>().Uletel();
			GetComponent<Animator>().enabled=false;
			// The loot is unparented so it stays behind as a free physics object.
			Money.SetActive(true);
			Money.GetComponent<Rigidbody>().isKinematic=false;
			Money.transform.parent=null;
			Money.GetComponent<Info>().enabled=true;
			if(Player==false){
				GetComponent<CharacterController>().enabled=false;
				// Stats are counted only when the killer is known. Player kills raise the saved
				// Kill counter and unlock achievements at exactly 25, 100 and 500. Type 7 deaths
				// by any known killer raise Obser, with unlocks at exactly 15 and 25.
				if(_Enemy!=null){
					if(_Enemy.GetComponent<Enemy>().Player){
						Steam_Events.UnlockAchive("Killer");
						try{
							Killer=PlayerPrefs.GetInt("Kill");
						}
						catch{
							PlayerPrefs.SetInt("Kill",1);
						}
						Killer++;
						if(Killer==25){
							Steam_Events.UnlockAchive("Meat");
						}
						if(Killer==100){
							Steam_Events.UnlockAchive("Crazy");
						}
						if(Killer==500){
							Steam_Events.UnlockAchive("DeathMaster");
						}

						PlayerPrefs.SetInt("Kill",Killer);
					}
					try{
						Obser=PlayerPrefs.GetInt("Obser");
					}
					catch{
						PlayerPrefs.SetInt("Obser",1);
					}					
					if(_DamageType==7){
						Obser++;
						if(Obser==15){
							Steam_Events.UnlockAchive("Cleaner");
						}
						if(Obser==25){
							Steam_Events.UnlockAchive("Klizma");
						}
						PlayerPrefs.SetInt("Obser",Obser);
					}
					
				}
			}
			// Setting Dead closes the death block and makes Update start disabling components and
			// growing pools.
			Dead=true;
			try{
			DeadArea.SetActive(true);
			DeadArea.transform.parent=null;
			DeadArea.GetComponent<Reaction>().Second=true;
			DeadArea.GetComponent<Reaction>().Enemy=_Enemy;
			}
			catch{}
			// The player's own death is handed on to SimplePlayerController.
			if(Player){
				GetComponent<SimplePlayerController>().Dead();
				GetComponent<SimplePlayerController>()._Dead=true;
			}
		}
	}
	
	/// <summary>
	/// This knocks a non-player down for two seconds: AI, navigation, the controller and the
	/// animator are switched off, and the bones go physical. RagDollFalse then gives control back
	/// unless the character has died by then. The Animator and bone rigidbodies are not reset
	/// there, but StairDismount gets Stand.
	/// </summary>
	public void RagDollTtue(){
		if(Player==false){
			if(GetComponent<EnemyController>().Weapon!=null){
				GetComponent<EnemyController>().Weapon.SetActive(false);
			}
			GetComponent<UnityEngine.AI.NavMeshAgent>().enabled=false;
			GetComponent<EnemyController>().Block=true;
			GetComponent<Ik>().Uletel();
			GetComponent<EnemyController>().Agressiv=false;
			GetComponent<EnemyController>().Attak=false;		
			GetComponent<EnemyController>().enabled=false;
			GetComponent<EnemyController>().Walker=false;
			GetComponent<CharacterController>().enabled=false;
			foreach(Transform child in RagdollArray){
				child.GetComponent<Rigidbody>().isKinematic=false;
			}		
			GetComponent<Animator>().enabled=false;
			GetComponent<StairDismount>().Fall=true;
			Invoke("RagDollFalse",2);
		}
	}
	void RagDollFalse(){
		if(Dead==false){
			GetComponent<CharacterController>().enabled=true;
			GetComponent<StairDismount>().Stand=true;
			GetComponent<EnemyController>().enabled=true;
			GetComponent<EnemyController>().Block=false;
			GetComponent<UnityEngine.AI.NavMeshAgent>().enabled=true;
		}
	}
	/// <summary>
	/// This only acts when the saved Optimization setting is 1. It then spawns the BloodBoom
	/// resource at FireColor[8] and destroys the character. Otherwise the body stays.
	/// </summary>
	void DeadF(){
		int Opt=PlayerPrefs.GetInt("Optimization");
		if(Opt==1){
			GameObject _Blood=Instantiate(Resources.Load<GameObject>("BloodBoom"));
			_Blood.transform.position=FireColor[8].transform.position;
			Destroy(this.gameObject);
		}
		
	}
	/// <summary>
	/// The Hp check runs before burning, so the 50 points BurningF takes are handled on the next
	/// frame.
	/// </summary>
	void Update () {
		if(MedicalReady2){
			if(BloodFloor[iMedical-3].transform.localScale.x<0.12){
				BloodFloor[iMedical-3].transform.localScale+=new Vector3(0.1f*Time.deltaTime,0,0.1f*Time.deltaTime);
			}
		}
		// The keys step iCharacter within the bounds of CharacterAddGO and apply the look again at
		// once.
		if(Input.GetKeyDown(KeyCode.Plus)){
			if(iCharacter<CharacterAddGO.Length-1){
				iCharacter++;
				
			}
			Castumization();
		}
		if(Input.GetKeyDown(KeyCode.Minus)){
			if(iCharacter>0){
				iCharacter--;
				
			}
			Castumization();
		}
		if(Dead){
			GetComponent<Ik>().enabled=false;
			GetComponent<StairDismount>().enabled=false;
			GetComponent<RagdollHelper>().enabled=false;
			GetComponent<EnemyController>().enabled=false;
			GetComponent<Animator>().enabled=false;
			Destroy(GetComponent<UnityEngine.AI.NavMeshAgent>());
			Invoke("DeadF",30);
			// Each pool grows by 0.15 per second in x and z until it reaches 0.3 or 0.13. It is
			// then unparented, so it stays on the floor.
			if(BloodReady){
				if(BloodFloor[0].transform.localScale.x<0.3){
					BloodFloor[0].transform.localScale+=new Vector3(0.15f*Time.deltaTime,0,0.15f*Time.deltaTime);
				}
				else{
					BloodFloor[0].transform.parent=null;
				}
				if(BloodFloor[1].transform.localScale.x<0.13){
					BloodFloor[1].transform.localScale+=new Vector3(0.15f*Time.deltaTime,0,0.15f*Time.deltaTime);
				}
				else{
					BloodFloor[1].transform.parent=null;
				}
				gameObject.tag="Untagged";
			}
		}
		// Any change in Hp, up or down, calls ChangeHp, which only checks where Hp now stands.
		if(Hpold!=Hp){
			Hpold=Hp;
			ChangeHp(Hp);
		}
		if(_Burn){
			BurningF();
			_Burn=false;
		}
	}
}
