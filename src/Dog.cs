/*
 * Each dog runs as a state machine switched on `dogControl`. It wanders between random waypoints
 * of the current house, walks to a bed and sleeps until its energy refills, follows the player,
 * boards or leaves a car, dances, or dies of hunger. `Update` copies `speed` into the NavMeshAgent
 * and the walk, run and crawl animator bools, drains energy by gait, clamps stats, runs the branch
 * for the current mode and handles the whistle key. Public commands only change the mode, and
 * `Update` does the moving. Delayed steps run through `Invoke` with method-name strings, so
 * renaming those methods silently breaks them. `Save` and `Load` persist position, stats and name
 * in PlayerPrefs, with keys suffixed by `transform.name`.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.AI;
using SickscoreGames.HUDNavigationSystem;

public class Dog : MonoBehaviour
{
    /// <summary>
    /// Copied every frame into the item info and the name label; `Load` fills it from PlayerPrefs.
    /// </summary>
    public string dogName;
    /// <summary>
    /// Current mode; `Update` and every public command branch on it.
    /// </summary>
    public DogControl dogControl;
    public ItemInfo itemInfo;
    public HUDNavigationSystem myHudSystem;
    public AnimalWalkManager animalWalkManager;
    public NavMeshAgent myAgent;
    public Animator anim;
    public Collider myCollier;
    /// <summary>
    /// `Update` compares `speed` with `==` against these four values to choose animation, energy
    /// drain and footsteps. Each gait therefore needs a distinct value; if two were equal, both
    /// branches would run and the later one's bools would win.
    /// </summary>
    public float crawlSpeed;
    public float walkSpeed;
    public float runSpeed;
    public float stopSpeed;
    public float speed;
    /// <summary>
    /// Index of the waypoint currently targeted in the active house's array.
    /// `NewWanderWalkPositions` rerolls it until it differs from this value.
    /// </summary>
    int _randCount;
    /// <summary>
    /// Health, hunger and energy use a 0 to 100 scale, clamped each frame in `Update`. Values
    /// pushed past the range between frames, such as by feeding, hold only until the next clamp.
    /// </summary>
    public float health;
    public float hunger;
    public float energy;
    /// <summary>
    /// Seconds spent running toward a wander target; checked against 2 to roll for a jump.
    /// </summary>
    float runTimer;
    public float distance;
    public Text dogNameTxt;
    /// <summary>
    /// Jump gate; once a jump fires it stays closed until `jumpopener` runs 10 seconds later.
    /// </summary>
    bool jump = true;
    bool dogFollowIdle = true;
    /// <summary>
    /// True from the moment the dog starts taking its seat until `exitcarcompleted`. It blocks
    /// `DogCall` and is the condition `ExitCar` requires.
    /// </summary>
    public bool enteredCar;
    /// <summary>
    /// Set when the dog reaches its bed in Sleep mode; cleared on any frame the mode is not Sleep,
    /// so energy only regenerates in bed.
    /// </summary>
    bool sleeping;
    public AudioSource mySource;
    public AudioClip[] dogWalkClips;
    public float dogWalkDelay;
    public float dogRunDelay;
    /// <summary>
    /// Keeps at most one `DogFootsteps` call pending. `DogFootsteps` reopens it, so one clip plays
    /// per walk or run delay.
    /// </summary>
    bool footsteps = true;
    public AudioClip[] whistles;
    /// <summary>
    /// Cooldown gate for the whistle key, reopened by `whistlesfx` after 1.5 seconds.
    /// </summary>
    bool whistle = true;
    public AudioClip[] barking;
    public AudioClip digging;
    public bool noCrawling;
    public bool noDancing;
    void OnEnable()
    {
        // Marks this dog as bought each time it is enabled. `Update` overwrites the value with
        // "Dead" on death, and `CheckIsBuyed` reads it.
        PlayerPrefs.SetString("dogisbuyed" + transform.name, "Buyed");
    }

    void Start()
    {
        PlayerPrefs.SetString("dogisbuyed" + transform.name, "Buyed");
    }

    public void DigSFX()
    {
        mySource.PlayOneShot(digging,1f);
    }

    public void BarkingSFX()
    {
        // The int overload of `Random.Range` excludes the upper bound, so any index from 0 to
        // Length-1 can play; an empty array would throw.
        mySource.PlayOneShot(barking[Random.Range(0, barking.Length)],1f);
    }

    /// <summary>
    /// Ignored while dancing; Sleep and Dead only show a message. Otherwise it switches to Wander,
    /// rolls a gait and picks a random waypoint for the current house.
    /// </summary>
    public void Wander()
    {
        if(dogControl != DogControl.Dance)
        {
            if (dogControl != DogControl.Sleep && dogControl != DogControl.Dead)
            {
                dogControl = DogControl.Wander;
                // Values 0, 1 or 2 come with equal chance, giving crawl, walk or run one third
                // each.
                int speedRnd = Random.Range(0, 3);
                if (speedRnd == 0) //crawl
                {
                    speed = crawlSpeed;
                    // Crawling ends after 8 to 12 seconds; `NoCrawlSpeed` then changes speed only
                    // if the dog is still crawling.
                    Invoke("NoCrawlSpeed", Random.Range(8, 13));
                }
                else if (speedRnd == 1) //walk
                {
                    speed = walkSpeed;
                }
                else//run
                {
                    speed = runSpeed;
                }

                // Selects the waypoint array by house number; any number other than 2 to 5 falls
                // back to house 1's waypoints.
                if (HouseNumber.Instance.houseNumber == 1)
                {
                    _randCount = Random.Range(0, animalWalkManager.home1WalkPositions.Length);
                    myAgent.SetDestination(animalWalkManager.home1WalkPositions[_randCount].position);
                }
                else if (HouseNumber.Instance.houseNumber == 2)
                {
                    _randCount = Random.Range(0, animalWalkManager.home2WalkPositions.Length);
                    myAgent.SetDestination(animalWalkManager.home2WalkPositions[_randCount].position);
                }
                else if (HouseNumber.Instance.houseNumber == 3)
                {
                    _randCount = Random.Range(0, animalWalkManager.home3WalkPositions.Length);
                    myAgent.SetDestination(animalWalkManager.home3WalkPositions[_randCount].position);
                }
                else if (HouseNumber.Instance.houseNumber == 4)
                {
                    _randCount = Random.Range(0, animalWalkManager.home4WalkPositions.Length);
                    myAgent.SetDestination(animalWalkManager.home4WalkPositions[_randCount].position);
                }
                else if (HouseNumber.Instance.houseNumber == 5)
                {
                    _randCount = Random.Range(0, animalWalkManager.home5WalkPositions.Length);
                    myAgent.SetDestination(animalWalkManager.home5WalkPositions[_randCount].position);
                }
                else
                {
                    _randCount = Random.Range(0, animalWalkManager.home1WalkPositions.Length);
                    myAgent.SetDestination(animalWalkManager.home1WalkPositions[_randCount].position);
                }

            }
            else
            {
                CharacterInfo.Instance.Generate("The dog is sleeping, I must wait to for it wake up");
            }
        }       
    }

    /// <summary>
    /// Ignored when already asleep or dancing. It sends the agent to the current house's bed, and a
    /// house number outside 1 to 5 keeps the previous destination.
    /// </summary>
    public void Sleep()
    {
        if (dogControl != DogControl.Sleep && dogControl != DogControl.Dance)
        {
            if (HouseNumber.Instance.houseNumber == 1)
            {
                myAgent.SetDestination(animalWalkManager.home1SleepPosition.position);
            }
            else if (HouseNumber.Instance.houseNumber == 2)
            {
                myAgent.SetDestination(animalWalkManager.home2SleepPosition.position);
            }
            else if (HouseNumber.Instance.houseNumber == 3)
            {
                myAgent.SetDestination(animalWalkManager.home3SleepPosition.position);
            }
            else if (HouseNumber.Instance.houseNumber == 4)
            {
                myAgent.SetDestination(animalWalkManager.home4SleepPosition.position);
            }
            else if (HouseNumber.Instance.houseNumber == 5)
            {
                myAgent.SetDestination(animalWalkManager.home5SleepPosition.position);
            }
            // The mode is set after the destination so `Update`'s Sleep branch measures
            // `remainingDistance` to the bed.
            dogControl = DogControl.Sleep;
            // Runs to bed with 40% chance (`Random.value` above 0.6), otherwise walks.
            speed = Random.value > 0.6f ? runSpeed : walkSpeed;
        }
    }

    /// <summary>
    /// Scheduled 5 to 9 seconds after the dog reaches a wander waypoint. It clears the idle
    /// animation, picks a different waypoint and rolls a new gait.
    /// </summary>
    void NewWanderWalkPositions()
    {
        anim.SetInteger("idlecount", 0);
        int currentRand = _randCount;

        // The switch picks the same array the loop body indexes, so the `Length > 1` test applies
        // to it. With a single waypoint the loop is skipped, and the destination and `_randCount`
        // stay as they were.
        while (currentRand == _randCount && (HouseNumber.Instance.houseNumber switch { 2 => animalWalkManager.home2WalkPositions, 3 => animalWalkManager.home3WalkPositions, 4 => animalWalkManager.home4WalkPositions, 5 => animalWalkManager.home5WalkPositions, _ => animalWalkManager.home1WalkPositions }).Length > 1)
        {
            if (HouseNumber.Instance.houseNumber == 1)
            {
                _randCount = Random.Range(0, animalWalkManager.home1WalkPositions.Length);
                myAgent.SetDestination(animalWalkManager.home1WalkPositions[_randCount].position);
            }
            else if (HouseNumber.Instance.houseNumber == 2)
            {
                _randCount = Random.Range(0, animalWalkManager.home2WalkPositions.Length);
                myAgent.SetDestination(animalWalkManager.home2WalkPositions[_randCount].position);
            }
            else if (HouseNumber.Instance.houseNumber == 3)
            {
                _randCount = Random.Range(0, animalWalkManager.home3WalkPositions.Length);
                myAgent.SetDestination(animalWalkManager.home3WalkPositions[_randCount].position);
            }
            else if (HouseNumber.Instance.houseNumber == 4)
            {
                _randCount = Random.Range(0, animalWalkManager.home4WalkPositions.Length);
                myAgent.SetDestination(animalWalkManager.home4WalkPositions[_randCount].position);
            }
            else if (HouseNumber.Instance.houseNumber == 5)
            {
                _randCount = Random.Range(0, animalWalkManager.home5WalkPositions.Length);
                myAgent.SetDestination(animalWalkManager.home5WalkPositions[_randCount].position);
            }
            else
            {
                _randCount = Random.Range(0, animalWalkManager.home1WalkPositions.Length);
                myAgent.SetDestination(animalWalkManager.home1WalkPositions[_randCount].position);
            }
        }

        // Same one-third gait roll as `Wander`; this resumes movement, because `speed` was set to
        // `stopSpeed` on arrival.
        int speedRnd = Random.Range(0, 3);
        if(speedRnd == 0) //crawl
        {
            speed = crawlSpeed;
            Invoke("NoCrawlSpeed", Random.Range(8, 13));
        }else if (speedRnd == 1) //walk
        {
            speed = walkSpeed;
        }
        else//run
        {
            speed = runSpeed;
        }
    }

    void DogFootsteps()
    {
        mySource.PlayOneShot(dogWalkClips[Random.Range(0, dogWalkClips.Length)], 0.15f);
        // Reopens the gate so `Update` schedules the next step sound.
        footsteps = true;
    }

    /// <summary>
    /// Order matters here: gait effects, then clamping, then mode branches, then hunger. A stat
    /// changed by a branch is clamped only on the next frame.
    /// </summary>
    void Update()
    {
        itemInfo.showedName = dogName;
        dogNameTxt.text = dogName;

        // Speed is copied to the agent every frame, so any method that sets `speed` takes effect
        // on the next `Update`.
        myAgent.speed = speed;
        if(speed == walkSpeed)
        {
            anim.SetBool("walk", true);
            anim.SetBool("run", false);
            anim.SetBool("crawl", false);
            // Energy drains per second at 0.2 walking, 0.3 running and 0.17 crawling. From 100,
            // nonstop running empties it in about 333 seconds and walking in 500.
            energy -= Time.deltaTime * 0.2f;
            if (footsteps)
            {
                footsteps = false;
                Invoke("DogFootsteps", dogWalkDelay);
            }
        }
        if(speed == runSpeed)
        {
            anim.SetBool("walk", false);
            anim.SetBool("run", true);
            anim.SetBool("crawl", false);
            energy -= Time.deltaTime * 0.3f;
            if (footsteps)
            {
                footsteps = false;
                Invoke("DogFootsteps", dogRunDelay);
            }
        }
        // Crawling plays no footstep sounds.
        if(speed == crawlSpeed)
        {
            anim.SetBool("walk", false);
            anim.SetBool("run", false);
            anim.SetBool("crawl", true);
            energy -= Time.deltaTime * 0.17f;
        }
        if(speed == stopSpeed)
        {
            anim.SetBool("walk", false);
            anim.SetBool("run", false);
            anim.SetBool("crawl", false);
        }

        if(energy > 100)
        {
            energy = 100;
        }
        if(energy < 0)
        {
            energy = 0;
        }

        if (hunger > 100)
        {
            hunger = 100;
        }
        if (hunger < 0)
        {
            hunger = 0;
        }

        if (health > 100)
        {
            health = 100;
        }
        if (health < 0)
        {
            health = 0;
        }

        if (dogControl == DogControl.Wander)
        {
            // Arrival is `remainingDistance` under 1. The `stopSpeed` guard schedules the reroll
            // once per arrival, since speed stays stopped until `NewWanderWalkPositions` sets a
            // gait.
            if (myAgent.remainingDistance < 1)
            {
                if (speed != stopSpeed)
                {
                    speed = stopSpeed;
                    Invoke("NewWanderWalkPositions", Random.Range(5, 10));
                    anim.SetInteger("idlecount", Random.Range(0, 5));
                }
                
            }
            else
            {
                if(speed == runSpeed)
                {
                    runTimer += Time.deltaTime;
                    // After 2 seconds of running, a 60% roll (`Random.value` above 0.4) jumps if
                    // the gate is open. While the gate is closed the timer is not reset, so the
                    // roll repeats every frame until `jumpopener` runs.
                    if (runTimer >= 2)
                    {
                        if (Random.value > 0.4f)
                        {
                            if (jump)
                            {
                                jump = false;
                                anim.SetTrigger("jump");
                                Invoke("jumpopener", 10);
                                runTimer = 0;
                            }
                        }
                        else
                        {
                            runTimer = 0;
                        }
                    }
                }
            }

            // An exhausted dog heads to bed; the pending waypoint reroll is cancelled so it cannot
            // pull the dog off its path to the bed.
            if(energy <= 0)
            {
                Sleep();
                CancelInvoke("NewWanderWalkPositions");
                anim.SetInteger("idlecount", 0);
            }
        }
        if (dogControl == DogControl.Sleep)
        {
            // The `stopSpeed` guard fires the sleep trigger once on reaching the bed.
            if (myAgent.remainingDistance < 1)
            {
                if (speed != stopSpeed)
                {
                    speed = stopSpeed;
                    anim.SetTrigger("sleep");
                    sleeping = true;
                }

            }

            if (sleeping)
            {
                // Regenerates 0.4 energy per second, so a full refill from 0 takes 250 seconds. On
                // waking, the mode becomes Wait so this branch stops, and `Wander` resumes 2.5
                // seconds later.
                energy += Time.deltaTime * 0.4f;
                if (energy >= 100)
                {
                    anim.SetTrigger("wakeup");
                    dogControl = DogControl.Wait;
                    Invoke("Wander", 2.5f);
                }
            }
        }
        else
        {
            sleeping = false;
        }

        // Distance bands to the player: 10 or more runs, 5 up to 10 walks, under 5 stops. A
        // distance of exactly 10 matches the first band.
        if (dogControl == DogControl.Follow)
        {
            

            float fDistance = Vector3.Distance(transform.position, myHudSystem.PlayerController.position);
            distance = fDistance;
            if(fDistance >= 10)
            {
                speed = runSpeed;
                myAgent.SetDestination(myHudSystem.PlayerController.position);
            }
            else if(fDistance <= 10 && fDistance >= 5)
            {
                speed = walkSpeed;
                myAgent.SetDestination(myHudSystem.PlayerController.position);
            }
            else
            {
                if(speed != stopSpeed)
                {
                    // A random idle pose is chosen at most once per 10 seconds, reopened by
                    // `dogfollowidleopener`.
                    if (dogFollowIdle)
                    {
                        anim.SetInteger("idlecount", Random.Range(0, 5));
                        dogFollowIdle = false;
                        Invoke("dogfollowidleopener", 10);
                    }

                }
                speed = stopSpeed;
            }
        }

        if (dogControl == DogControl.EnterCar)
        {

            // Same banding toward the car's drop-off point: 5 or more runs, 1 up to 5 walks, under
            // 1 stops.
            float fDistance = Vector3.Distance(transform.position, CarManager.Instance.rearWheelDrive.animalGoPos.position);

            if (fDistance >= 5)
            {
                speed = runSpeed;
                myAgent.SetDestination(CarManager.Instance.rearWheelDrive.animalGoPos.position);
            }
            else if (fDistance <= 5 && fDistance >= 1)
            {
                speed = walkSpeed;
                myAgent.SetDestination(CarManager.Instance.rearWheelDrive.animalGoPos.position);
            }
            else
            {
                if (speed != stopSpeed)
                {
                   
                    anim.SetInteger("idlecount", Random.Range(0, 5));
                       

                }
                speed = stopSpeed;

                // When the pet door animator reports open, `enteredCar` is set at once so only one
                // seating call is scheduled, 0.5 seconds later.
                if(CarManager.Instance.rearWheelDrive.petBackDoor.GetBool("open") && !enteredCar)
                {
                    enteredCar = true;
                    Invoke("enteredcarcompleted", 0.5f);
                }
            }
        }

        

        // The C key whistles and calls the dog exactly like the follow command, then locks for 1.5
        // seconds.
        if(Input.GetKeyDown(KeyCode.C) && whistle)
        {
            whistle = false;
            AudioManager.Instance.PlaySound(whistles[Random.Range(0, whistles.Length)],0.6f);
            DogCall();
            Invoke("whistlesfx", 1.5f);
        }

        if (HouseNumber.Instance.isHome)
        {
            // The dog's audio fades at 0.2 per second, toward 0 at home and toward 0.3 elsewhere;
            // a full fade between the two takes 1.5 seconds.
            mySource.volume = Mathf.MoveTowards(mySource.volume, 0, Time.deltaTime * 0.2f);
        }
        else
        {
            mySource.volume = Mathf.MoveTowards(mySource.volume, 0.3f, Time.deltaTime * 0.2f);
        }

        if (dogControl != DogControl.Dead)
        {
            // Hunger falls 0.1 per second, so from 100 it reaches 1 after 990 seconds. Health then
            // falls 0.1 per second, and a full 100 lasts another 1000 seconds.
            hunger -= Time.deltaTime * 0.1f;
            if (hunger <= 1)
            {
                health -= Time.deltaTime * 0.1f;
            }
            // Death stops the dog and plays the sleep animation. Writing "Dead" makes
            // `CheckIsBuyed` return false, so `DogManager.DogLoad` skips this dog afterwards.
            if (health <= 0)
            {
                dogControl = DogControl.Dead;
                speed = stopSpeed;
                anim.SetTrigger("sleep");
                PlayerPrefs.SetString("dogisbuyed" + transform.name, "Dead");
            }
        }
    }

    void whistlesfx()
    {
        whistle = true;
    }

    void NoCrawlSpeed()
    {
        if(speed == crawlSpeed)
        {
            // Leaves crawling with an even chance of running or walking.
            speed =Random.value > 0.5f? runSpeed : walkSpeed;
        }
    }

    void jumpopener()
    {
        jump = true;
    }

    void dogfollowidleopener()
    {
        dogFollowIdle = true;
    }

    public void IdleCountZero()
    {
        anim.SetInteger("idlecount", 0);
        runTimer = 0;
    }

    /// <summary>
    /// Summons the dog into Follow mode if it is within 75 units of the player. It does nothing
    /// while dancing or seated in the car, and shows a message when the dog is asleep, dead or too
    /// far away.
    /// </summary>
    public void DogCall()
    {
        if (dogControl != DogControl.Dance && !enteredCar)
        {
            if (dogControl != DogControl.Sleep && dogControl != DogControl.Dead)
            {
                if (Vector3.Distance(transform.position, myHudSystem.PlayerController.position) <= 75)
                {
                    if (dogControl != DogControl.Sleep && dogControl != DogControl.Dead)
                    {

                        dogControl = DogControl.Follow;
                        // Cancelling the pending reroll keeps a scheduled waypoint from overriding
                        // Follow mode.
                        CancelInvoke("NewWanderWalkPositions");
                        anim.SetInteger("idlecount", 0);
                    }
                }
                else
                {
                    CharacterInfo.Instance.Generate("I guess it doesn't hear me");

                }
            }
            else
            {
                CharacterInfo.Instance.Generate("The dog is sleeping, I must wait to for it wake up");
            }

        }
    }

    /// <summary>
    /// A dance lasts 4 to 8 seconds (float range), after which `finishdogdance` always puts the dog
    /// in Follow mode, whatever its mode before.
    /// </summary>
    public void DogDance()
    {
        if (!noDancing)
        {
            if (dogControl != DogControl.Sleep && dogControl != DogControl.Dead && dogControl != DogControl.Dance)
            {
                dogControl = DogControl.Dance;
                anim.SetTrigger("dance");
                Invoke("finishdogdance", Random.Range(4f, 8f));
            }
        }
        else
        {
            WarningTipManager.Instance.ShowWarning("This dog can't dance", 1.5f);
        }

        

        
    }

    public void DogPanelOpened()
    {
        DogCall();
    }

    /// <summary>
    /// Only sets the mode; `Update` walks the dog to the car and seats it once the door is open.
    /// </summary>
    public void EnterCar()
    {
        if(dogControl != DogControl.Dance)
        {
            if (dogControl != DogControl.Sleep && dogControl != DogControl.Dead)
            {
                dogControl = DogControl.EnterCar;
            }
            else
            {
                CharacterInfo.Instance.Generate("The dog is sleeping, I must wait to for it wake up");
            }
        }

        
                  
    }

    public void ExitCar()
    {
        // Acts only while the dog is seated and the pet door is open; the dog is placed 0.5
        // seconds later.
        if (enteredCar && CarManager.Instance.rearWheelDrive.petBackDoor.GetBool("open"))
        {

            Invoke("exitcarcompleted", 0.5f);

        }
    }

    void exitcarcompleted()
    {
        // Unparents from the car, then places the dog at the drop-off point before the agent is
        // re-enabled, so the agent starts from the new position.
        transform.SetParent(null, false);
        transform.position = CarManager.Instance.rearWheelDrive.animalGoPos.position;
        transform.rotation = CarManager.Instance.rearWheelDrive.animalGoPos.rotation;
        dogControl = DogControl.Follow;
        myAgent.enabled = true;
        myCollier.enabled = true;
        enteredCar = false;
    }

    void enteredcarcompleted()
    {
        // Parents to the car with `worldPositionStays` false, then disables the agent and collider
        // so navigation and physics do not pull the dog out of its seat. Wait mode leaves no
        // `Update` branch moving it.
        transform.SetParent(CarManager.Instance.rearWheelDrive.transform, false);
        dogControl = DogControl.Wait;
        myAgent.enabled = false;
        myCollier.enabled = false;
        transform.position = CarManager.Instance.rearWheelDrive.animalenterposition.position;
        transform.rotation = CarManager.Instance.rearWheelDrive.animalenterposition.rotation;
    }

    void finishdogdance()
    {
        anim.SetTrigger("idle");
        dogControl = DogControl.Follow;
    }


     /// <summary>
     /// True only for the exact value "Buyed"; "Dead" or a missing key returns false.
     /// </summary>
     public bool CheckIsBuyed()
    {
        if(PlayerPrefs.GetString("dogisbuyed" + transform.name) == "Buyed")
        {
            return true;
        }
        else
        {
            return false;
        }
    }


    /// <summary>
    /// Keys must match `Save` exactly, including "dogenenergy". `Warp` moves the agent along with
    /// the transform so it does not snap back to its old navmesh spot, and `Wander` then restarts
    /// behaviour.
    /// </summary>
    public void Load()
    {
        Vector3 dogPos = new Vector3(PlayerPrefs.GetFloat("dogPosX" + transform.name), PlayerPrefs.GetFloat("dogPosY" + transform.name), PlayerPrefs.GetFloat("dogPosZ" + transform.name));
        health = PlayerPrefs.GetFloat("doghealth" + transform.name);
        hunger = PlayerPrefs.GetFloat("doghunger" + transform.name);
        energy = PlayerPrefs.GetFloat("dogenenergy" + transform.name);
        dogName = PlayerPrefs.GetString("dogname" + transform.name);
        transform.position = dogPos;
        myAgent.Warp(dogPos);
        Wander();
    }

    /// <summary>
    /// Writes the same key set `Load` reads, each suffixed with the object's name so several dogs
    /// can coexist.
    /// </summary>
    public void Save()
    {
        PlayerPrefs.SetFloat("dogPosX" + transform.name, transform.position.x);
        PlayerPrefs.SetFloat("dogPosY" + transform.name, transform.position.y);
        PlayerPrefs.SetFloat("dogPosZ" + transform.name, transform.position.z);
        PlayerPrefs.SetFloat("doghealth" + transform.name, health);
        PlayerPrefs.SetFloat("doghunger" + transform.name, hunger);
        PlayerPrefs.SetFloat("dogenenergy" + transform.name, energy);
        PlayerPrefs.SetString("dogname" + transform.name, dogName);
    }

    /// <summary>
    /// Picks one of five idle poses (0 to 4); `DogManager` calls this after feeding or vaccinating.
    /// </summary>
    public void DogSetIdleAgain()
    {
        anim.SetInteger("idlecount", Random.Range(0, 5));
    }
}
