/*
 * Plays footstep sounds for a first-person player according to the surface and the gait. Each
 * frame, Update casts a ray one unit down from playerLeg and reads the tag of whatever it hits.
 * When the motor's current speed equals its walk or run speed, Update starts FootstepSfx with that
 * surface, a delay and a volume. FootstepSfx plays one random clip from the matching array, waits
 * the delay and then reopens the footsfxon gate, so at most one step plays per delay period.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class FootstepsFx : MonoBehaviour
{
    public Transform playerLeg;
    public AudioClip[] _grassClips;
    /// <summary>
    /// Clips for Concrete-tagged ground and also for any surface with another tag.
    /// </summary>
    public AudioClip[] _concrateClips;
    /// <summary>
    /// Used for the Floor tag.
    /// </summary>
    public AudioClip[] _woodClips;
    public AudioClip[] _metalClips;
    public AudioClip[] _carpetClips;
    public AudioSource mySource;
    public VHS.FirstPersonController playerMotor;
    private RaycastHit _hit;
    /// <summary>
    /// Gate shared by Update and FootstepSfx: it is false while a step's delay runs, so Update
    /// cannot start overlapping steps.
    /// </summary>
    private bool footsfxon = true;
    /// <summary>
    /// Seconds between steps at walk and run speed; a shorter runDelay makes running steps come
    /// faster.
    /// </summary>
    public float walkDelay;
    public float runDelay;

    private void OnEnable()
    {
        // Unity stops a coroutine when its GameObject is deactivated, so a step cut off mid-wait
        // would leave the gate closed; reopening it here lets steps resume.
        footsfxon = true;
    }

    void Update()
    {
        // No hit within one unit, such as while airborne, means no step sound that frame.
        if (Physics.Raycast(playerLeg.position, Vector3.down, out _hit, 1f))
        {
            if (_hit.collider != null)
            {
                if (_hit.collider.transform.CompareTag("Grass"))
                {
                    // Speeds are compared exactly, so any speed that equals neither walkSpeed nor
                    // runSpeed plays nothing.
                    if (playerMotor.m_currentSpeed == playerMotor.walkSpeed)
                    {
                        if (footsfxon)
                        {
                            // On each surface, running steps use a lower volume than walking, e.g.
                            // grass is 0.15 walking and 0.1 running.
                            StartCoroutine(FootstepSfx(walkDelay, "Grass", 0.15f));
                            footsfxon = false;
                        }
                    }
                    else if (playerMotor.m_currentSpeed == playerMotor.runSpeed)
                    {
                        if (footsfxon)
                        {
                            StartCoroutine(FootstepSfx(runDelay, "Grass", 0.1f));
                            footsfxon = false;
                        }
                    }
                }
                else if (_hit.collider.transform.CompareTag("Concrete"))
                {
                    if (playerMotor.m_currentSpeed == playerMotor.walkSpeed)
                    {
                        if (footsfxon)
                        {
                            StartCoroutine(FootstepSfx(walkDelay, "Concrete", 0.8f));
                            footsfxon = false;
                        }
                    }
                    else if (playerMotor.m_currentSpeed == playerMotor.runSpeed)
                    {
                        if (footsfxon)
                        {
                            StartCoroutine(FootstepSfx(runDelay, "Concrete", 0.6f));
                            footsfxon = false;
                        }
                    }
                }
                else if (_hit.collider.transform.CompareTag("Floor"))
                {
                    if (playerMotor.m_currentSpeed == playerMotor.walkSpeed)
                    {
                        if (footsfxon)
                        {
                            StartCoroutine(FootstepSfx(walkDelay, "Floor", 0.4f));
                            footsfxon = false;
                        }
                    }
                    else if (playerMotor.m_currentSpeed == playerMotor.runSpeed)
                    {
                        if (footsfxon)
                        {
                            StartCoroutine(FootstepSfx(runDelay, "Floor", 0.3f));
                            footsfxon = false;
                        }
                    }
                }
                else if (_hit.collider.transform.CompareTag("Metal"))
                {
                    if (playerMotor.m_currentSpeed == playerMotor.walkSpeed)
                    {
                        if (footsfxon)
                        {
                            StartCoroutine(FootstepSfx(walkDelay, "Metal", 0.6f));
                            footsfxon = false;
                        }
                    }
                    else if (playerMotor.m_currentSpeed == playerMotor.runSpeed)
                    {
                        if (footsfxon)
                        {
                            StartCoroutine(FootstepSfx(runDelay, "Metal", 0.4f));
                            footsfxon = false;
                        }
                    }
                }
                else if (_hit.collider.transform.CompareTag("Carpet"))
                {
                    if (playerMotor.m_currentSpeed == playerMotor.walkSpeed)
                    {
                        if (footsfxon)
                        {
                            StartCoroutine(FootstepSfx(walkDelay, "Carpet", 0.8f));
                            footsfxon = false;
                        }
                    }
                    else if (playerMotor.m_currentSpeed == playerMotor.runSpeed)
                    {
                        if (footsfxon)
                        {
                            StartCoroutine(FootstepSfx(runDelay, "Carpet", 0.6f));
                            footsfxon = false;
                        }
                    }
                }
                else
                {
                    // Any other tag falls back to the concrete clips and volumes.
                    if (playerMotor.m_currentSpeed == playerMotor.walkSpeed)
                    {
                        if (footsfxon)
                        {
                            StartCoroutine(FootstepSfx(walkDelay, "Concrete", 0.8f));
                            footsfxon = false;
                        }
                    }
                    else if (playerMotor.m_currentSpeed == playerMotor.runSpeed)
                    {
                        if (footsfxon)
                        {
                            StartCoroutine(FootstepSfx(runDelay, "Concrete", 0.6f));
                            footsfxon = false;
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Picks the clip array by _type; a type that matches none plays nothing but still waits the
    /// delay before reopening the gate.
    /// </summary>
    IEnumerator FootstepSfx(float _delay, string _type, float volume = 1)
    {
        if (_type == "Grass")
        {
            // Random.Range with ints excludes the maximum, so the index runs from 0 to Length
            // minus 1.
            mySource.PlayOneShot(_grassClips[Random.Range(0, _grassClips.Length)], volume);
        }
        else if (_type == "Concrete")
        {
            mySource.PlayOneShot(_concrateClips[Random.Range(0, _concrateClips.Length)], volume);
        }
        else if (_type == "Floor")
        {
            mySource.PlayOneShot(_woodClips[Random.Range(0, _woodClips.Length)], volume);
        }
        else if (_type == "Metal")
        {
            mySource.PlayOneShot(_metalClips[Random.Range(0, _metalClips.Length)], volume);
        }
        else if (_type == "Carpet")
        {
            mySource.PlayOneShot(_carpetClips[Random.Range(0, _carpetClips.Length)], volume);
        }

        // With a walkDelay of 0.5, for example, walking steps play at most twice a second.
        yield return new WaitForSeconds(_delay);
        footsfxon = true;
    }
}
