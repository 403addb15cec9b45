using UnityEngine;

// The car view: while the player sits in the car, the mouse turns the camera.
public class RotateMoveCamera : MonoBehaviour
{
    public float mouseSensitivity = 100f;

    private float xRotation;
    private float yRotation;

    void Update()
    {
        yRotation += Input.GetAxis("Mouse X") * mouseSensitivity * Time.deltaTime;
        // Pitch is clamped to ±90 degrees so the view never tips past straight up or down. Yaw is
        // unbounded.
        xRotation = Mathf.Clamp(xRotation - Input.GetAxis("Mouse Y") * mouseSensitivity * Time.deltaTime, -90f, 90f);
        transform.localRotation = Quaternion.Euler(xRotation, yRotation, 0f);
    }
}
