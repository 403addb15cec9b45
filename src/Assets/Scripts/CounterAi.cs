/*
 * Drives one bot. SetBot rolls a skill level from a tournament flag or a stored rank, equips one
 * random weapon, sets range, fire delay and armor, and sends the NavMeshAgent to a random patrol
 * point. Each Update maps the desired speed to animator flags, checks line of sight to the player
 * and five other bots, and when a target is visible stops, faces it and schedules a delayed shot
 * through Invoke. Hitted lowers health by an armor-reduced amount, and Die switches the body to
 * ragdoll physics and reports the kill. GetBackNormal undoes the ragdoll state.
 */
using UnityEngine;
using UnityEngine.AI;
using NaughtyAttributes;
public class CounterAi : MonoBehaviour
{
    public string aiName;
    /// <summary>
    /// Seconds between spotting a target and the scheduled shot. SetBot overwrites it for each
    /// level.
    /// </summary>
    public float fireDelay = 1;
    /// <summary>
    /// False while a FirePlayer Invoke is pending, so Update schedules at most one player shot at a
    /// time. FirePlayer sets it back to true.
    /// </summary>
    bool firePlayer = true;
    /// <summary>
    /// Same gate as firePlayer, but for FireBot shots at other bots.
    /// </summary>
    bool fireBot = true;
    /// <summary>
    /// Team flags. isSeePlayer and isSeeBot only treat a target on the opposite team as an enemy.
    /// </summary>
    public bool ct;
    public bool t;
    /// <summary>
    /// Patrol points indexed by _randCount. On arrival the bot copies the rotation of the point it
    /// reached.
    /// </summary>
    public Transform[] walkPositions;
    public BotLevel botLevel;   //* 0 = Low      1 = mid     2 = Pro        3 = Ultimate

    public NavMeshAgent myAgent;
    public Animator anim;
    public float walkSpeed;
    public float runSpeed;
    public float stopSpeed;
    /// <summary>
    /// Desired speed, copied into myAgent every Update. Animator state comes from exact equality
    /// with walkSpeed, runSpeed or stopSpeed, so those three values must differ.
    /// </summary>
    public float speed;

    public Transform botHead;
    public Transform player; //player pos (detectObject)
    /// <summary>
    /// Maximum angle in degrees between the bot's forward and the direction to a target for it to
    /// count as seen.
    /// </summary>
    public float angle;
    /// <summary>
    /// Range limit checked only against the player in isSeePlayer. isSeeBot ignores distance.
    /// </summary>
    public float distanceLimit;
    /// <summary>
    /// Distance to the player, refreshed in Update after isSeePlayer runs, so each visibility check
    /// uses the previous frame's value.
    /// </summary>
    public float distance;
    public float currentAngle;

    public LayerMask layerMask;

    /// <summary>
    /// Index of the current patrol point in walkPositions.
    /// </summary>
    int _randCount;

    public bool seePlayer;
    public bool seeBot;
    /// <summary>
    /// Last target found by isSeePlayer or isSeeBot. Update turns toward it on the horizontal
    /// plane.
    /// </summary>
    public Transform currentEnemy;


    public CsPlayerMovement csPlayer;

    public float health;
    public float armor;

    /// <summary>
    /// Once true, Update and NewWalkingPoint return early. SetBot clears it.
    /// </summary>
    public bool aiDie;

    public Weapon[] weapons;
    public Weapon currentWeapon;
    /// <summary>
    /// GetComponentsInChildren also returns the root's own components, so m_collider and
    /// m_rigidbody are included in these arrays.
    /// </summary>
    Collider[] colliders;
    Rigidbody[] rigidbodys;
    Collider m_collider;
    Rigidbody m_rigidbody;

