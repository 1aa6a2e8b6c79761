/*
 * Drives a NavMesh character through target selection, weapon pickup, chasing and attacking, and
 * writes its state to the Animator parameters State, Attak, Armed and Forward every frame. Start
 * adjusts the sight range, caches Hero and the components, and picks an initial reaction. Update
 * uses agent and myAnimator, so it needs Start to have run first. AttakReactionF switches
 * behaviour according to AttakReaction. Invoke timers and the TimerChekpoint coroutine pace
 * repeated actions such as firing, blocking, checkpoint stepping and the delayed SWAT switch.
 */
using System.Collections;
using UnityEngine;

public class EnemyController : MonoBehaviour
{
    /// <summary>
    /// Scales Time.deltaTime in the Lerp toward the target; at 100 and 60 fps the factor is about
    /// 1.67, which Lerp clamps to 1, so the character snaps to face the target.
    /// </summary>
    public float speed_rotate = 100f;
    public bool _Audio = false;
    public bool Whore = false;
    public bool WhoreBuy = false;
    public bool SWAT = false;
    public bool SWATplayer = false;
    public bool Bandits = false;


    public Transform chekpoint;
    public GameObject player;
    public GameObject enemy;
    public GameObject[] enemys;
    public GameObject _weapon;
    public GameObject[] weapons;



    private Animator myAnimator;
    private UnityEngine.AI.NavMeshAgent agent;

    public int Arm = 0;
    public bool Attak = false;
    public GameObject Weapon;
    public GameObject[] AllWeapons;
    public Transform[] AllWeaponsT;
    public Transform[] Socket;
    public int WeaponType = 0;
    public int AttakType = 0;
    public bool Agro = false;
    public bool Agressiv = false;
    public bool AgressivEnemy = false;
    public bool Kill_All = false;
    private bool Run = false;
    /// <summary>
    /// Distance past which an agro character drops its target; Start raises it to 100 or 1000
    /// depending on the flags.
    /// </summary>
    public float visible = 10f;
    public float angleV = 70f;
    public float AttakDistanse = 2f;
    /// <summary>
    /// Picks the branch in AttakReactionF: 0 arms and turns aggressive, 1 sets state 4 and stops
    /// walking, 2 resumes checkpoint walking at run speed, 3 sets state 3.
    /// </summary>
    public int AttakReaction = 0;
    public bool Walker = false;
    /// <summary>
    /// Sent to the Animator's State integer every frame.
    /// </summary>
    public int DeafulState = 0;
    public bool Crazy = false;

    public GameObject Tramp;
    
    public GameObject Main;

    GameObject My;
    /// <summary>
    /// Allows only one checkpoint step per 5 seconds while the agent stands still; TimerChekpoint
    /// sets it back to true.
    /// </summary>
    bool NextCheckpoint = true;
    public Vector3 target_pos;

    public Transform[] lookObj;

    /// <summary>
    /// Stays true after a shot until AttakGunDelay clears it, which sets the fire rate.
    /// </summary>
    private bool Shooted = false;
    /// <summary>
    /// Remembers that the character started as a walker, so StandEnd can restore Walker after
    /// reaction 1 clears it.
    /// </summary>
    private bool Walkered = false;

    public bool FindedWeapon = false;

    public bool Block = false;

    public GameObject Back;

    private GameObject Hero;

    private AudioSource m_AudioSource;

    /// <summary>
    /// Order matters: Hero and My must be set before FindEnemy, because FindClosestEnemy reads
    /// Hero's Enemy component and skips My.
    /// </summary>
    void Start()
    {
        

        if (!Bandits)
        {
            visible = 100f;
        }
        

        if (_Audio)
        {
            m_AudioSource = GetComponent<AudioSource>();
        }
        // A character that is already armed but not aggressive gets a sight range of 1000.
        if (FindedWeapon == true)
        {
            if(!Agressiv)
            visible = 1000f;
        }
        Hero = GameObject.FindGameObjectWithTag("Player");

        if(Kill_All == true){
            visible = 1000f;
        }
        My = this.gameObject;
        FindEnemy();
        FindWeaponF();
        myAnimator = GetComponent<Animator>();
        agent = GetComponent<UnityEngine.AI.NavMeshAgent>();

        if (FindedWeapon == true)
        {
            Weapon = AllWeapons[WeaponType];
        }

        // A non-aggressive character that is neither a walker nor AgressivEnemy has its agent
        // disabled, so it stays put until AttakReactionF enables the agent again.
        if (Walker)
        {
            Walkered = true;
        }
        else
            if (AgressivEnemy)
        {
            AttakReactionF();
        }
        else
        if (!Agressiv)
        {
            agent.enabled = false;
        }
        // SWAT units run checkpoints at once and switch to kill-all mode after 20 seconds.
        if (SWAT)
        {
            Run = true;
            AttakReactionF();
            Walker = true;
            Invoke("SWATAgressivF", 20f);
        }
    }
    /// <summary>
    /// Clearing player, unless SWATplayer is set, makes Update pick a fresh target on its next
    /// frame through its null-target branch.
    /// </summary>
    void SWATAgressivF()
    {
        Kill_All = true;
        AgressivEnemy = true;
        visible = 1000f;
        if (!SWATplayer)
        {
            player = null;
        }

    }
    void StandEnd()
    {
        AttakReactionF();
        if (Walkered)
        {
            Walker = true;
        }
    }
    public void Dead()
    {
        if (_Audio)
        {
            m_AudioSource.clip = null;
            _Audio = false;
        }
        GetComponent<Enemy>().Hp = 0;
    }

