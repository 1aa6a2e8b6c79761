/*
 * Drives the hero's weapons and the shot, impact and blood effects that go with them. Update
 * refreshes the money and ammo text and, when AllWeapon is set, lets the arrow keys cycle weapons
 * through NextWeapon and PrevWeapon. Those call WeaponType, which shows the chosen weapon, its UI
 * icons and the player controller's pose, and sets DefaultFXType. Fire uses DefaultFXType to pick
 * a weapon branch, which spawns pooled muzzle and projectile effects at TurretSocket[curSocket],
 * takes ammo from Patron and blocks further shots through a GunShoot flag until an Invoke clears
 * it. The public *Enemy and *ImpactF methods let other scripts fire from their own sockets or
 * place hit effects.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Script that is used to spawn surface particle effects when projectile
/// hits surface or character.
/// </summary>
//Весь алгоритм стрельбы однотипен.
public class F3DFXController : MonoBehaviour
{
    /// <summary>
    /// Read only by PoliceF: 1 and 2 pick entry 0 and 1 of PoliceOld and PoliceStart, and any other
    /// value makes PoliceF do nothing.
    /// </summary>
    public int Scene_Number;
    public static F3DFXController instance;
    //Индекс текущего оружия
    public int iWeapon;
    //Сам герой Hero
    public GameObject Hero;
    //Стреляет он одним из этих оружий
    public ParticleSystem[] ShellParticles;
    /// <summary>
    /// Indexed by curSocket, which WeaponType sets equal to iWeapon. So there must be an entry for
    /// every weapon index that can fire.
    /// </summary>
    public Transform[] TurretSocket;
    public GameObject[] Weapon;
    //Отображающихся в этих UI материалах
    public GameObject[] WeaponUI;
    public GameObject[] PatronUI;
    /// <summary>
    /// Selects the Fire branch. A value with no case in the switch, such as Millie after RPGFallF,
    /// makes Fire do nothing.
    /// </summary>
    public F3DFXType DefaultFXType;
    public F3DFXType TempFXType;
    private int oldSocket;
    public Text MoneyTxt;
    public int Money;
    public Text Clock;
    public Text PatronTxt;
    public int Patron;

    [Header("Pistol")]
    public Transform PistolProjectile;
    public Transform PistolMuzzle;
    public Transform PistolImpact;

    [Header("ShotGun")]
    public Transform ShotGunProjectile;
    public Transform ShotGunMuzzle;
    public Transform ShotGunImpact;

    [Header("Avtomat")]
    public Transform AvtomatProjectile;
    public Transform AvtomatMuzzle;
    public Transform AvtomatImpact;

    [Header("RPG")]
    public Transform RPGProjectile;
    public Transform RPGMuzzle;
    public Transform RPGImpact;

    [Header("Medikal")]
    public Transform MedikalProjectile;
    public Transform MedikalMuzzle;
    public Transform MedikalImpact;

    [Header("PingPong")]
    public Transform PingPongProjectile;
    public Transform PingPongMuzzle;
    public Transform PingPongImpact;

    [Header("Disko")]
    public Transform DiskoProjectile;
    public Transform DiskoMuzzle;
    public Transform DiskoImpact;

    [Header("Tesla")]
    public Transform TeslaBeam;
    public GameObject Disk;
    public GameObject Rocket;
    public Transform RPGFall;
    public Transform RPGPosRot;

    public Transform flameRed;

    public Transform SmallBlood;

    public Transform GunHole;

    public Transform GunHoles;

    public Transform RocketCollider;

    private int curSocket;
    /// <summary>
    /// Per-weapon cooldown flags: 0 means ready and 1 means a shot is cooling down. Needs at least
    /// seven entries.
    /// </summary>
    public int[] GunShoot;
    //Ограничение частоты стрельбы:
    //0: Пистолет
    //1: Дробовик
    //2: Медикал
    //3: Пинг Понг
    //4: Диско
    //5: РПГ
    //6: Автомат

    private int timerID = -1;


    /// <summary>
    /// When true, Fire only kicks and ignores the current weapon.
    /// </summary>
    public bool Pinok;
    public bool AllWeapon;

    public GameObject[] PoliceOld;
    public GameObject[] PoliceStart;
    public GameObject Bandits;


    private int iPatron;
    private int iMoney;

    /// <summary>
    /// PlayerPrefs.GetInt returns 0 for a missing key, so both options stay off until a stored
    /// value of 1 turns them on.
    /// </summary>
    void Start()
    {
        
     iPatron = PlayerPrefs.GetInt("EndlessAmmo");
     iMoney = PlayerPrefs.GetInt("Millioner");

        if(iMoney ==1)
        {
            Money = 1000000;
        }

    }

    void Awake()
    {
        
    }

    public void BanditsF()
    {
        Bandits.SetActive(true);
    }

    public void PoliceF()
    {
        if(Scene_Number ==1)
        {
            PoliceOld[0].SetActive(false);
            PoliceStart[0].SetActive(true);
        }

        if (Scene_Number == 2)
        {
            PoliceOld[1].SetActive(false);
            PoliceStart[1].SetActive(true);
        }
    }

    void Update()
    {

        // Endless ammo is applied every frame rather than once. Patron is set back to 999 after
        // each shot, so it never runs out.
        if(iPatron ==1)
        {
            Patron = 999;
        }




        MoneyTxt.text = Money.ToString();

        // Fists (0 to 3), index 7 and index 13 show no ammo count.
        if (iWeapon < 4 || iWeapon == 13 || iWeapon == 7)
        {
            PatronTxt.text = string.Empty;
        }

        else
        {
            PatronTxt.text = Patron.ToString();
        }




        if (AllWeapon)
        {

            if (Input.GetKeyDown(KeyCode.RightArrow))
            {
                NextWeapon();
            }

            if (Input.GetKeyDown(KeyCode.LeftArrow))
            {
               PrevWeapon();
            }
        }

       
    }

    /// <summary>
    /// Wraps past the end. For example, with 14 weapons, index 13 becomes 14 and then 0. Every
    /// other weapon is hidden before WeaponType shows the new one.
    /// </summary>
    public void NextWeapon()
    {
        iWeapon++;

            if (iWeapon >= Weapon.Length)
            {
                iWeapon = 0;
            }

            for (int i = 0; i < Weapon.Length; i++)
            {
                if (iWeapon != i)
                {
                    Weapon[i].SetActive(false);
                }
            }

            WeaponType();
    }

    /// <summary>
    /// Mirror of NextWeapon. Index 0 wraps to Weapon.Length - 1.
    /// </summary>
    public void PrevWeapon()
    {
     
        iWeapon--;

            if (iWeapon < 0)
            {
                iWeapon = Weapon.Length - 1;
            }

            for (int i = 0; i < Weapon.Length; i++)
            {
                if (iWeapon != i)
                {
                    Weapon[i].SetActive(false);
                }
            }

            WeaponType();
    }

    /// <summary>
    /// Cancels the timer from the previous weapon before switching. All weapon and ammo icons are
    /// cleared so that only the new weapon's pair is shown.
    /// </summary>
    public void WeaponType()
    {
        Weapon[iWeapon].SetActive(true);

        Stop();

        curSocket = iWeapon;
        
        //Выключение всех значков оружия и патронов
        for (int i = 0; i < WeaponUI.Length; i++)
        {
            WeaponUI[i].SetActive(false);
            PatronUI[i].SetActive(false);
        }

        //Кулаки - 0,1,2,3
        if (iWeapon < 4)
        {
            Hero.GetComponent<SimplePlayerController>().UnArmedFunk();
        }

        //Баттом в Аду
        if (iWeapon == 7)
        {
            Hero.GetComponent<SimplePlayerController>().WeaponType = 6;
            Hero.GetComponent<SimplePlayerController>().ArmedFunk();
        }

        //FistUp
        if (iWeapon == 0)
        {
            Hero.GetComponent<SimplePlayerController>().WeaponType = 1;
            Hero.GetComponent<SimplePlayerController>().UnArmedFunk();
        }

        if (iWeapon > 0 && iWeapon < 4)
        {
            Hero.GetComponent<SimplePlayerController>().WeaponType = 2;
            Hero.GetComponent<SimplePlayerController>().UnArmedFunk();
        }

        //Включение оружия и патронов пистолет - 4, ружье дробовик - 5, автомат - 6, рпг - 8, медикал - 9, пинг-понг - 10, диско - 11, тесла - 12
        if (iWeapon == 4)
        {
            WeaponUI[0].SetActive(true);
            PatronUI[0].SetActive(true);
            DefaultFXType = F3DFXType.Pistol;
            Hero.GetComponent<SimplePlayerController>().WeaponType = iWeapon - 1;
            Hero.GetComponent<SimplePlayerController>().ArmedFunk();
        }

        if (iWeapon == 5)
        {
            WeaponUI[1].SetActive(true);
            PatronUI[1].SetActive(true);
            DefaultFXType = F3DFXType.ShotGun;
            Hero.GetComponent<SimplePlayerController>().WeaponType = iWeapon - 1;
            Hero.GetComponent<SimplePlayerController>().ArmedFunk();
        }

        if (iWeapon == 6)
        {
            WeaponUI[2].SetActive(true);
            PatronUI[2].SetActive(true);
            DefaultFXType = F3DFXType.Avtomat;
            Hero.GetComponent<SimplePlayerController>().WeaponType = iWeapon - 1;
            Hero.GetComponent<SimplePlayerController>().ArmedFunk();
        }

        if (iWeapon == 8)
        {
            WeaponUI[7].SetActive(true);
            PatronUI[7].SetActive(true);
            // The loaded rocket is shown when the RPG is taken. Fire hides it again after a shot.
            Rocket.SetActive(true);
            DefaultFXType = F3DFXType.RPG;
            Hero.GetComponent<SimplePlayerController>().WeaponType = iWeapon - 1;
            Hero.GetComponent<SimplePlayerController>().ArmedFunk();
        }

        if (iWeapon == 9)
        {
            WeaponUI[4].SetActive(true);
            PatronUI[4].SetActive(true);
            DefaultFXType = F3DFXType.Medikal;
            Hero.GetComponent<SimplePlayerController>().WeaponType = iWeapon-1;
            Hero.GetComponent<SimplePlayerController>().ArmedFunk();
        }

        if (iWeapon == 10)
        {
            WeaponUI[3].SetActive(true);
            PatronUI[3].SetActive(true);
            DefaultFXType = F3DFXType.PingPong;
            Hero.GetComponent<SimplePlayerController>().WeaponType = iWeapon - 1;
            Hero.GetComponent<SimplePlayerController>().ArmedFunk();
        }

        if (iWeapon == 11)
        {
            WeaponUI[5].SetActive(true);
            PatronUI[5].SetActive(true);
            DefaultFXType = F3DFXType.Disko;
            Hero.GetComponent<SimplePlayerController>().WeaponType = iWeapon-1;
            Hero.GetComponent<SimplePlayerController>().ArmedFunk();
        }

        if (iWeapon == 12)
        {
            WeaponUI[6].SetActive(true);
            PatronUI[6].SetActive(true);
            DefaultFXType = F3DFXType.Tesla;
            Hero.GetComponent<SimplePlayerController>().WeaponType = iWeapon - 1;
            Hero.GetComponent<SimplePlayerController>().ArmedFunk();
        }

    }

    //Таймеры снова разрешают стрелять после задержки
    private void PistolTimer()
    {
      GunShoot[0] = 0;
    }

    private void ShotGunTimer()
    {
        GunShoot[1] = 0;
    }

    private void MedikalTimer()
    {
        GunShoot[2] = 0;
    }

    private void PingPongTimer()
    {
        GunShoot[3] = 0;
    }

    private void DiskoTimer()
    {
        GunShoot[4] = 0;
    }

    private void RPGTimer()
    {
        GunShoot[5] = 0;
    }

    private void AvtomatTimer()
    {
        GunShoot[6] = 0;
    }

    /// <summary>
    /// Drops a launcher copy at RPGPosRot, hides the launcher in hand and switches back to fist
    /// index 0. DefaultFXType becomes Millie, so no firing case matches until another weapon is chosen.
    /// </summary>
    private void RPGFallF()
    {
        Instantiate(RPGFall, RPGPosRot.position, RPGPosRot.rotation);
        DefaultFXType = F3DFXType.Millie;
        Weapon[iWeapon].SetActive(false);
        iWeapon = 0;
        WeaponType();
        Hero.GetComponent<SimplePlayerController>().ArmedFunk();
        Hero.GetComponent<SimplePlayerController>().UnArmedFunk();

    }

    /// <summary>
    /// Each gun case follows the same pattern. It checks the flag (and usually Patron), registers
    /// the shot method with F3DTime under timerID, fires once at once, sets the flag and schedules
    /// the matching reset. For example, the pistol can fire again 0.4 s after a shot, and the
    /// avtomat after 0.1 s.
    /// </summary>
    public void Fire()
    {
        if (Pinok)
        {
            Hero.GetComponent<SimplePlayerController>().PinokF();
        }

        else
        {

        switch (DefaultFXType)
        {
            case F3DFXType.Pistol:
                if (GunShoot[0] == 0 && Patron > 0)
                {
                    timerID = F3DTime.time.AddTimer(0.4f, Pistol);
                    Pistol();
                    GunShoot[0] = 1;
                    Invoke("PistolTimer", 0.4f);
                }
                break;

            case F3DFXType.ShotGun:
                if (GunShoot[1] == 0 && Patron > 0)
                {
                    timerID = F3DTime.time.AddTimer(0.6f, ShotGun);
                    ShotGun();
                    GunShoot[1] = 1;
                    Invoke("ShotGunTimer", 0.6f);
                }
                break;

            case F3DFXType.Avtomat:
                if (GunShoot[6] == 0 && Patron > 0)
                {
                    timerID = F3DTime.time.AddTimer(0.1f, Avtomat);
                    Avtomat();
                    GunShoot[6] = 1;
                    Invoke("AvtomatTimer", 0.1f);
                }
                break;

            case F3DFXType.RPG:
                // No Patron check here; RPG() checks it itself. With Patron at 0 no rocket spawns,
                // but the rocket is still hidden and the launcher still drops. RPGFallF runs after
                // 0.5 s, which is before the 3 s cooldown clears, so the player is already back on
                // fists.
                if (GunShoot[5] == 0)
                {
                    timerID = F3DTime.time.AddTimer(5, RPG);
                    RPG();
                    Rocket.SetActive(false);
                    // Requires an Enemy component on Hero, or GetComponent returns null and this
                    // line throws.
                    Hero.GetComponent<Enemy>().CurWeapon = null;
                    Invoke("RPGFallF", 0.5f);
                    GunShoot[5] = 1;
                    Invoke("RPGTimer", 3f);
                }
                break;

            case F3DFXType.Medikal:
                if (GunShoot[2] == 0 && Patron > 0)
                {
                    timerID = F3DTime.time.AddTimer(0.6f, Medikal);
                    Medikal();
                    GunShoot[2] = 1;
                    Invoke("MedikalTimer", 0.6f);
                }
                break;

            case F3DFXType.PingPong:
                // Ping-pong has a cooldown but no Patron check here. PingPong() still returns
                // without firing when Patron is 0.
                if (GunShoot[3] == 0)
                {
                    timerID = F3DTime.time.AddTimer(0.3f, PingPong);
                    PingPong();
                    GunShoot[3] = 1;
                    Invoke("PingPongTimer", 0.3f);
                }
                break;

            case F3DFXType.Disko:
                if (GunShoot[4] == 0 && Patron > 0)
                {
                    timerID = F3DTime.time.AddTimer(1f, Disko);
                    Disko();
                    GunShoot[4] = 1;
                    Invoke("DiskoTimer", 1f);
                }
                break;

            // Tesla has no cooldown flag and takes no ammo. It spawns a new beam on every Fire
            // call while Patron is above 0.
            case F3DFXType.Tesla:
                if (Patron > 0)
                {
                Tesla();
                }
                break;
            }



        }

    }

    /// <summary>
    /// Safe to call repeatedly: once timerID is -1, nothing is removed.
    /// </summary>
    public void Stop()
    {
        if (timerID != -1)
        {
            F3DTime.time.RemoveTimer(timerID);
            timerID = -1;
        }
    }

    public void SmallBloodF(Vector3 pos)
    {

        Instantiate(SmallBlood, pos, Quaternion.identity);

    }

    public void GunHoleF(Vector3 pos, Quaternion rot)
    {
        Instantiate(GunHole, pos, rot);
    }

    public void GunHolesF(Vector3 pos, Quaternion rot)
    {
        Instantiate(GunHoles, pos, rot);

    }

    /// <summary>
    /// Enemy version of the pistol shot. It fires from the socket CS given by the caller, takes no
    /// player ammo, and passes obj to the pool's SpawnEnemy.
    /// </summary>
    public void PistolEnemy(Transform CS, GameObject obj)
    {
        // onUnitSphere gives components between -1 and 1, which Euler reads as degrees. The
        // projectile is therefore turned by at most about one degree per axis. For example, (0.6,
        // -0.8, 0) tilts it 0.6° about x and -0.8° about y.
        Quaternion rnd = Quaternion.Euler(UnityEngine.Random.onUnitSphere);
        // The muzzle flash is parented to the socket so it follows the gun. The projectile is
        // unparented and starts one unit ahead along forward, since forward has length 1.
        F3DPool.instance.Spawn(PistolMuzzle, CS.position, CS.rotation, CS);
        F3DPool.instance.SpawnEnemy(PistolProjectile, CS.position + CS.forward, rnd * CS.rotation, null, obj);
        //Пуля пошла
        F3DAudioController.instance.VulcanShot(CS.position);
    }

    /// <summary>
    /// Player pistol shot: takes one Patron and spawns muzzle, spread projectile and sound at the
    /// current socket. With Patron at 0 it does nothing.
    /// </summary>
    void Pistol()
    {
        if (Patron > 0)
        {
            Patron--;
            Quaternion rnd = Quaternion.Euler(UnityEngine.Random.onUnitSphere);
            F3DPool.instance.Spawn(PistolMuzzle, TurretSocket[curSocket].position, TurretSocket[curSocket].rotation, TurretSocket[curSocket]);
            F3DPool.instance.Spawn(PistolProjectile, TurretSocket[curSocket].position + TurretSocket[curSocket].forward, rnd * TurretSocket[curSocket].rotation, null);
            //Пуля пошла
            F3DAudioController.instance.VulcanShot(TurretSocket[curSocket].position);
        }

    }

    /// <summary>
    /// Called on a pistol hit. Places the impact effect with no rotation and plays the hit sound at
    /// that point.
    /// </summary>
    public void PistolImpactF(Vector3 pos)
    {
        F3DPool.instance.Spawn(PistolImpact, pos, Quaternion.identity, null);
        //Пистолет прилетел
        F3DAudioController.instance.VulcanHit(pos);
    }

    /// <summary>
    /// Same as PistolEnemy but with shotgun effects and sound.
    /// </summary>
    public void ShotGunEnemy(Transform CS, GameObject obj)
    {
        Quaternion rnd = Quaternion.Euler(UnityEngine.Random.onUnitSphere);
        F3DPool.instance.Spawn(ShotGunMuzzle, CS.position, CS.rotation, CS);
        F3DPool.instance.SpawnEnemy(ShotGunProjectile, CS.position + CS.forward, rnd * CS.rotation, null, obj);
        //Выстрел дробовика
        F3DAudioController.instance.ShotGunShot(CS.position);
    }

    //Шотган
    void ShotGun()
    {
        if (Patron > 0)
        {
            Patron--;
            Quaternion rnd = Quaternion.Euler(UnityEngine.Random.onUnitSphere);
            F3DPool.instance.Spawn(ShotGunMuzzle, TurretSocket[curSocket].position, TurretSocket[curSocket].rotation, TurretSocket[curSocket]);
            F3DPool.instance.Spawn(ShotGunProjectile, TurretSocket[curSocket].position + TurretSocket[curSocket].forward, rnd * TurretSocket[curSocket].rotation, null);
            //Выстрел дробовика
            F3DAudioController.instance.ShotGunShot(TurretSocket[curSocket].position);
        }

    }

    public void ShotGunImpactF(Vector3 pos)
    {
        F3DPool.instance.Spawn(ShotGunImpact, pos, Quaternion.identity, null);
        //При попадании дроби.
        F3DAudioController.instance.VulcanHit(pos);
    }

    void Avtomat()
    {
        if (Patron > 0)
        {
            Patron--;
            Quaternion rnd = Quaternion.Euler(UnityEngine.Random.onUnitSphere);
            F3DPool.instance.Spawn(AvtomatMuzzle, TurretSocket[curSocket].position, TurretSocket[curSocket].rotation, TurretSocket[curSocket]);
            F3DPool.instance.Spawn(AvtomatProjectile, TurretSocket[curSocket].position + TurretSocket[curSocket].forward, rnd * TurretSocket[curSocket].rotation, null);
            //Пуля автоматная полетела
            F3DAudioController.instance.VulcanShot(TurretSocket[curSocket].position);
        }

    }

    /// <summary>
    /// Enemy automatic rifle shot. It uses the same spread and offset as PistolEnemy.
    /// </summary>
    public void AvtomatEnemy(Transform CS, GameObject obj)
    {
        Quaternion rnd = Quaternion.Euler(UnityEngine.Random.onUnitSphere);
        F3DPool.instance.Spawn(AvtomatMuzzle, CS.position, CS.rotation, CS);
        F3DPool.instance.SpawnEnemy(AvtomatProjectile, CS.position + CS.forward, rnd * CS.rotation, null, obj);

        F3DAudioController.instance.VulcanShot(CS.position);

    }

    public void AvtomatImpactF(Vector3 pos)
    {
        //Автоматная пуля прилетела
        F3DPool.instance.Spawn(AvtomatImpact, pos, Quaternion.identity, null);
        F3DAudioController.instance.VulcanHit(pos);
    }

    /// <summary>
    /// Shares the shotgun shot sound. Unlike the other player shots, Fire follows this by dropping
    /// the launcher.
    /// </summary>
    void RPG()
    {
        if (Patron > 0)
        {
            Patron--;
            Quaternion rnd = Quaternion.Euler(UnityEngine.Random.onUnitSphere);
            F3DPool.instance.Spawn(RPGMuzzle, TurretSocket[curSocket].position, TurretSocket[curSocket].rotation, TurretSocket[curSocket]);
            F3DPool.instance.Spawn(RPGProjectile, TurretSocket[curSocket].position + TurretSocket[curSocket].forward, rnd * TurretSocket[curSocket].rotation, null);
            //РПГ выстрел
            F3DAudioController.instance.ShotGunShot(TurretSocket[curSocket].position);
        }

    }

    /// <summary>
    /// RPG impact plays no sound, only the effect.
    /// </summary>
    public void RPGImpactF(Vector3 pos)
    {
        //РПГ взорвалась
        F3DPool.instance.Spawn(RPGImpact, pos, Quaternion.identity, null);

    }

    /// <summary>
    /// Same firing steps as Pistol, but plays the sniper shot sound.
    /// </summary>
    private void Medikal()
    {
        if (Patron > 0)
        {
            Patron--;
            Quaternion rnd = Quaternion.Euler(UnityEngine.Random.onUnitSphere);
            F3DPool.instance.Spawn(MedikalMuzzle, TurretSocket[curSocket].position, TurretSocket[curSocket].rotation, TurretSocket[curSocket]);
            F3DPool.instance.Spawn(MedikalProjectile, TurretSocket[curSocket].position + TurretSocket[curSocket].forward, rnd * TurretSocket[curSocket].rotation, null);
            //Снайпер стреляет
            F3DAudioController.instance.SniperShot(TurretSocket[curSocket].position);
        }

    }

    public void MedikalImpactF(Vector3 pos)
    {
        //Медикал взрывается.
        F3DPool.instance.Spawn(MedikalImpact, pos, Quaternion.identity, null);
        F3DAudioController.instance.VulcanHit(pos);

    }

    /// <summary>
    /// Uses the rail-gun shot sound, and the rail-gun hit sound in PingPongImpactF.
    /// </summary>
    void PingPong()
    {
        if (Patron > 0)
        {
            Patron--;
            Quaternion rnd = Quaternion.Euler(UnityEngine.Random.onUnitSphere);
            F3DPool.instance.Spawn(PingPongMuzzle, TurretSocket[curSocket].position, TurretSocket[curSocket].rotation, TurretSocket[curSocket]);
            F3DPool.instance.Spawn(PingPongProjectile, TurretSocket[curSocket].position + TurretSocket[curSocket].forward, rnd * TurretSocket[curSocket].rotation, null);
            //PingPong
            F3DAudioController.instance.RailGunShot(TurretSocket[curSocket].position);
        }

    }

    public void PingPongImpactF(Vector3 pos)
    {
        //PingPong
        F3DPool.instance.Spawn(PingPongImpact, pos, Quaternion.identity, null);
        F3DAudioController.instance.RailGunHit(pos);
    }

    /// <summary>
    /// Besides firing, this hides the held Disk and shows it again through DiskF 0.3 s later. The
    /// disk reappears well before the 1 s cooldown in Fire ends.
    /// </summary>
    void Disko()
    {
        if (Patron > 0)
        {
            Patron--;
            Quaternion rnd = Quaternion.Euler(UnityEngine.Random.onUnitSphere);
            F3DPool.instance.Spawn(DiskoMuzzle, TurretSocket[curSocket].position, TurretSocket[curSocket].rotation, TurretSocket[curSocket]);
            F3DPool.instance.Spawn(DiskoProjectile, TurretSocket[curSocket].position + TurretSocket[curSocket].forward, rnd * TurretSocket[curSocket].rotation, null);
            //Выстрел дробовика
            F3DAudioController.instance.ShotGunShot(TurretSocket[curSocket].position);
            Disk.SetActive(false);
            Invoke("DiskF", 0.3f);
        }

    }

    /// <summary>
    /// Called only by name through Invoke from Disko.
    /// </summary>
    void DiskF()
    {
        Disk.SetActive(true);
    }


    public void DiskoImpactF(Vector3 pos)
    {
        //Disko
        F3DPool.instance.Spawn(DiskoImpact, pos, Quaternion.identity, null);
        F3DAudioController.instance.VulcanHit(pos);
    }



    /// <summary>
    /// The beam is spawned parented to the socket, so it moves with the gun while it lasts.
    /// </summary>
    void Tesla()
    {
        F3DPool.instance.Spawn(TeslaBeam, TurretSocket[curSocket].position, TurretSocket[curSocket].rotation, TurretSocket[curSocket]);
    }


}