    /// <summary>
    /// Bot damaged by FireBot. Only isSeeBot sets it.
    /// </summary>
    public CounterAi CurrentBotenemy;
    /// <summary>
    /// Other bots checked in order by isSeeBot and NewWalkingPoint. All five are dereferenced
    /// without null checks, so each must be assigned.
    /// </summary>
    public CounterAi enemy1;
    public CounterAi enemy2;
    public CounterAi enemy3;
    public CounterAi enemy4;
    public CounterAi enemy5;
    /// <summary>
    /// Caches components, puts the body into its non-ragdoll state, then deactivates the object.
    /// </summary>
    private void Start() 
    {
        colliders = GetComponentsInChildren<Collider>();
        rigidbodys = GetComponentsInChildren<Rigidbody>();
        m_collider = GetComponent<Collider>();
        m_rigidbody = GetComponent<Rigidbody>();
        for (int i = 0; i < colliders.Length; i++)
        {
            colliders[i].enabled = false;
        }
        foreach (Rigidbody rg in rigidbodys)
        {
            rg.isKinematic = true;
        }
        // The loops above also touched the root's collider and rigidbody, so these two lines
        // restore the root collider and keep the root body kinematic.
        m_rigidbody.isKinematic = true;
        m_collider.enabled = true;
        this.gameObject.SetActive(false);
    }
    void OnEnable() 
    {
        // Runs on every activation and picks a random name. The int Random.Range excludes its
        // upper bound, so every index is valid, provided botNames is not empty.
        aiName = csPlayer.counterManager.botNames[Random.Range(0,csPlayer.counterManager.botNames.Length)];  
    }