    /// <summary>
    /// Disarms the character and blocks it, so Update sets its speed to 0. For WeaponType above 0
    /// it also turns the weapon into a pickup: the tag Weapon lets FindWeaponF find it, and the
    /// held object is detached as a free physics body.
    /// </summary>
    public void WeaponFall()
    {
        Agro = false;
        Agressiv = false;
        Attak = false;
        Walker = false;
        Block = true;
        AllWeapons[0].GetComponent<Damage>().Master = Hero;
        AllWeapons[0].GetComponent<Damage>().enabled = false;
        if (WeaponType > 0)
        {
            AllWeaponsT[WeaponType].GetComponent<Info>().enabled = true;
            AllWeaponsT[WeaponType].tag = "Weapon";
            AllWeaponsT[WeaponType].GetComponent<SphereCollider>().enabled = true;
            if (Weapon != null)
            {
                Weapon.transform.parent = null;
                Weapon.GetComponent<Rigidbody>().useGravity = true;
                Weapon.GetComponent<Rigidbody>().isKinematic = false;
                Weapon.GetComponent<BoxCollider>().enabled = true;
                Weapon.GetComponent<BoxCollider>().isTrigger = false;
                // The empty catches let the drop go on when the weapon has no Damage component.
                try
                {
                    Weapon.GetComponent<Damage>().NoDamage = true;
                }
                catch
                {
                }
                try
                {
                    Weapon.GetComponent<Damage>().Master = Hero;
                }
                catch
                {
                }
                Weapon.GetComponent<Info>().enabled = true;
                    
                Weapon.tag = "Weapon";
                Weapon.GetComponent<SphereCollider>().enabled = true;
            }
        }
    }

    void MedicalEnd()
    {
        GetComponent<Enemy>().Hp = 0;
    }
    /// <summary>
    /// The weapon is dropped first, and only then is the Enemy component told to start.
    /// </summary>
    void MedicalStart()
    {
        
        WeaponFall();
        GetComponent<Enemy>().MedicalStart();
    }
    /// <summary>
    /// Sets the same disarmed, blocked flags as WeaponFall but leaves the weapon in hand.
    /// </summary>
    public void MedicalDead()
    {


        DeafulState = 31;

        Agro = false;
        Agressiv = false;
        Attak = false;
        Walker = false;
        Block = true;
    }
    /// <summary>
    /// Silences audio, enables the agent and calls Ik.Uletel before applying the chosen reaction.
    /// </summary>
    public void AttakReactionF()
    {
        if (_Audio == true)
        {
            m_AudioSource.clip = null;
            _Audio = false;
        }

        if (agent!=null)
        {
            agent.enabled = true;
        }

        GetComponent<Ik>().Uletel();

        if (AttakReaction == 0)
        {
            Weapon = AllWeapons[WeaponType];
            Weapon.SetActive(true);
            Agressiv = true;
            DeafulState = 0;
        }
        if (AttakReaction == 1)
        {
            DeafulState = 4;
	        Walker = false;
        }
        // move only advances when Walker is already true, because Walker is set only after the
        // call.
        if (AttakReaction == 2)
        {

            DeafulState = 0;
            move();
            Run = true;
            Walker = true;

        }

        if (AttakReaction == 3)
        {
        	DeafulState = 3;
        }

    }

