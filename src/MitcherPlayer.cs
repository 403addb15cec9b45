/*
 * Third-person player controller for the minigame. It reads input only while the player is alive
 * and the computer camera is zoomed in. It moves the transform directly and drives attacks, kicks
 * and jumps through animator parameters. A jump is requested in Update, applied as force in
 * FixedUpdate, and locked for one second by an Invoke of jumpclosed. HitOn, HitOnKick and HitOff
 * switch the sword and kick colliders. HitMitcher applies enemy damage, and ResetPlayer restores
 * health and position.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class MitcherPlayer : MonoBehaviour
{
    public float health = 100f;
    Vector3 MousePositionViewport = Vector3.zero;
    float RotationSpeed = 15;

    public float walkSpeed;
    public float rightOrLeftSpeed;
    public float runSpeed;

    public float jumpForce;

    public float horizontal,
        vertical;

    public float rotateSpeed;
    public Camera myCam;

    public LayerMask layermsk;
    public Animator anim;

    public bool run,
        jump,
        isGrounded,
        attack;

    public Rigidbody rb;
    public Transform leg;

    /// <summary>
    /// Set in Update and consumed once in FixedUpdate, so the jump force is applied during the
    /// physics step.
    /// </summary>
    bool makejumpevent;

    private float speed;

    public BoxCollider sword1Collider, kickCollider;

    public GameObject swordTrailerRenderer;
    RaycastHit _hit;

    RaycastHit _downHit;

    public bool die;

    public ParticleSystem healparticle;
    Quaternion DesiredRotation;
    Vector3 startPos;
    public ComputerCamera computerCamera;
    public Slider healthSlider;
    public GameObject controlsInfo;
    public TheMitcher theMitcher;

    void Start()
    {
        startPos = transform.position;
    }

    void OnEnable()
    {
        attack = false;
    }

    void Update()
    {
        healthSlider.value = health;

        if (Input.GetKeyDown(KeyCode.B))
        {
            controlsInfo.SetActive(!controlsInfo.activeInHierarchy);
        }

        // This runs before the early return, so releasing the right mouse button shows the cursor
        // again even when the player is dead.
        if (Input.GetMouseButtonUp(1) && computerCamera.zoomOn)
        {
            Cursor.visible = true;
        }

        if (die || !computerCamera.zoomOn)
        {
            return;
        }

        horizontal = Input.GetAxis("Horizontal");
        vertical = Input.GetAxis("Vertical");

        if (isGrounded)
        {
            anim.SetFloat("horizontal", horizontal);
            anim.SetFloat("vertical", vertical);
            anim.SetBool("run", run);
        }

        // Uses the speed chosen on the previous frame, because speed is only recomputed further
        // down.
        transform.position += (transform.forward * Time.deltaTime * vertical * speed);
        transform.position += (transform.right * Time.deltaTime * horizontal * rightOrLeftSpeed);

        if (Input.GetKeyUp(KeyCode.LeftShift))
        {
            run = false;
        }

        if (Input.GetKey(KeyCode.LeftShift) && !attack)
        {
            run = true;
        }


        if (Input.GetKeyDown(KeyCode.Space) && !jump)
        {
            if (isGrounded)
            {
                makejumpevent = true;
            }
        }


        if (Input.GetMouseButtonDown(0) && !attack)
        {
            speed = rightOrLeftSpeed;
            attack = true;
            StartCoroutine(AttackRoutine());
        }

        if (Input.GetKeyDown(KeyCode.F) && !attack)
        {
            speed = rightOrLeftSpeed;
            attack = true;
            StartCoroutine(AttackRoutine("kick"));
        }

        // Running forward gives runSpeed and running backward gives walkSpeed, and any attack
        // cancels the run. When not running, moving backward or attacking uses rightOrLeftSpeed;
        // otherwise walkSpeed.
        if (run)
        {
            if (vertical > 0)
            {
                speed = runSpeed;
            }
            else
            {
                speed = walkSpeed;
            }

            if (attack)
            {
                run = false;
                speed = rightOrLeftSpeed;
            }
        }
        else
        {
            if (vertical < 0 || attack)
            {
                speed = rightOrLeftSpeed;
            }
            else
            {
                speed = walkSpeed;
            }
        }

        // Casts 0.5 units down from the leg. "land" is triggered only on the frame the player goes
        // from airborne to grounded.
        if (Physics.Raycast(leg.position, Vector3.down, out _downHit, 0.5f))
        {
            if (_downHit.collider != null)
            {
                if (!isGrounded)
                {
                    anim.SetTrigger("land");
                }


                isGrounded = true;
            }
            else
            {
                isGrounded = false;
            }
        }
        else
        {
            isGrounded = false;
        }


        // While the right button is held, the body and the camera turn by the same yaw and the
        // cursor is hidden.
        if (Input.GetMouseButton(1))
        {
            float rotX = Input.GetAxis("Mouse X") * rotateSpeed;
            float rotY = Input.GetAxis("Mouse Y");

            transform.Rotate(0, rotX, 0);
            myCam.transform.Rotate(0, rotX, 0);
            Cursor.visible = false;
        }

        if (Input.GetMouseButtonUp(1))
        {
            Cursor.visible = true;
        }
    }

    /// <summary>
    /// Inside FixedUpdate, Time.deltaTime returns the fixed step. At 0.02 s the force is 200 ×
    /// jumpForce, applied for a single step. The jump flag blocks new jump requests until
    /// jumpclosed runs one second later.
    /// </summary>
    void FixedUpdate()
    {
        if (makejumpevent)
        {
            jump = true;
            Invoke("jumpclosed", 1f);
            rb.AddForce(Vector3.up * jumpForce * Time.deltaTime * 10000, ForceMode.Force);
            anim.SetTrigger("jump");
            anim.SetBool("land", false);
            makejumpevent = false;
        }
    }

    /// <summary>
    /// A kick or one of six random attacks (0 to 5) plays. After a fixed second, the attack lock is
    /// released and the trail is hidden.
    /// </summary>
    IEnumerator AttackRoutine(string attacktype = "normal")
    {
        if (attacktype == "kick")
        {
            anim.SetTrigger("kick");
        }
        else
        {
            anim.SetInteger("attackNumber", Random.Range(0, 6));
            anim.SetTrigger("attack");
        }

        yield return new WaitForSeconds(
            1f);
        attack = false;
        anim.SetBool("attack", false);
        anim.SetBool("kick", false);
        swordTrailerRenderer.SetActive(false);
    }

    /// <summary>
    /// Called by name through Invoke, so renaming this method silently stops the jump lock from
    /// clearing.
    /// </summary>
    void jumpclosed()
    {
        jump = false;


        if (isGrounded)
        {
            anim.SetTrigger("land");
        }
    }

    /// <summary>
    /// Damage is ignored once dead. Health isn't clamped and can drop below zero. Reaching zero
    /// plays the death animation, shows the dead panel and plays the exit theme once.
    /// </summary>
    public void HitMitcher(float damage)
    {
        if (!die)
        {
            theMitcher.MitcherGetHitSfx();
            health -= damage;

            if (health <= 0f)
            {
                die = true;
                anim.SetTrigger("die");
                theMitcher.deadPanel.SetActive(true);
                theMitcher.computerSource.PlayOneShot(theMitcher.mitcherExitTheme);
            }
            else
            {
                anim.SetTrigger("hit");
            }
        }
    }


    public void HitOn()
    {
        sword1Collider.enabled = true;
        swordTrailerRenderer.SetActive(true);
        theMitcher.MitcherSwordSwooshSfx();
    }

    public void HitOnKick()
    {
        kickCollider.enabled = true;
        theMitcher.MitcherSwordSwooshSfx();
    }

    public void HitOff()
    {
        sword1Collider.enabled = false;
        kickCollider.enabled = false;
    }

    /// <summary>
    /// Restores health, the alive and attack flags, and the position recorded in Start.
    /// </summary>
    public void ResetPlayer()
    {
        health = 100f;
        die = false;
        attack = false;
        anim.SetTrigger("reset");
        transform.position = startPos;
    }
}