    [Button("Set Bot")]
    public void SetBot()        //*Burada botlarý raundda kullanýlacak silahý ve skil leveli(Low-Mid-Pro) belirliyoruz.
    {
        if(csPlayer.counterManager.counterStrika.tournamentJoin)        //* TOURNAMENT MODE
        {
            // randLvl is 0–99. 70–99 gives Ultimate (30%). 30–69 splits Pro and Mid at about 20%
            // each. 0–29 gives Low when Random.value exceeds 0.55 (about 13.5%), otherwise Mid.
            int randLvl = Random.Range(0,100);
            if(randLvl >= 70)
            {
                botLevel = BotLevel.Ultimate;
            }
            else if(randLvl >= 30 && randLvl < 70)
            {
                if(Random.value >0.5f)
                {
                    botLevel = BotLevel.Pro;
                }
                else
                {
                    botLevel = BotLevel.Mid;
                }
            }
            else
            {
                if(Random.value >0.55f)
                {
                    botLevel = BotLevel.Low;
                }
                else
                {
                    botLevel = BotLevel.Mid;
                }
            }
        }
        else            //*NORMAL BOT MODE
        {
            // A missing key reads as 0 and falls into the first branch. A non-integer rank between
            // 1 and 8 matches no branch and keeps the previous botLevel.
            float val = PlayerPrefs.GetFloat("csrank");
            if(val <= 0)
            {
                if(Random.value >0.55f)
                {
                    botLevel = BotLevel.Low;
                }
                else
                {
                    botLevel = BotLevel.Mid;
                }
            }
            else if(val == 1)
            {
                // Rank 1 gives Low with 25% and Mid with 75%.
                if(Random.value >0.75f)
                {
                    botLevel = BotLevel.Low;
                }
                else
                {
                    botLevel = BotLevel.Mid;
                }
            }
            else if(val == 2)
            {
                // Rank 2 gives Low 10% (above 0.9), Mid 40%, Pro 40% and Ultimate 10%. A value
                // exactly at a shared bound such as 0.5 goes to the earlier branch, Mid.
                float randVal = Random.value;
                if(randVal > 0.9)
                {
                    botLevel = BotLevel.Low;
                }
                else if(randVal >= 0.5 && randVal <= 0.9)
                {
                    botLevel = BotLevel.Mid;
                }
                else if(randVal >= 0.1 && randVal <= 0.5)
                {
                    botLevel = BotLevel.Pro;
                }
                else
                {
                    botLevel = BotLevel.Ultimate;
                }
            }
            else if(val == 3)
            {
                // Rank 3: each step up in rank moves the lower bounds, so here Mid is 30%, Pro 40%
                // and Ultimate 20%. Low stays at 10% for every rank from 2 up.
                float randVal = Random.value;
                if(randVal > 0.9)
                {
                    botLevel = BotLevel.Low;
                }
                else if(randVal >= 0.6 && randVal <= 0.9)
                {
                    botLevel = BotLevel.Mid;
                }
                else if(randVal >= 0.2 && randVal <= 0.6)
                {
                    botLevel = BotLevel.Pro;
                }
                else
                {
                    botLevel = BotLevel.Ultimate;
                }
            }
            else if(val == 4)
            {
                // Rank 4 gives Mid 20%, Pro 40% and Ultimate 30%.
                float randVal = Random.value;
                if(randVal > 0.9)
                {
                    botLevel = BotLevel.Low;
                }
                else if(randVal >= 0.7 && randVal <= 0.9)
                {
                    botLevel = BotLevel.Mid;
                }
                else if(randVal >= 0.3 && randVal <= 0.7)
                {
                    botLevel = BotLevel.Pro;
                }
                else
                {
                    botLevel = BotLevel.Ultimate;
                }
            }
            else if(val == 5)
            {
                // Rank 5 gives Mid 10%, Pro 40% and Ultimate 40%.
                float randVal = Random.value;
                if(randVal > 0.9)
                {
                    botLevel = BotLevel.Low;
                }
                else if(randVal >= 0.8 && randVal <= 0.9)
                {
                    botLevel = BotLevel.Mid;
                }
                else if(randVal >= 0.4 && randVal <= 0.8)
                {
                    botLevel = BotLevel.Pro;
                }
                else
                {
                    botLevel = BotLevel.Ultimate;
                }
            }
            else if(val == 6)
            {
                // Rank 6 gives Mid 10%, Pro 30% and Ultimate 50%.
                float randVal = Random.value;
                if(randVal > 0.9)
                {
                    botLevel = BotLevel.Low;
                }
                else if(randVal >= 0.8 && randVal <= 0.9)
                {
                    botLevel = BotLevel.Mid;
                }
                else if(randVal >= 0.5 && randVal <= 0.8)
                {
                    botLevel = BotLevel.Pro;
                }
                else
                {
                    botLevel = BotLevel.Ultimate;
                }
            }
            else if(val == 7)
            {
                // Rank 7 gives Mid 10%, Pro 20% and Ultimate 60%.
                float randVal = Random.value;
                if(randVal > 0.9)
                {
                    botLevel = BotLevel.Low;
                }
                else if(randVal >= 0.8 && randVal <= 0.9)
                {
                    botLevel = BotLevel.Mid;
                }
                else if(randVal >= 0.6 && randVal <= 0.8)
                {
                    botLevel = BotLevel.Pro;
                }
                else
                {
                    botLevel = BotLevel.Ultimate;
                }
            }
            else if(val >= 8)
            {
                // Any rank of 8 or more gives Mid 10%, Pro 10% and Ultimate 70%.
                float randVal = Random.value;
                if(randVal > 0.9)
                {
                    botLevel = BotLevel.Low;
                }
                else if(randVal >= 0.8 && randVal <= 0.9)
                {
                    botLevel = BotLevel.Mid;
                }
                else if(randVal >= 0.7 && randVal <= 0.8)
                {
                    botLevel = BotLevel.Pro;
                }
                else
                {
                    botLevel = BotLevel.Ultimate;
                }
            }
        }


        //*botlara bot leveline uygun silah atamak için deactivate/activate yapýyoruz
        foreach (Weapon wp in weapons)
        {
            // Every weapon is hidden first, so only the one picked below stays visible. The pick
            // is uniform and does not depend on botLevel.
            wp.gameObject.SetActive(false);
        }
        currentWeapon = weapons[Random.Range(0,weapons.Length)];
        currentWeapon.gameObject.SetActive(true);


        //* BOT LEVEL e GÖRE ÖZELLÝKLERÝ AYARLIYORUZ
        if(botLevel == BotLevel.Low)
        {
            distanceLimit = 25;
            fireDelay = 1.50f;
            health = 100;
            // Both bounds are ints, so this is the integer overload: armor is a whole number from
            // 0 to 19.
            armor = Random.Range(0,20);
        }

        if(botLevel == BotLevel.Mid)
        {
            distanceLimit = 35;
            fireDelay = 1;
            health = 100;
            // Integer armor from 0 to 49.
            armor = Random.Range(0,50);
        }

        if(botLevel == BotLevel.Pro)
        {
            distanceLimit = 45;
            fireDelay = .50f;
            health = 100;
            // Integer armor from 20 to 79.
            armor = Random.Range(20,80);
        }

        if(botLevel == BotLevel.Ultimate)
        {
            distanceLimit = 60;
            fireDelay = 0.20f;
            health = 100;
            armor = 100;
        }
        // GetBackNormal re-enables myAgent, which must be active before SetDestination below.
        aiDie = false;
        GetBackNormal();

        _randCount = Random.Range(0,walkPositions.Length);
        myAgent.SetDestination(walkPositions[_randCount].position);
        speed = walkSpeed;

        // After one second the bot keeps walking or switches to running, 50/50.
        Invoke(nameof(setSpeed),1);
    }

