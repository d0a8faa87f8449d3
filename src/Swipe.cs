/*
 * Turns mouse button 0 and the first touch into one-frame swipe flags. A press records its start
 * point, and while the press is held each frame measures the offset from that point. Once the
 * offset is longer than 5 pixels, one of four direction flags is set for that frame and the drag
 * ends. Other scripts poll the public properties. A mouse press also raycasts from the main camera
 * to record the name of the clicked object, but only if it is tagged Player.
 */
using UnityEngine;

public delegate void SwipeEventHandler(SwipeDirection direction, Vector2 anchor, Vector2 target);

public enum SwipeDirection
{
  Up,
  Right,
  Down,
  Left
}

public class Swipe : MonoBehaviour

{

    private bool tap, swipeLeft, swipeRight, swipeUp, swipeDown;
    private bool isDragging = false;
    private Vector2 startTouch, swipeDelta;
    private string hitName;


    public Vector2 SwipeDelta { get { return swipeDelta; } }
    public bool SwipeLeft { get { return swipeLeft; } }
    public bool SwipeRight { get { return swipeRight; } }
    public bool SwipeUp { get { return swipeUp; } }
    public bool SwipeDown { get { return swipeDown; } }
    public string HitName { get { return hitName; } }


    private void Update()
    {
        // Clearing every flag here means a flag is true only during the frame it was set, so a
        // reader must poll it in that same frame.
        tap = swipeLeft = swipeRight = swipeUp = swipeDown = false;

        #region Standalone Inputs
        if (Input.GetMouseButtonDown(0))
        {
            tap = true;
            isDragging = true;
            // Must be set before SetHitName, which casts its ray from startTouch.
            startTouch = Input.mousePosition;
            SetHitName();
        }
        else if (Input.GetMouseButtonUp(0))
        {
            isDragging = false;
            Reset();

        }
        #endregion

        #region Mobile Inputs
        if (Input.touches.Length > 0)
        {
            if (Input.touches[0].phase == TouchPhase.Began)
            {
                tap = true;
                isDragging = true;
                startTouch = Input.touches[0].position;
            }
            else if (Input.touches[0].phase == TouchPhase.Ended || Input.touches[0].phase == TouchPhase.Canceled)
            {
                isDragging = false;
                Reset();
            }
        }
        #endregion

        //calculate distance

        swipeDelta = Vector2.zero;
        if (isDragging)
        {
            if (Input.touches.Length > 0)
            {
                // When a touch exists it takes priority over the mouse for measuring the drag.
                swipeDelta = Input.touches[0].position - startTouch;
            }
            else if (Input.GetMouseButton(0))
            {
                swipeDelta = (Vector2)Input.mousePosition - startTouch;
            }
        }

        // check for swipe
        if (swipeDelta.magnitude > 5)
        {
            // which direction?

            float x = swipeDelta.x;
            float y = swipeDelta.y;

            // On a tie the swipe counts as vertical; for example, a delta of (6, -8) has |6| <
            // |8|, so y < 0 gives a down swipe.
            if (Mathf.Abs(x) > Mathf.Abs(y))
            {
                //left or right

                if (x < 0)
                {
                    swipeLeft = true;
                }
                else
                {
                    swipeRight = true;
                }
            }
            else
            {
                //up or down

                if (y < 0)
                {
                    swipeDown = true;
                }
                else
                {
                    swipeUp = true;
                }
            }

            // Ending the drag here means continued movement before release cannot fire a second
            // swipe; another swipe needs a new press.
            Reset();
        }



    }

    private void Reset()
    {
        startTouch = swipeDelta = Vector2.zero;
        isDragging = false;
    }

    /// <summary>
    /// Sets hitName to null when the ray hits nothing, and also when the hit object's tag is not
    /// Player.
    /// </summary>
    private void SetHitName()
    {
        Ray ray = Camera.main.ScreenPointToRay(startTouch);
        RaycastHit hit = new RaycastHit();
        if (Physics.Raycast(ray, out hit))
        {
            {
                Debug.Log(hit.transform.name);
                hitName = hit.transform.name;
                if (hit.transform.tag != "Player")
                {
                    hitName = null;
                }

            }
        }
        else
        {
            hitName = null;
        }
    }

} 
