/*
 * Handles the player's first-person view in the match: mouse look, firing, recoil, reloading and
 * weapon switching. Update works only while the zoomed game panel is open and no choose, market or
 * sensitivity panel is showing, and no minimize flag is set. Each shot casts a ray from the
 * camera, leaves a short-lived bullet object at the hit point and damages any CounterAi it hits.
 * Friendly fire also costs money. Shots are limited by a per-weapon countdown, and Update also
 * decrements it. Reload and OpenWeapon both refill ammo.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class CsCameraLook : MonoBehaviour
{
    public Transform playerBody;
    public Camera myCam;
    
    /// <summary>
    /// The camera pitch accumulated across frames, clamped to ±90 degrees.
    /// </summary>
    private float xRotation;

    private bool shakeCam;

    /// <summary>
    /// Recoil offsets added to pitch (X) and body yaw (Y) on every frame while they are nonzero, so
    /// they build up during a burst. They are reset to 0 on mouse release, when ammo runs out, and
    /// during a single-fire cooldown.
    /// </summary>
    public float recoilValueX;
    public float recoilValueY;
    public Weapon currentWeapon;

    private float yRotation;

    /// <summary>
    /// The last raycast result from a shot.
    /// </summary>
    public RaycastHit hit;
    private float mouseX;
    public GameObject bulletObj;
    public CsPlayerMovement csPlayerMovement;
    public GameObject[] weapons;
    /// <summary>
    /// True during the two seconds between pressing R and Reload running. It blocks firing and
    /// another reload.
    /// </summary>
    private bool reloadedTime;
    /// <summary>
    /// Limits the empty-magazine click sound to once every 0.5 seconds.
    /// </summary>
    private bool noAmmoDelay = true;
    /// <summary>
    /// Overwritten from sensSlider on every frame, so this default applies only until the first
    /// Update.
    /// </summary>
    public float mouseSensitivity = 100f;
    public Sway sway;
    public Animator reloadAnim;
    public GameObject sensPanel;
    public Slider sensSlider;
    public Text sensValueTxt;
    
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.V))
        {
            sensPanel.SetActive(!sensPanel.activeInHierarchy);
        }

        // The label shows a tenth of the slider value to one decimal place. For example, 150 is
        // shown as "15.0".
        sensValueTxt.text = (sensSlider.value*0.1f).ToString("F1");

        mouseSensitivity = sensSlider.value;
        // Look and shoot input is read only while every UI condition holds. Because the fireRate
        // countdown below is inside this block, the cooldown pauses while a panel is open.
        if (csPlayerMovement.computerCamera.zoomOn && csPlayerMovement.CounterGamePanel.activeInHierarchy && !csPlayerMovement.countarStrike.choosePanel.activeInHierarchy && !csPlayerMovement.countarStrike.marketPanel.activeInHierarchy && !sensPanel.activeInHierarchy && csPlayerMovement.CounterGamePanel.activeInHierarchy && !csPlayerMovement.countarStrikaGameAnim.GetBool("minimize"))
        {
            sway.enabled = true;
            mouseX = Input.GetAxis("Mouse X") * mouseSensitivity * Time.deltaTime;
            float mouseY = Input.GetAxis("Mouse Y") * mouseSensitivity * Time.deltaTime;

            xRotation -= mouseY;
            // The recoil is added after the mouse delta and before the clamp, so recoil cannot
            // push the pitch past ±90 degrees.
            xRotation = Mathf.Clamp((xRotation + recoilValueX), -90f, 90f);

            transform.localRotation = Quaternion.Euler(xRotation, 0f, 0f);

            playerBody.Rotate(Vector3.up * (mouseX + recoilValueY));

            // Firing needs the left button held, no reload in progress and the player alive
            // (health 1 or more).
            if (Input.GetMouseButton(0) && !reloadedTime && csPlayerMovement.health >= 1)
            {
                // fireRate is a cooldown timer, not a rate. A shot is possible only once it has
                // counted down to 0 or below.
                if (currentWeapon.fireRate <= 0)
                {
                    if (currentWeapon.ammo >= 1)
                    {
                        // Single-fire weapons also need weaponIsReady. It is cleared on each shot
                        // and set again only on mouse release, so a held button fires once per
                        // click.
                        if (currentWeapon.weaponIsSingle)
                        {
                            if (currentWeapon.weaponIsReady)
                            {
                                currentWeapon.fireRate = currentWeapon.MaxfireRate;
                                currentWeapon.ammo -= 1;

                                // Each recoil axis gets a random sign with magnitude deltaTime ×
                                // recoilForge. For example, a recoilForge of 50 at 0.016 s per
                                // frame adds ±0.8 degrees.
                                if (UnityEngine.Random.value > 0.5f)
                                {
                                    recoilValueX += Time.deltaTime * -currentWeapon.recoilForge;
                                }
                                else
                                {
                                    recoilValueX += Time.deltaTime * currentWeapon.recoilForge;
                                }

                                if (UnityEngine.Random.value > 0.5f)
                                {
                                    recoilValueY += Time.deltaTime * -currentWeapon.recoilForge;
                                }
                                else
                                {
                                    recoilValueY += Time.deltaTime * currentWeapon.recoilForge;
                                }

                                currentWeapon.muzzleFlash.SetActive(true);
                                currentWeapon.weaponIsReady = false;
                                reloadAnim.SetBool("attack",true);
                                csPlayerMovement.source.PlayOneShot(currentWeapon.fireClip, 1f);
                                
                                // A hit-scan ray of 100 units along the camera's forward
                                // direction. Nothing is spawned on a miss.
                                if (Physics.Raycast(myCam.transform.position, myCam.transform.forward, out hit, 100f) &&
                                    hit.transform != null)
                                {
                                    
                                    GameObject bullet = Instantiate(bulletObj);
                                    bullet.transform.position = hit.point;
                                    // Turns the bullet object so that its forward axis follows the
                                    // surface normal. It is destroyed after 3 seconds.
                                    bullet.transform.rotation = Quaternion.FromToRotation(Vector3.forward, hit.normal);
                                    
                                    Destroy(bullet, 3f);
                                    

                                    // Every collider tagged CsEnemy must have a CounterAi, because
                                    // GetComponent is used without a null check.
                                    if (hit.collider.CompareTag("CsEnemy"))
                                    {
                                        if (csPlayerMovement.isCt)
                                        {
                                            // Hitting a bot on the player's own team costs 100 to
                                            // 999 money, floored at 0. The hit is still applied to
                                            // that bot.
                                            if (hit.collider.GetComponent<CounterAi>().ct)
                                            {
                                                csPlayerMovement.money -= UnityEngine.Random.Range(100, 1000);
                                                if (csPlayerMovement.money < 0)
                                                {
                                                    csPlayerMovement.money = 0;
                                                }
                                            }

                                            hit.collider.GetComponent<CounterAi>()
                                                .Hitted(currentWeapon.damage,true);
                                        }

                                        if (csPlayerMovement.isT)
                                        {
                                            if (hit.collider.GetComponent<CounterAi>().t)
                                            {
                                                csPlayerMovement.money -= UnityEngine.Random.Range(100, 1000);
                                                if (csPlayerMovement.money < 0)
                                                {
                                                    csPlayerMovement.money = 0;
                                                }
                                            }

                                            hit.collider.GetComponent<CounterAi>()
                                                .Hitted(currentWeapon.damage,true);
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // Reached while a single-fire weapon waits for a new click. This
                                // clears the flash, the recoil and the attack animation.
                                currentWeapon.muzzleFlash.SetActive(false);
                                recoilValueY = 0f;
                                recoilValueX = 0f;
                                reloadAnim.SetBool("attack",false);
                            }
                        }
                        else
                        {
                            // Automatic weapons skip the weaponIsReady check, so they fire every
                            // time the cooldown expires while the button is held.
                            currentWeapon.fireRate = currentWeapon.MaxfireRate;
                            currentWeapon.ammo -= 1;

                            if (UnityEngine.Random.value > 0.5f)
                            {
                                recoilValueX += Time.deltaTime * -currentWeapon.recoilForge;
                            }
                            else
                            {
                                recoilValueX += Time.deltaTime * currentWeapon.recoilForge;
                            }

                            if (UnityEngine.Random.value > 0.5f)
                            {
                                recoilValueY += Time.deltaTime * -currentWeapon.recoilForge;
                            }
                            else
                            {
                                recoilValueY += Time.deltaTime * currentWeapon.recoilForge;
                            }

                            currentWeapon.muzzleFlash.SetActive(true);
                            reloadAnim.SetBool("attack",true);
                            csPlayerMovement.source.PlayOneShot(currentWeapon.fireClip, 1f);
                            if (Physics.Raycast(myCam.transform.position, myCam.transform.forward, out hit, 100f) &&
                                hit.transform != null)
                            {
                                
                                GameObject bullet = Instantiate(bulletObj);
                                bullet.transform.position = hit.point;
                                bullet.transform.rotation = Quaternion.FromToRotation(Vector3.forward, hit.normal);
                                Destroy(bullet, 3f);
                                if (hit.collider.CompareTag("CsEnemy"))
                                {
                                    if (csPlayerMovement.isCt)
                                    {
                                        if (hit.collider.GetComponent<CounterAi>().ct)
                                        {
                                            csPlayerMovement.money -= UnityEngine.Random.Range(100, 1000);
                                            if (csPlayerMovement.money < 0)
                                            {
                                                csPlayerMovement.money = 0;
                                            }
                                        }

                                        hit.collider.GetComponent<CounterAi>().Hitted(currentWeapon.damage,true);
                                    }

                                    if (csPlayerMovement.isT)
                                    {
                                        if (hit.collider.GetComponent<CounterAi>().t)
                                        {
                                            csPlayerMovement.money -= UnityEngine.Random.Range(100, 1000);
                                            if (csPlayerMovement.money < 0)
                                            {
                                                csPlayerMovement.money = 0;
                                            }
                                        }

                                        hit.collider.GetComponent<CounterAi>().Hitted(currentWeapon.damage,true);
                                    }
                                }
                            }
                        }
                    }
                    else if(noAmmoDelay)
                    {
                        noAmmoDelay = false;
                        csPlayerMovement.source.PlayOneShot(csPlayerMovement.noAmmoClip, 1f);
                        Invoke(nameof(NoAmmoDelayOpen),0.5f);
                    }
                }
                else
                {
                    // During the cooldown, only single-fire weapons stop the flash and reset
                    // recoil. Automatic weapons keep the flash between shots.
                    if (currentWeapon.weaponIsSingle)
                    {
                        currentWeapon.muzzleFlash.SetActive(false);
                        recoilValueY = 0f;
                        recoilValueX = 0f;
                        reloadAnim.SetBool("attack",false);
                    }
                }

                // Stops the attack visuals and recoil as soon as ammo reaches 0, including right
                // after the last shot.
                if (currentWeapon.ammo <= 0)
                {
                    currentWeapon.muzzleFlash.SetActive(false);
                    recoilValueY = 0f;
                    recoilValueX = 0f;
                    reloadAnim.SetBool("attack",false);
                }
            }

            // Starts the reload animation and sound at once. The magazine refills only when Reload
            // runs two seconds later.
            if (Input.GetKeyDown(KeyCode.R) && !reloadedTime &&csPlayerMovement.health >= 1)
            {
                reloadedTime = true;
                Invoke(nameof(Reload),2f);
                reloadAnim.SetTrigger("reload"); 
                csPlayerMovement.source.PlayOneShot(csPlayerMovement.reload, 1f);
            }

            if (currentWeapon.fireRate > 0)
            {
                currentWeapon.fireRate -= Time.deltaTime;
            }

            // Releasing the button re-arms single-fire weapons and clears the recoil, the flash
            // and the attack animation.
            if (Input.GetMouseButtonUp(0))
            {
                recoilValueY = 0f;
                recoilValueX = 0f;
                currentWeapon.muzzleFlash.SetActive(false);
                currentWeapon.weaponIsReady = true;
                reloadAnim.SetBool("attack",false);
            }
        }
        else if (!csPlayerMovement.countarStrike.marketPanel.activeInHierarchy && !sensPanel.activeInHierarchy)
        {
            sway.enabled = false;
        }
       
    }

    private void NoAmmoDelayOpen()
    {
      noAmmoDelay = true;
    }

    /// <summary>
    /// Refills the current weapon to MaxAmmo and ends the reload lock. It is called through Invoke
    /// after R is pressed.
    /// </summary>
    public void Reload()
    {
          currentWeapon.ammo = currentWeapon.MaxAmmo;
          reloadedTime = false;
    }

    /// <summary>
    /// Hides every object in weapons, makes the given weapon current with a full magazine, shows it
    /// and plays the buy sound. EndGameClean uses it to give the player back the pistol.
    /// </summary>
    public void OpenWeapon(Weapon weapon)
    {
        foreach (var weaponObj in weapons)
        {
            weaponObj.SetActive(false);
        }
        currentWeapon = weapon;
        
        currentWeapon.ammo = currentWeapon.MaxAmmo;

        weapon.gameObject.SetActive(true);
        csPlayerMovement.source.PlayOneShot(csPlayerMovement.buyWeapon, 1f);
    }
}