    void setSpeed()
    {
        if(Random.value > 0.5f)
        {
            speed = walkSpeed;
        }
        else
        {
            speed = runSpeed;
        }
    }

    /// <summary>
    /// Per-frame behaviour: patrol arrival, animation, target detection and shot scheduling.
    /// Nothing runs once aiDie is set.
    /// </summary>
    void Update()
    {
        if(aiDie)
        {
            return;
        }

        myAgent.speed = speed;

        // Arrival handling is skipped only when roundMinute is at least 2 and roundSecond is at
        // least 50.
        if(csPlayer.roundMinute < 2 || csPlayer.roundSecond < 50)
        {
            // The speed != stopSpeed guard makes arrival trigger once. Without it a new
            // NewWalkingPoint Invoke would be queued every frame while the bot stands at the
            // point.
            if(myAgent.remainingDistance <= 0.5f && speed != stopSpeed)
            {
                speed = stopSpeed;
                transform.rotation = walkPositions[_randCount].rotation;
                // The int overload waits a whole number of seconds from 2 to 9.
                Invoke(nameof(NewWalkingPoint),Random.Range(2,10));
            }
        }


        if(speed == walkSpeed)
        {
            anim.SetBool("walk", true);
            anim.SetBool("run",false);
        }
        if(speed == runSpeed)
        {
            anim.SetBool("walk", false);
            anim.SetBool("run",true);
        }
        if(speed == stopSpeed)
        {
            anim.SetBool("walk", false);
            anim.SetBool("run",false);
        }

        seePlayer = isSeePlayer();
        seeBot = isSeeBot();
        distance = Vector3.Distance(transform.position,player.position);



        // Reads the animator flag set further down, so the muzzle flash follows the previous
        // frame's firing state.
        if(anim.GetBool("fire"))
        {
            currentWeapon.muzzleFlash.SetActive(true);
        }
        else
        {
            currentWeapon.muzzleFlash.SetActive(false);
        }



        // Bots are checked first, so a visible bot takes priority over a visible player.
        if(seeBot)
        {
            speed = stopSpeed;

            anim.SetBool("fire",true);
            transform.LookAt(new Vector3(currentEnemy.position.x,transform.position.y,currentEnemy.position.z));
            // The shot is delayed by fireDelay. For example an Ultimate bot fires 0.2 s after
            // first seeing the target and then every 0.2 s while it stays visible.
            if(fireBot)
            {
                fireBot = false;
                Invoke(nameof(FireBot),fireDelay);
            }
        }
        else if(seePlayer)
        {
            speed = stopSpeed;

            anim.SetBool("fire",true);
            transform.LookAt(new Vector3(currentEnemy.position.x,transform.position.y,currentEnemy.position.z));
            if(firePlayer)
            {
                firePlayer = false;
                Invoke(nameof(FirePlayer),fireDelay);
            }
        }
        else
        {
            // Only when the bot had stopped to shoot does losing the target clear firing and start
            // a new patrol leg immediately.
            if(speed == stopSpeed && anim.GetBool("fire"))
            {
                anim.SetBool("fire",false);
                NewWalkingPoint();
            }
        }
    }

    /// <summary>
    /// A pending Invoke still runs after death, so damage is applied only if this bot has health
    /// left. The flag reset and the sound happen regardless.
    /// </summary>
    void FirePlayer()
    {
        if(health >= 1)
        csPlayer.HitPlayer(botLevel,distance,this);
        firePlayer = true;
        csPlayer.source.PlayOneShot(currentWeapon.fireClip,.3f);
    }