    /// <summary>
    /// Switches the weapon's hit box on; the catch covers a missing Weapon or BoxCollider.
    /// </summary>
    void ColliderOn()
    {
        try
        {
            Weapon.GetComponent<BoxCollider>().enabled = true;
        }
        catch
        {
         
        }
    }
    public void ColliderOff()
    {
           
        try
        {
            Weapon.GetComponent<BoxCollider>().enabled = false;
        }
        catch
        {
          
        }
    }
    /// <summary>
    /// Steps chekpoint to its successor and heads there. A missing checkpoint throws, and the catch
    /// swallows it, so the destination stays unchanged.
    /// </summary>
    void move()
    {

        if (Walker == true)
        {
            try
            {
                Checkpoint next = chekpoint.GetComponent<Checkpoint>();
                chekpoint = next.getNext();
                agent.destination = chekpoint.position;
            }
            catch
            {
            }


        }
    }
    IEnumerator TimerChekpoint()
    {
        yield return new WaitForSeconds(5f);
        NextCheckpoint = true;
    }
    /// <summary>
    /// Builds the candidate list from every EnemyMain-tagged object plus the player, then stores
    /// the nearest one in enemy.
    /// </summary>
    void FindEnemy()
    {
        enemys = GameObject.FindGameObjectsWithTag("EnemyMain");
        // The player is added after the tagged characters, so it is always a candidate.
        System.Array.Resize(ref enemys, enemys.Length + 1);
        enemys[enemys.Length - 1] = GameObject.FindGameObjectWithTag("Player");
        FindClosestEnemy();
    }
    void FindWeaponF()
    {
           
            weapons = GameObject.FindGameObjectsWithTag("Weapon");
            FindClosestWeapon();
       

    }

    /// <summary>
    /// Stores the nearest weapon in _weapon and returns it.
    /// </summary>
    public GameObject FindClosestWeapon()
    {
        // Squared distances avoid a square root; the ordering is the same. If weapons is empty,
        // _weapon keeps its old value, which may be null.
        float distance = Mathf.Infinity; Vector3 position = transform.position;

        foreach (GameObject go in weapons)
        {
            Vector3 diff = (go.transform.position - position);
            float curDistance = diff.sqrMagnitude;
            if (curDistance < distance)
            {
                _weapon = go; distance = curDistance;
            }
        }

        return _weapon;
    }
   
        
    /// <summary>
    /// When Hero is dead it returns the character itself, which Update treats as having no target.
    /// If every candidate is My, enemy keeps its previous value.
    /// </summary>
    public GameObject FindClosestEnemy()
    {
        if (!Hero.GetComponent<Enemy>().Dead)
        {
                float distance = Mathf.Infinity; Vector3 position = transform.position;

                foreach (GameObject go in enemys)
                {
                    Vector3 diff = (go.transform.position - position);
                    float curDistance = diff.sqrMagnitude;
                    if (curDistance < distance && My != go)
                    {
                        enemy = go; distance = curDistance;
                    }
                }
        }
        else
        {
            enemy = this.gameObject;
        }


        return enemy;
    }
        


