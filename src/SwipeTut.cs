/*
 * Reads the Swipe flags each frame and starts a coroutine that turns the player 90 degrees in
 * place over rollDuration seconds. At the end it snaps the rotation angles to the nearest right
 * angle. canSwipe is cleared when a roll starts and restored when it ends, so swipes made during a
 * roll are ignored.
 */
using System.Collections;
using UnityEngine;

public class SwipeTut : MonoBehaviour
{
    public Swipe swipeControls;
    public Transform player;
    public Transform anchor;
    public Transform decoy;
    Vector3 desiredPosition;
    Quaternion newRotation;


    float rollDuration = 0.2f;


    [SerializeField]
    private bool canSwipe = true;
    [SerializeField]
    private bool canSwipe1 = true;

    void Awake()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (swipeControls.SwipeLeft && canSwipe)
            StartCoroutine(Roll(player, Vector3.back, Vector3.right));

        if (swipeControls.SwipeRight && canSwipe)
            StartCoroutine(Roll(player, Vector3.forward, Vector3.right));

        if (swipeControls.SwipeUp && canSwipe)
            StartCoroutine(Roll(player, Vector3.forward, Vector3.up));

        if (swipeControls.SwipeDown && canSwipe)
            StartCoroutine(Roll(player, Vector3.back, Vector3.up));
    }


    IEnumerator Roll(Transform target, Vector3 direction, Vector3 ax)
    {

        canSwipe = false;
        canSwipe1 = false;

        float rollDecimal = 0;
        float rollAngle = 90;
        Vector3 pointAround = target.transform.position;
        // The cross product picks the turn axis: left gives (0,1,0), right (0,-1,0), up (1,0,0)
        // and down (-1,0,0).
        Vector3 rollAxis = Vector3.Cross(ax, direction);
        Vector3 endPosition = target.transform.position + direction;
        Quaternion rotation = target.transform.rotation;

        float oldAngle = 0f;
        float sum = 0f;

        while (rollDecimal <= rollDuration)
        {
            yield return new WaitForEndOfFrame();
            rollDecimal += Time.deltaTime;

            // Target angle so far, rounded; for example, 0.05 s elapsed gives 0.05/0.2*90 = 22.5,
            // which rounds to 22. rotateThrough is the step since the previous frame.
            float newAngle = Mathf.Round(rollDecimal / rollDuration * rollAngle);
            float rotateThrough = newAngle - oldAngle;
            oldAngle = newAngle;
            pointAround = target.transform.position;

            // Caps the total at rollAngle. For example, with sum at 88 and a step of 5, only 2
            // degrees are applied and the loop stops.
            if (sum + rotateThrough <= rollAngle)
            {
                target.transform.RotateAround(pointAround, rollAxis, rotateThrough);
            }
            else
            {
                rotateThrough = rollAngle - sum;
                target.transform.RotateAround(pointAround, rollAxis, rotateThrough);
                break;
            }
            sum += rotateThrough;
        }

        // snap to the nearest 90
        float x = NormalFloats(Mathf.Round(target.transform.localEulerAngles.x));
        float y = NormalFloats(Mathf.Round(target.transform.localEulerAngles.y));
        float z = NormalFloats(Mathf.Round(target.transform.localEulerAngles.z));

        // Rebuilding the rotation from snapped angles removes drift from rounded per-frame steps.
        Quaternion endRotation = Quaternion.Euler(new Vector3(x, y, z));
        target.transform.localRotation = endRotation;
        

        // Restored only after the snap, so the next roll starts from a clean right angle.
        canSwipe = true;

        canSwipe1 = true;
    }

    /// <summary>
    /// Values within 5 of 0, 90, 180 or 270 snap to that angle, values of 355 or more become 360,
    /// and others pass unchanged; for example, 88 becomes 90 and 100 stays 100.
    /// </summary>
    private float NormalFloats(float x)
    {
        if (x >= 355)
            x = 360;
        else if (x >= 265 && x <= 275)
            x = 270;
        else if (x >= 175 && x <= 185)
            x = 180;
        else if (x >= 85 && x <= 95)
            x = 90;
        else if (x <= 5 && x >= -5)
            x = 0;
        return x;
    }
}