    /// <summary>
    /// CurrentBotenemy may have died since the shot was scheduled. Hitted then does nothing beyond
    /// the sound because its health is below 1.
    /// </summary>
    void FireBot()
    {
        if(CurrentBotenemy != null && health >= 1)
        CurrentBotenemy.Hitted(currentWeapon.damage, this);
        
        fireBot = true;
    }

    /// <summary>
    /// With the player dead, the bot runs to the first living bot among enemy1..enemy5 without
    /// checking teams. If none is alive, destination and speed stay unchanged.
    /// </summary>
    void NewWalkingPoint()
    {
        if(aiDie)
        {
            return;
        }
        if(csPlayer.health <= 0)
        {
            if(enemy1.health >= 1)
            {
                myAgent.SetDestination(enemy1.transform.position);
                speed = runSpeed;
                return;
            }
            else if(enemy2.health >= 1)
            {
                myAgent.SetDestination(enemy2.transform.position);
                speed = runSpeed;
                return;
            }
            else if(enemy3.health >= 1)
            {
                myAgent.SetDestination(enemy3.transform.position);
                speed = runSpeed;
                return;
            }
            else if(enemy4.health >= 1)
            {
                myAgent.SetDestination(enemy4.transform.position);
                speed = runSpeed;
                return;
            }
            else if(enemy5.health >= 1)
            {
                myAgent.SetDestination(enemy5.transform.position);
                speed = runSpeed;
                return;
            }
        }
        else
        {
            int _lastCount = _randCount;
            _randCount = Random.Range(0,walkPositions.Length);
            // Rerolls until the point differs from the last one. The Length > 1 check stops an
            // endless loop when only one point exists.
            while(_lastCount == _randCount && walkPositions.Length > 1)
            {
                _randCount = Random.Range(0,walkPositions.Length);
            }
            myAgent.SetDestination(walkPositions[_randCount].position);

            // Walks about 45% of the time and runs about 55%.
            if(Random.value > 0.55f)
            {
                speed = walkSpeed;
            }
            else
            {
                speed = runSpeed;
            }
        }
    }

