/*
 * A melee enemy on a NavMesh. It wanders between random waypoints, chases the player once within
 * 20 units, strikes within 1.4 units, and goes back to wandering once the player is dead. Start
 * picks the first waypoint and a walk or run speed. Update sets the animator flags from the
 * current speed and runs the Idle/AttackPlayer state machine. Two coroutines handle the strike
 * timing and the pause before the next waypoint, and they share `speed`, `_randCount` and
 * `hitPlayer` with Update. HitEnemy applies damage from outside, and ResetEnemy restores the start
 * state and reruns Start.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;
using NaughtyAttributes;

public class MitcherEnemy : MonoBehaviour
{
    public float enemyHealth = 100f;
    public MitcherEnemyHead mitcherEnemyHead;
    public Transform player;
    public EnemyPositions EnemyPosition;
    public EnemyStates EnemyState;
    public Transform[] outsideCastlePositions, insideCastlePositions;
    public bool die;
    public Animator anim;
    public Rigidbody rb;
    public float swordhitbackvalue;
    public NavMeshAgent myAgent;
    public Collider enemyCollider;
    public Image healthImage;
    public GameObject healthCanvas;
    public bool isBacktoHit = true;
    public float walkSpeed,
        runSpeed,
        stopSpeed;
    /// <summary>
    /// Holds walkSpeed, runSpeed or stopSpeed, and Update picks animator flags by equality with
    /// each. If two of them are set equal, the later check wins; for example, with walkSpeed equal
    /// to stopSpeed both flags end up false.
    /// </summary>
    float speed;
    /// <summary>
    /// Index into whichever waypoint array matches EnemyPosition. NewRandPosition reads it to avoid
    /// picking the same point twice, and Update reads it to send the agent back after the player
    /// dies.
    /// </summary>
    int _randCount;
    public float playerDist;
    bool hitPlayer;
    public MitcherPlayer MitcherPlayer;
    public float damage;

    Vector3 startPos;
    void Start()
    {
        startPos = transform.position;

        if (EnemyState == EnemyStates.Idle)
        {
            if (EnemyPosition == EnemyPositions.OutsideCastle)
            {
                _randCount = Random.Range(0, outsideCastlePositions.Length);
                myAgent.destination = outsideCastlePositions[_randCount].position;
            }

            if (EnemyPosition == EnemyPositions.InsideCastle)
            {
                _randCount = Random.Range(0, insideCastlePositions.Length);
                myAgent.destination = insideCastlePositions[_randCount].position;
            }
        }

        // Random.value is above 0.4 about 60% of the time, so roughly six in ten enemies start
        // walking and four start running.
        if (Random.value > 0.4f)
        {
            speed = walkSpeed;
        }
        else
        {
            speed = runSpeed;
        }


    }

    void Update()
    {
        // Health is treated as 0 to 100 and mapped onto a 0 to 1 fill, so 35 health shows a 0.35
        // bar.
        healthImage.fillAmount = enemyHealth * 0.01f;
        myAgent.speed = speed;


        if (speed == walkSpeed)
        {
            anim.SetBool("walk", true);
            anim.SetBool("run", false);
        }

        if (speed == runSpeed)
        {
            anim.SetBool("walk", false);
            anim.SetBool("run", true);
        }

        if (speed == stopSpeed)
        {
            anim.SetBool("walk", false);
            anim.SetBool("run", false);
        }

        if (!die)
        {
            playerDist = Vector3.Distance(transform.position, player.position);

            if (EnemyState == EnemyStates.Idle)
            {
                if (EnemyPosition == EnemyPositions.OutsideCastle)
                {
                    // Switching to stopSpeed here makes the `speed != stopSpeed` test fail on
                    // later frames, so only one NewRandPosition runs until it sets a moving speed
                    // again.
                    if (myAgent.remainingDistance < 1f && speed != stopSpeed)
                    {
                        speed = stopSpeed;
                        StartCoroutine(NewRandPosition());
                    }
                }

                if (EnemyPosition == EnemyPositions.InsideCastle)
                {
                    if (myAgent.remainingDistance < 1f && speed != stopSpeed)
                    {
                        speed = stopSpeed;
                        StartCoroutine(NewRandPosition());
                    }
                }

                // This check sits inside the Idle branch, so aggro starts only from Idle. Distance
                // alone never ends a chase; only the player's death does.
                if (playerDist < 20f && EnemyState != EnemyStates.AttackPlayer &&
                    !MitcherPlayer.die)
                {
                    EnemyState = EnemyStates.AttackPlayer;
                }
            }

            if (EnemyState == EnemyStates.AttackPlayer)
            {
                myAgent.SetDestination(player.position);

                // Within 1.4 units the enemy halts. The hitPlayer flag lets only one HitRoutine
                // run at a time, and that routine clears the flag when it finishes.
                if (playerDist <= 1.4f)
                {
                    speed = stopSpeed;

                    if (!hitPlayer)
                    {
                        hitPlayer = true;
                        StartCoroutine(HitRoutine());
                    }
                }
                else
                {
                    speed = runSpeed;
                }

                // After the player dies, the agent is pointed back at its last waypoint. When more
                // than one waypoint exists, NewRandPosition at once replaces that destination with
                // a different one.
                if (MitcherPlayer.die)
                {
                    EnemyState = EnemyStates.Idle;

                    if (EnemyPosition == EnemyPositions.OutsideCastle)
                    {
                        myAgent.SetDestination(outsideCastlePositions[_randCount].position);
                    }
                    else if (EnemyPosition == EnemyPositions.InsideCastle)
                    {
                        myAgent.SetDestination(insideCastlePositions[_randCount].position);
                    }

                    speed = walkSpeed;
                    StartCoroutine(NewRandPosition());
                }
            }
        }
    }

    /// <summary>
    /// Random.Range(0, 4) on ints gives attack animations 0 to 3. The enemy turns to face the
    /// player at its own height, and after 0.25 s damage lands only if the head trigger still
    /// touches the player. A 1.25 to 2.25 s cooldown follows before hitPlayer frees the next
    /// strike.
    /// </summary>
    IEnumerator HitRoutine()
    {
        int _randomAttackNumber = Random.Range(0, 4);
        transform.LookAt(new Vector3(player.position.x, transform.position.y, player.position.z));
        anim.SetFloat("damageValue", _randomAttackNumber);
        anim.SetTrigger("damage");
        yield return new WaitForSeconds(0.25f);

        if (mitcherEnemyHead.isTargetPlayer)
        {
            MitcherPlayer.HitMitcher(damage);
        }

        yield return new WaitForSeconds(Random.Range(1.25f, 2.25f));
        hitPlayer = false;
        anim.SetBool("damage", false);
    }

    IEnumerator NewRandPosition()
    {
        int _oldPos = _randCount;
        // Re-rolls until the index changes. The Length > 1 test stops the loop from spinning
        // forever with a single waypoint, which is simply reused.
        while (_oldPos == _randCount && (EnemyPosition == EnemyPositions.OutsideCastle ? outsideCastlePositions : insideCastlePositions).Length > 1)
        {
            if (EnemyPosition == EnemyPositions.OutsideCastle)
            {
                _randCount = Random.Range(0, outsideCastlePositions.Length);
            }

            if (EnemyPosition == EnemyPositions.InsideCastle)
            {
                _randCount = Random.Range(0, insideCastlePositions.Length);
            }
        }

        if (EnemyPosition == EnemyPositions.OutsideCastle)
        {
            myAgent.SetDestination(outsideCastlePositions[_randCount].position);
        }

        if (EnemyPosition == EnemyPositions.InsideCastle)
        {
            myAgent.SetDestination(insideCastlePositions[_randCount].position);
        }


        // The int overload returns 5 to 9 whole seconds. During the wait the agent already has its
        // new destination but moves at stopSpeed.
        yield return new WaitForSeconds(Random.Range(5, 10));

        if (Random.value > 0.4f)
        {
            speed = walkSpeed;
        }
        else
        {
            speed = runSpeed;
        }
    }

    /// <summary>
    /// Health is clamped at 0 on death, and the agent, physics, collider and health bar are
    /// switched off so the body stays put. A hit that doesn't kill plays a hit reaction and,
    /// optionally, a knockback. Both paths play the hit sound.
    /// </summary>
    public void HitEnemy(int hitDamage)
    {
        enemyHealth -= hitDamage;

        if (enemyHealth <= 0f)
        {
            enemyHealth = 0f;
            die = true;
            anim.SetTrigger("dead");
            myAgent.enabled = false;
            rb.isKinematic = true;
            enemyCollider.enabled = false;
            healthCanvas.SetActive(false);
            MitcherPlayer.theMitcher.EnemyHitSfx();
        }
        else
        {
            anim.SetTrigger("hitted");

            if (isBacktoHit)
            {
                // The force is scaled by frame time. At 60 fps, deltaTime is about 0.0167, which
                // gives about 16.7 × swordhitbackvalue backward, so knockback strength varies with
                // frame rate.
                rb.AddForce(-transform.forward * Time.deltaTime * 1000 * swordhitbackvalue, ForceMode.Force);
            }

            MitcherPlayer.theMitcher.EnemyHitSfx();
        }
    }

    /// <summary>
    /// The agent is re-enabled before Warp places it at startPos. Start is called last so a new
    /// waypoint and speed are chosen for the restored Idle state.
    /// </summary>
    public void ResetEnemy()
    {
        enemyHealth = 100f;
        die = false;
        anim.SetTrigger("reset");
        myAgent.enabled = true;
        rb.isKinematic = false;
        enemyCollider.enabled = true;
        healthCanvas.SetActive(true);
        myAgent.Warp(startPos);
        EnemyState = EnemyStates.Idle;
        Start();
    }
}
