using UnityEngine;

// Weapon sway: the weapon lags behind the mouse a little and settles back to its place.
public class Sway : MonoBehaviour
{
    public float amount = 0.02f;
    public float maxAmount = 0.06f;
    public float smoothSpeed = 0.5f;

    Vector3 initialPosition;

    void Start()
    {
        initialPosition = transform.localPosition;
    }

    void Update()
    {
        // The mouse delta is scaled by amount and clamped to ±maxAmount. For example, 5 × 0.02 =
        // 0.1, which clamps to 0.06.
        float movementX = Mathf.Clamp(-Input.GetAxis("Mouse X") * amount, -maxAmount, maxAmount);
        float movementY = Mathf.Clamp(-Input.GetAxis("Mouse Y") * amount, -maxAmount, maxAmount);
        Vector3 finalPosition = initialPosition + new Vector3(movementX, movementY, 0);
        // MoveTowards moves at most smoothSpeed units per second toward the target, so it never
        // overshoots.
        transform.localPosition = Vector3.MoveTowards(transform.localPosition, finalPosition, smoothSpeed * Time.deltaTime);
    }
}