    /// <summary>
    /// Damage path for a hit by another bot. The killer is passed to Die for the kill feed.
    /// </summary>
    public void Hitted(float hitValue, CounterAi killerAi, bool playerHitted = false)
    {
        csPlayer.source.PlayOneShot(currentWeapon.fireClip,.3f);
        if(health >= 1)
        {
            // Armor absorbs a tenth of its value and the result is truncated. For example 30
            // damage against 50 armor gives (int)(30 - 5) = 25, so health goes from 100 to 75.
            hitValue = (int)(hitValue - (armor * .1f));
            health -= hitValue;

            if(playerHitted)
            {
                transform.LookAt(new Vector3(csPlayer.transform.position.x,transform.position.y,csPlayer.transform.position.z));
            }

            if(armor >= 1)
            {
                // After the hit, armor drops by a random 10 to 49 and is clamped at 0. The
                // reduction above used the armor value from before this drop.
                armor -= Random.Range(10,50);
                if(armor < 0)
                armor = 0;
            }

            if(health <= 0)
            {
                health = 0;
                armor = 0;
                aiDie = true;
                // The ragdoll impulse points along the player's forward even when another bot made
                // the kill.
                Die(player.transform.forward,killerAi);
                
                // The player earns 500 only for a kill on the opposite team.
                if(playerHitted)
                {
                    if(csPlayer.isCt && t)
                    {
                        csPlayer.money += 500;
                    }
                    if(csPlayer.isT && ct)
                    {
                        csPlayer.money += 500;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Same damage rules as the overload above, but with no killer bot. Die(dir) then credits the
    /// player in the kill feed.
    /// </summary>
    public void Hitted(float hitValue, bool playerHitted = false)
    {
        csPlayer.source.PlayOneShot(currentWeapon.fireClip,.3f);
        if(health >= 1)
        {
            if(playerHitted)
            {
                transform.LookAt(new Vector3(csPlayer.transform.position.x,transform.position.y,csPlayer.transform.position.z));
            }

            hitValue = (int)(hitValue - (armor * .1f));
            health -= hitValue;

            if(armor >= 1)
            {
                armor -= Random.Range(10,50);
                if(armor < 0)
                armor = 0;
            }
            if(health <= 0)
            {
                health = 0;
                armor = 0;
                aiDie = true;
                Die(player.transform.forward);
                

                if(playerHitted)
                {
                    if(csPlayer.isCt && t)
                    {
                        csPlayer.money += 500;
                    }
                    if(csPlayer.isT && ct)
                    {
                        csPlayer.money += 500;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Switches to ragdoll. The animator is disabled so physics drives the bones. Because the
    /// arrays include the root, the root collider is turned off and the root body made kinematic
    /// again after the loops.
    /// </summary>
    public void Die(Vector3 dir, CounterAi killerAi)
    {
        anim.SetBool("fire", false);
        anim.SetBool("walk",false);
        anim.SetBool("run",false);
        anim.enabled = false;
        for (int i = 0; i < colliders.Length; i++)
        {
            colliders[i].enabled = true;
        }
        foreach (Rigidbody rg in rigidbodys)
        {
            rg.isKinematic =false;
            rg.useGravity = true;
            // The force is multiplied by Time.deltaTime, so its size depends on the current frame
            // time.
            rg.AddForce(dir * 10000 * Time.deltaTime);
        }
        speed = stopSpeed;
        m_collider.enabled = false;
        m_rigidbody.isKinematic = true;
        myAgent.enabled = false;
        anim.enabled = false;
        // The final argument passes the killer's t flag to the kill feed.
        if(killerAi.t)
        {
            csPlayer.killerInfoManager.ShowMyInfo(killerAi.aiName, aiName, true);
        }
        else
        {
            csPlayer.killerInfoManager.ShowMyInfo(killerAi.aiName, aiName, false);
        }
    }
    /// <summary>
    /// Kill by the player. The kill-feed flag comes from the player's isT, and killComfirimed is
    /// raised for five seconds.
    /// </summary>
    public void Die(Vector3 dir)
    {
        anim.SetBool("fire", false);
        anim.SetBool("walk",false);
        anim.SetBool("run",false);
        anim.enabled = false;
        for (int i = 0; i < colliders.Length; i++)
        {
            colliders[i].enabled = true;
        }
        foreach (Rigidbody rg in rigidbodys)
        {
            rg.isKinematic =false;
            rg.useGravity = true;
            rg.AddForce(dir * 10000 * Time.deltaTime);
        }
        speed = stopSpeed;
        m_collider.enabled = false;
        m_rigidbody.isKinematic = true;
        myAgent.enabled = false;
        anim.enabled = false;
        if(csPlayer.isT)
        {
            csPlayer.killerInfoManager.ShowMyInfo("player",aiName, true);
        }
        else
        {
            csPlayer.killerInfoManager.ShowMyInfo("player",aiName, false);
        }

        csPlayer.counterManager.killComfirimed = true;
        Invoke(nameof(killedconfirimedclose), 5);
    }


    /// <summary>
    /// Runs five seconds after a player kill and lowers the confirmation flag.
    /// </summary>
    void killedconfirimedclose()
    {
        csPlayer.counterManager.killComfirimed = false;
    }

    /// <summary>
    /// Inverse of Die: child colliders off, every body kinematic without gravity, root collider and
    /// agent back on. Bone poses left by the ragdoll are not reset here.
    /// </summary>
    public void GetBackNormal()
    {
        anim.enabled = true;
        for (int i = 0; i < colliders.Length; i++)
        {
            colliders[i].enabled = false;
        }
        foreach (Rigidbody rg in rigidbodys)
        {
            rg.isKinematic = true;
            rg.useGravity = false;
        }
        m_collider.enabled = true;
        m_rigidbody.isKinematic = true;
        myAgent.enabled = true;
        anim.enabled = true;
    }

    /// <summary>
    /// The Linecast stops at the first collider in layerMask, so the player counts only if nothing
    /// in that mask stands between the head and the player. currentEnemy is set only when the
    /// result is true.
    /// </summary>
    public bool isSeePlayer()
    {
        RaycastHit hit;
        Physics.Linecast(botHead.transform.position,player.transform.position,out hit,layerMask);
        if(hit.collider != null && csPlayer.health >= 1 && hit.collider.tag == "CsPlayer")
        {
            currentAngle = Vector3.Angle(player.position - transform.position, transform.forward);
            if (currentAngle <= angle && distance < distanceLimit)
            {
                if(ct && csPlayer.isT)
                {
                    currentEnemy = player;
                    return true;
                }
                else if(t && csPlayer.isCt)
                {
                    currentEnemy = player;
                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Checks enemy1 through enemy5 in order and returns on the first visible, living bot of the
    /// opposite team. Unlike isSeePlayer, there is no distance limit.
    /// </summary>
    public bool isSeeBot()
    {
        RaycastHit hit;
        Physics.Linecast(botHead.transform.position,enemy1.botHead.transform.position,out hit,layerMask);
        if(hit.collider != null && enemy1.health>=1 && hit.collider.tag == "CsEnemy")
        {
            if (Vector3.Angle(enemy1.transform.position - transform.position, transform.forward) <= angle)
            {
                if(ct && enemy1.t)
                {
                    currentEnemy = enemy1.transform;
                    CurrentBotenemy = enemy1;
                    return true;
                }
                else if(t && enemy1.ct)
                {
                    currentEnemy = enemy1.transform;
                    CurrentBotenemy = enemy1;
                    return true;
                }
            }
        }
        Physics.Linecast(botHead.transform.position,enemy2.botHead.transform.position,out hit,layerMask);
        if(hit.collider != null && enemy2.health>=1 && hit.collider.tag == "CsEnemy")
        {
            if (Vector3.Angle(enemy2.transform.position - transform.position, transform.forward) <= angle)
            {
                if(ct && enemy2.t)
                {
                    currentEnemy = enemy2.transform;
                    CurrentBotenemy = enemy2;
                    return true;
                }
                else if(t && enemy2.ct)
                {
                    currentEnemy = enemy2.transform;
                    CurrentBotenemy = enemy2;
                    return true;
                }
            }
        }
        Physics.Linecast(botHead.transform.position,enemy3.botHead.transform.position,out hit,layerMask);
        if(hit.collider != null && enemy3.health>=1 && hit.collider.tag == "CsEnemy")
        {
            if (Vector3.Angle(enemy3.transform.position - transform.position, transform.forward) <= angle)
            {
                if(ct && enemy3.t)
                {
                    currentEnemy = enemy3.transform;
                    CurrentBotenemy = enemy3;
                    return true;
                }
                else if(t && enemy3.ct)
                {
                    currentEnemy = enemy3.transform;
                    CurrentBotenemy = enemy3;
                    return true;
                }
            }
        }
        Physics.Linecast(botHead.transform.position,enemy4.botHead.transform.position,out hit,layerMask);
        if(hit.collider != null && enemy4.health>=1 && hit.collider.tag == "CsEnemy")
        {
            if (Vector3.Angle(enemy4.transform.position - transform.position, transform.forward) <= angle)
            {
                if(ct && enemy4.t)
                {
                    currentEnemy = enemy4.transform;
                    CurrentBotenemy = enemy4;
                    return true;
                }
                else if(t && enemy4.ct)
                {
                    currentEnemy = enemy4.transform;
                    CurrentBotenemy = enemy4;
                    return true;
                }
            }
        }
        Physics.Linecast(botHead.transform.position,enemy5.botHead.transform.position,out hit,layerMask);
        if(hit.collider != null && enemy5.health>=1 && hit.collider.tag == "CsEnemy")
        {
            if (Vector3.Angle(enemy5.transform.position - transform.position, transform.forward) <= angle)
            {
                if(ct && enemy5.t)
                {
                    currentEnemy = enemy5.transform;
                    CurrentBotenemy = enemy5;
                    return true;
                }
                else if(t && enemy5.ct)
                {
                    currentEnemy = enemy5.transform;
                    CurrentBotenemy = enemy5;
                    return true;
                }
            }
        }
        return false;
    }
}
