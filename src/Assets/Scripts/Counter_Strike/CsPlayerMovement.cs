/*
 * Drives the player of the in-computer shooter minigame. Each frame it refreshes the health,
 * armor, ammo and money texts, and it moves, jumps and applies gravity only while the game is
 * open, zoomed and free of overlays. It also counts down the round clock and opens the market on
 * B. Bots call HitPlayer, which on death shows the dead panel and killer info and raises a
 * CounterManager flag for seven seconds. Team selection and NewRoundStarted teleport the player to
 * a spawn point and grant money. The Buy methods spend money and hand a weapon to the camera
 * script.
 */
using System;
using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class CsPlayerMovement : MonoBehaviour
{
    public CharacterController controller;
    public float speed = 12f;
    /// <summary>
    /// Defaults to -19.62. The jump formula needs this to stay negative, or the square root gets a
    /// negative argument.
    /// </summary>
    public float gravity = -9.81f * 2;
    public float jumpHeight = 3f;

    public Transform groundCheck;
    public float groundDistance = 0.4f;
    public LayerMask groundMask;

    /// <summary>
    /// Only the y component is ever written. Horizontal movement is passed straight to Move each
    /// frame instead of being stored here.
    /// </summary>
    private Vector3 velocity;
    public ComputerCamera computerCamera;
    public GameObject CounterGamePanel;
    public CsCameraLook csCamera;
    public int health;
    /// <summary>
    /// Refreshed only inside the gated movement block, so it can be stale while the game is hidden
    /// or an overlay is open.
    /// </summary>
    private bool isGrounded;
    public Text healthTxt;
    public Text moneyTxt;
    public Text bulletTxt;
    public Text armorTxt;
    public int money;
    public int armor;

    // Satın alma alanı
    public CountarStrika countarStrike; // Bu kısım sadece Canvasta Counter Strika UIını ve seçimini
    public Transform terorSpawnPoint;//kontrol etmek için

    public Transform antiTerrorSpawnPoint;
    public Weapon kalash;
    public Weapon shotgun;
    public Weapon smg;
    public Weapon m16;
    public Weapon pistol;
    public Weapon deagle;

    //Raund Zamanlayıcı Kodları
    public Text roundTimerTxt;
    /// <summary>
    /// The round clock is whole minutes plus a fractional seconds counter. With the defaults 2 and
    /// 60, seconds run from 60 down to 0, then the minute drops to 1 and seconds reset to 60, and
    /// so on until both reach 0.
    /// </summary>
    public int roundMinute = 2;
    public float roundSecond = 60;
    public bool roundStart;
    /// <summary>
    /// Set by the team selection methods. NewRoundStarted reads them to choose the spawn point.
    /// </summary>
    public bool isCt;
    public bool isT;

    public CounterManager counterManager;
    public GameObject deadPanel;

    public AudioSource source;
    public AudioClip noAmmoClip;
    public AudioClip reload;
    public AudioClip buyWeapon;
    public AudioClip fightFps;
    public AudioClip victoryFps;
    public AudioClip defeatFps;
    public KillerInfoManager killerInfoManager;

    public GameObject countarStrikaGame;
    public Animator countarStrikaGameAnim;

    private void OnEnable()
    {
        // Hides the reload animation whenever the object is enabled. The team selection methods
        // show it again.
        csCamera.reloadAnim.gameObject.SetActive(false);
    }

    void Update()
    {
        // These texts update every frame, even when the movement gate below is closed.
        armorTxt.text = armor.ToString();
        healthTxt.text = health.ToString();
        bulletTxt.text = csCamera.currentWeapon.ammo + "/" + csCamera.currentWeapon.MaxAmmo;
        moneyTxt.text = money.ToString();

        // Movement and the timer text run only while the game panel is shown, the computer camera
        // is zoomed, the choose, market and sensitivity panels are closed, and the game animator
        // is not minimized.
        if (CounterGamePanel.activeInHierarchy == true && computerCamera.zoomOn == true && countarStrike.choosePanel.activeInHierarchy == false && countarStrike.marketPanel.activeInHierarchy == false && csCamera.sensPanel.activeInHierarchy == false && CounterGamePanel.activeInHierarchy == true && countarStrikaGameAnim.GetBool("minimize") == false)
        {
            isGrounded = Physics.CheckSphere(groundCheck.position, groundDistance, groundMask);

            // Clamping to -2 rather than 0 keeps a small downward push on the grounded controller,
            // so it stays pressed to the floor and the sphere check keeps hitting.
            if (isGrounded && velocity.y < -2f)
            {
                velocity.y = -2f;
            }

            float x = Input.GetAxis("Horizontal");
            float z = Input.GetAxis("Vertical");

            Vector3 move = transform.right * x + transform.forward * z;
            // Holding Left Shift halves the speed, for example 12 units per second down to 6.
            if (Input.GetKey(KeyCode.LeftShift))
            {
                controller.Move(move * speed * 0.5f * Time.deltaTime);
            }
            else
            {
                controller.Move(move * speed * Time.deltaTime);
            }

            if (Input.GetKeyDown(KeyCode.Space) && isGrounded)
            {
                // Solves v = sqrt(2·h·|g|). With height 3 and gravity -19.62 this gives
                // sqrt(117.72), about 10.85 units per second upward.
                velocity.y = Mathf.Sqrt(jumpHeight * -2f * gravity);
            }

            // Gravity builds up in velocity.y and is applied as a second Move. Without this the
            // jump never comes down and the player never falls.
            velocity.y += gravity * Time.deltaTime;

            controller.Move(velocity * Time.deltaTime);

            // The seconds are truncated by the int cast, so 45.7 shows as 45.
            roundTimerTxt.text = roundMinute.ToString() + ":" + (int)roundSecond;
        }

        // The countdown runs whenever a round is active, even while the game panel is hidden or
        // the movement gate is closed.
        if (roundStart == true)
        {
            // Keeps decreasing while any time remains. Once the minute is 0 and the seconds reach
            // 0 or below, both are pinned at 0.
            if (roundMinute >= 1 || roundSecond > 0)
            {
                roundSecond -= Time.deltaTime;

            }
            else
            {
                roundSecond = 0;
                roundMinute = 0;
            }


            // Rolls a negative seconds value back to 60 and takes one minute, but only while
            // minutes are left.
            if (roundSecond < 0 && roundMinute > 0)
            {
                roundSecond = 60;
                if (roundMinute > 0)
                {
                    roundMinute -= 1;
                }

            }
        }


        // The market opens only for a living player, and only while the clock still reads 2
        // minutes with at least 30 seconds. With the defaults that is the first 30 seconds of a
        // round.
        if (Input.GetKeyDown(KeyCode.B) && health >= 1)
        {
             if (roundMinute == 2 && roundSecond >= 30)
            {
                countarStrike.marketPanel.SetActive(true);
            }
             else
            {
                WarningTipManager.Instance.ShowWarning("Purchase period expired", 1.5f);
            }
        }
    }

    // Hit Kısmı
    public void HitPlayer(BotLevel botLevel, float distance, CounterAi counterAi)
    {
        // A Low bot one-shots for 100 with a 10% chance within distance 10. Mid does so at 15%
        // within 20, Pro at 30% within 30, and Ultimate at 50% within 50. Otherwise the hit is a
        // random amount with an exclusive upper bound of 50, minus a tenth of the armor. Example:
        // a Mid bot rolls 30 against 80 armor, so 30 - 8 = 22 health is lost.
        int hit = 0;

        // Hits on a dead player are ignored until NewRoundStarted restores health.
        if (health > 0)
        {
            if (botLevel == BotLevel.Low)
            {
                if (UnityEngine.Random.value > 0.9f && distance < 10)
                {
                    health -= 100;
                }
                else
                {
                    hit = UnityEngine.Random.Range(10, 50);
                    hit -= (int)(armor * 0.1f);
                    health -= hit;
                }
            }

            if (botLevel == BotLevel.Mid)
            {
                if (UnityEngine.Random.value > 0.85f && distance < 20)
                {
                    health -= 100;
                }
                else
                {
                    hit = UnityEngine.Random.Range(20, 50);
                    hit -= (int)(armor * 0.1f);
                    health -= hit;
                }
            }

            if (botLevel == BotLevel.Pro)
            {
                if (UnityEngine.Random.value > 0.7f && distance < 30)
                {
                    health -= 100;
                }
                else
                {
                    hit = UnityEngine.Random.Range(30, 50);
                    hit -= (int)(armor * 0.1f);
                    health -= hit;
                }
            }

            if (botLevel == BotLevel.Ultimate)
            {
                if (UnityEngine.Random.value > 0.5f && distance < 50)
                {
                    health -= 100; //%50 ihimal ile ulaşma
                }
                else
                {
                    hit = UnityEngine.Random.Range(40, 50);
                    hit -= (int)(armor * 0.1f);
                    health -= hit;
                }
            }

            // On death, health is clamped to 0 and armor is cleared. The killer info is given the
            // bot's name, the nickname stored in PlayerPrefs and the bot's t flag.
            if (health <= 0)
            {
                health = 0;
                armor = 0;

                csCamera.reloadAnim.gameObject.SetActive(false);
                deadPanel.SetActive(true);
                if(counterAi.t == true)
                {
                    killerInfoManager.ShowMyInfo(counterAi.aiName, PlayerPrefs.GetString("blendernickname"), true);
                }
                else
                {
                    killerInfoManager.ShowMyInfo(counterAi.aiName, PlayerPrefs.GetString("blendernickname"), false);
                }
               
                // The flag is cleared by CloseDeadConfirimed, which Invoke calls by its string
                // name. Renaming that method silently stops the reset.
                counterManager.deadComfirimed = true;
                Invoke("CloseDeadConfirimed", 7f);
            }
            else
            {
                // A hit the player survives also removes 10 to 49 armor, floored at 0.
                armor -= UnityEngine.Random.Range(10, 50);
                if (armor < 0)
                {
                    armor = 0;
                }
            }
        }
    }

    /// <summary>
    /// Runs seven seconds after a death through Invoke.
    /// </summary>
    void CloseDeadConfirimed()
    {
        counterManager.deadComfirimed = false;
    }

    //Kişi takım seçtiğinde oluyor
    public void SelectedSwatTeam()
    {
        // The CharacterController is disabled while the position is written, because an enabled
        // controller can override a direct transform change and the teleport would not take
        // effect.
        controller.enabled = false;
        transform.position = antiTerrorSpawnPoint.position;
        controller.enabled = true;
        // Starting money is 800. Later rounds add 1000 on top of what is left.
        money = 800;


        roundStart = true;
        isCt = true;
        isT = false;

        // Both team selections start the shared game manager, show the reload animation, hide the
        // dead panel and play the fight sound.
        counterManager.GameFirstStart();
        csCamera.reloadAnim.gameObject.SetActive(true);
        deadPanel.SetActive(false);
        source.PlayOneShot(fightFps, 1f);
      
    }

    /// <summary>
    /// Mirrors SelectedSwatTeam, but uses the other spawn point and team flags.
    /// </summary>
    public void SelectedTerroristTeam()
    {
        controller.enabled = false;
        transform.position = terorSpawnPoint.position;
        controller.enabled = true;
        money = 800;

        roundStart = true;
        isCt = false;
        isT = true;

        counterManager.GameFirstStart();
        csCamera.reloadAnim.gameObject.SetActive(true);
        deadPanel.SetActive(false);
        source.PlayOneShot(fightFps, 1f);

    }

    //Raund Başladığında
    public void NewRoundStarted()
    {
        // If neither team flag is set, the player is neither moved nor paid, but health and ammo
        // are still reset.
        source.PlayOneShot(fightFps, 1f);
        if (isT == true)
        {
            controller.enabled = false;
            transform.position = terorSpawnPoint.position;
            controller.enabled = true;

            money += 1000;
            roundStart = true;
        }

        if (isCt == true)
        {
            controller.enabled = false;
            transform.position = antiTerrorSpawnPoint.position;
            controller.enabled = true;
            money += 1000;
            roundStart = true;
        }

        // Only the currently held weapon is refilled.
        csCamera.currentWeapon.ammo = csCamera.currentWeapon.MaxAmmo;
        // The check has to come before health is set to 100. A player who died this round gets the
        // pistol back.
        if (health <= 0)
        {

            csCamera.OpenWeapon(pistol);
        }

        //Can ve silahlar için 
        health = 100;
        deadPanel.SetActive(false);
        csCamera.reloadAnim.gameObject.SetActive(true);

    }

    // Satın alma Kısmı
    public void BuyKalash()
    {
        // Each Buy method checks a fixed price, deducts it and equips the weapon through the
        // camera script. With too little money nothing happens and no message is shown.
        if (money >= 2700)
        {
            money -= 2700;
            csCamera.OpenWeapon(kalash);
        }
    }

    public void BuyM16()
    {
        if (money >= 3100)
        {
            money -= 3100;
            csCamera.OpenWeapon(m16);
        }
    }

    public void BuySmg()
    {
        if (money >= 2000)
        {
            money -= 2000;
            csCamera.OpenWeapon(smg);
        }
    }

    public void BuyShotgun()
    {
        if (money >= 2000)
        {
            money -= 2000;
            csCamera.OpenWeapon(shotgun);
        }
    }


    public void BuyDeagle()
    {
        if (money >= 800)
        {
            money -= 800;
            csCamera.OpenWeapon(deagle);
        }
    }

    public void BuyPistol()
    {
        if (money >= 450)
        {
            money -= 450;
            csCamera.OpenWeapon(pistol);
        }
    }

    public void BuyArmor()
    {
        // Sets armor to 100 regardless of how much is left, so buying at 90 armor still costs the
        // full 999.
        if (money >= 999)
        {
            money -= 999;
            armor = 100;
        }
    }

}
