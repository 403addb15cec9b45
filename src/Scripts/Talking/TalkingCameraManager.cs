/*
 * Switches rendering and audio between the main camera and a separate talking camera, and freezes
 * the player while a conversation is open. Opening snaps the talking camera's parent rig to the
 * main camera's pose and hands a target transform to TalkingCameraParent, which glides the rig
 * there each frame. Closing clears that target and restores the main camera and listener. Instance
 * is set in Awake, so callers must run after that.
 */
using UnityEngine;

public class TalkingCameraManager : MonoBehaviour
{
    public Transform talkingCameraParent;
    public static TalkingCameraManager Instance;
    public Camera mainCam;
    public AudioListener mainListener;
    public AudioListener talkingCamListener;
    public Camera talkingCamera;
    public TalkingCameraParent talkingCameraParentSc;
    public Transform camMainPos;
    private void Awake()
    {
        // Any later instance overwrites this reference.
        Instance = this;
    }
    public void TalkingCameraSetAndOpen(Transform _talkingCamPos)
    {
        talkingCameraParentSc.goCameraPosition = _talkingCamPos;
        // Starting from the main camera's pose makes the glide begin where the player was already
        // looking.
        talkingCameraParent.transform.position = camMainPos.position;
        talkingCameraParent.transform.rotation = camMainPos.rotation;
        mainCam.enabled = false;
        // Only one AudioListener should be active at a time, so the main one is turned off
        // alongside its camera.
        mainListener.enabled = false;
        talkingCamera.enabled = true;
        talkingCamListener.enabled = true;
        PlayerController.Instance.freezed = true;

    }

    public void TalkingCameraClose()
    {
        // A null target stops TalkingCameraParent's Update from moving the rig.
        talkingCameraParentSc.goCameraPosition = null;
        talkingCamera.enabled = false;
        talkingCamListener.enabled = false;
        mainCam.enabled = true;
        mainListener.enabled = true;
        PlayerController.Instance.freezed = false;
    }
}