    /// <summary>
    /// Only types 4, 5 and 6 fire, with cooldowns of 0.5, 1.5 and 0.2 seconds.
    /// </summary>
    void AttakGun()
    {
        if (!Shooted)
        {
            if (WeaponType == 4)
            {
                Main.GetComponent<F3DFXController>().PistolEnemy(Socket[WeaponType], this.gameObject);
                Invoke("AttakGunDelay", 0.5f);
            }
            if (WeaponType == 5)
            {
                Main.GetComponent<F3DFXController>().ShotGunEnemy(Socket[WeaponType], this.gameObject);
                Invoke("AttakGunDelay", 1.5f);
            }
            if (WeaponType == 6)
            {
                Main.GetComponent<F3DFXController>().AvtomatEnemy(Socket[WeaponType], this.gameObject);
                Invoke("AttakGunDelay", 0.2f);
            }


            Shooted = true;

         }

    }
    void AttakGunDelay()
    {
        Shooted = false;
    }
    void UnBlock()
    {
        Block = false;
    }
    /// <summary>
    /// Holds the character in place for 2 seconds.
    /// </summary>
    void BlockF()
    {
        Block = true;
        Invoke("UnBlock", 2f);
    }
    void Update()
    {
        

        if (AgressivEnemy)
        {



            float distance = Vector3.Distance(this.transform.position, Hero.transform.position);

            // Having no target, or itself as target, means it must choose: Hero if within 30
            // units, otherwise the nearest candidate.
            if (player == null || player == this.gameObject)
            {

                if (distance < 30f)
                {
                    player = Hero;
                }
                else
                {
                    FindEnemy();
                    player = enemy;
                }

              

            }
            else
                if (player.GetComponent<Enemy>().Dead && !Kill_All)
            {
                try
                {
                    player.tag = "Untagged";
                }
                catch
                {
                    
                }
                DeafulState = 0;

                Arm = 0;
                Agro = false;
                player = GameObject.FindGameObjectWithTag("Player");
            }
            else
                if (player.GetComponent<Enemy>().Dead && Kill_All)
            {
                try
                {
                    player.tag = "Untagged";
                }
                catch
                {
                   
                }

                enemy = null;
                player = null;
                FindEnemy();
            }
        }
        else
            if (player == null)
        {
            player = GameObject.FindGameObjectWithTag("Player");
        }




        // Speed is 0 while blocked, 5 when agro or running and 2.5 otherwise.
        if (Block)
        {
            agent.speed = 0;
        }
        else
        if ((Agro || Run))
        {
            agent.speed = 5f;
        }
        else
        {
            agent.speed = 2.5f;
        }



        myAnimator.SetInteger("State", DeafulState);
        myAnimator.SetBool("Attak", Attak);
        // Attak acts as a pulse: it fires once and is cleared, and the attack branch below sets it
        // again while the target stays in range, so the Animator sees it on the next frame.
        if (Attak)
        {

            AttakGun();
            Attak = false;
        }
        myAnimator.SetInteger("Armed", Arm);


        if (player != null)
        {
            float distance = Vector3.Distance(this.transform.position, player.transform.position);
            // With no weapon found, every weapon counts as out of reach.
            float distanceW = _weapon == null ? Mathf.Infinity : Vector3.Distance(this.transform.position, _weapon.transform.position);
            if (Agressiv)
            {
               

                // An unarmed character runs to a weapon within 10 units and takes it within 2,
                // copying that weapon's Info stop distance, attack distance and type. Info type 13
                // maps to WeaponType 7. If no weapon is within 10 units, it stops searching.
                if (!FindedWeapon)
                {
                    

                    if (distanceW < 10f)
                    {
                        Run = true;

                        agent.destination = _weapon.transform.position;
                        if (distanceW < 2f)
                        {
                            agent.stoppingDistance = _weapon.GetComponent<Info>().Stoping_Distanse;
                            AttakDistanse = _weapon.GetComponent<Info>().Attak_Distanse;
                            AttakType = _weapon.GetComponent<Info>().Attak_Type;
                          
                            if (_weapon.GetComponent<Info>().Type == 13)
                            {
                                WeaponType = 7;
                            }
                            else
                            {
                                WeaponType = _weapon.GetComponent<Info>().Type;
                            }

                            GetComponent<Enemy>().ChangeWeapon(_weapon);

                            Weapon = AllWeapons[WeaponType];
                            AttakReactionF();
                            FindedWeapon = true;




                        }
                    }
                    else
                    {
                        FindedWeapon = true;
                    }
                }
                else
            if (distance > visible && Agro && !Kill_All)
                {
                    if (Walker)
                    {
                        Invoke("move", 0f);
                        Agro = false;
                        Attak = false;
                    }
                    else
                    {
                        
                        Agro = false;
                        Attak = false;
                        Block = true;

                    }
                    if (!FindedWeapon)
                    {
                        Weapon.SetActive(false);
                    }

                }
                else
                if (distance < AttakDistanse)
                {
                    target_pos = Vector3.Lerp(target_pos, player.transform.position, Time.deltaTime * speed_rotate);
                    transform.LookAt(target_pos);
                    Attak = true;
                    Arm = AttakType;
                    if (Bandits)
                    {
                        visible = 100f;
                    }

                    // Gun users closer than 2 units step their destination one unit back from
                    // their facing and block after 1 second, unless they are already blocked.
                    if (distance < 2f)
                    {
                        if (WeaponType == 4 || WeaponType == 5 || WeaponType == 6)
                        {
                            Run = true;

                            agent.stoppingDistance = 5f;
                            agent.destination -= transform.forward;
                            if (!Block)
                            {
                                Invoke("BlockF", 1f);
                            }

                        }

                    }
                }
                else
                if (distance > AttakDistanse && distance < visible)
                {
                    Block = false;
                    Agro = true;
                    Attak = false;
                    Arm = 0;
                    if(distance<7f){
                        target_pos = Vector3.Lerp(target_pos, player.transform.position, Time.deltaTime * speed_rotate);
                        transform.LookAt(target_pos);
                    }
                    agent.destination = player.transform.position;
                }
            }


            // Forward is 1 when running or agro, 0.5 when walking and 0 when still. Standing still
            // also triggers a checkpoint step, at most once every 5 seconds.
            if (agent.velocity.magnitude > 0)
            {
                if (Agro || Run)
                {
                    myAnimator.SetFloat("Forward", 1);
                }
                else
                {
                    myAnimator.SetFloat("Forward", 0.5f);
                }

            }
            else
            {
                myAnimator.SetFloat("Forward", 0f);
                if (NextCheckpoint)
                {
                    move();
                    NextCheckpoint = false;
                    StartCoroutine(TimerChekpoint());
                }
            }


        }


    }
}
