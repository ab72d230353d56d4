/*
 * Side obstacle sensor for the walking actor. It sits 0.45 units to the left or right of its
 * parent and each frame casts two rays outward, 0.4 units above and below its own position. When
 * either ray finds something closer than limitDistance, it tells Walk to turn away. Otherwise it
 * schedules a delayed check that clears Walk's flag for that side. Update keeps a fixed order: the
 * origins move first, the casts read them, and the range check reads the distances the casts have
 * just written.
 */
using UnityEngine;
using System.Collections;

public class HorizontalSensor : MonoBehaviour
{
    public SensorDirection SensorDirection;
    public LayerMask mask;
    /// <summary>
    /// Set to 0.1 in Start; the same limit decides both turning and resetting.
    /// </summary>
    private float limitDistance;

    public Walk Walk;
    /// <summary>
    /// Stays true while a reset coroutine is waiting, so at most one runs at a time for this
    /// sensor.
    /// </summary>
    private bool resetPending;

    private Transform thisTransform;

    private HorizontalDistance horizontalDistance = new HorizontalDistance();
    private HorizontalRaycastHit horizontalRaycastHit = new HorizontalRaycastHit();
    private HorizontalRaycastPosition horizontalRaycastPosition = new HorizontalRaycastPosition();

    private void Start()
    {
        thisTransform = transform;
        limitDistance = 0.1f;

        InitializeOffsetFromPlayer();
        InitializeRaycasts();
    }


    private void InitializeOffsetFromPlayer()
    {
        switch (SensorDirection)
        {
            // This placement has to happen before InitializeRaycasts, which reads the moved world
            // position.
            case SensorDirection.Left:
                thisTransform.localPosition = new Vector3(-0.45f, 0, 0);
                break;

            case SensorDirection.Right:
                thisTransform.localPosition = new Vector3(0.45f, 0, 0);
                break;
        }
    }

    private void InitializeRaycasts()
    {
        float x = thisTransform.position.x;
        float y = thisTransform.position.y;
        // z stays 0 for the whole run, because the update methods change only x and y.
        float z = 0;

        horizontalRaycastPosition.upperRayCast = new Vector3(x, y + 0.4f, z);
        horizontalRaycastPosition.lowerRayCast = new Vector3(x, y - 0.4f, z);
    }

    // Update is called once per frame
    private void Update()
    {
        UpdateRaycasts();
        CheckForCollision();
        CheckIfCollisionIsInRange();
        DrawRaycastLines();
    }

    private void CheckIfCollisionIsInRange()
    {
        // A near hit on either ray alone is enough to turn the actor.
        if (horizontalDistance.upperDistance < limitDistance || horizontalDistance.lowerDistance < limitDistance)
        {
            NotifyActor();
        }
        else
        {
            ResetActorFlags();
        }
    }

    private void CheckForCollision()
    {
        CheckForUpperCollision();
        CheckForLowerCollision();
    }

    private void CheckForLowerCollision()
    {
        if (SensorDirection == SensorDirection.Left)
        {
            // ~mask inverts the layer mask, so the ray hits every layer except those in mask, up
            // to 10 units away. A miss leaves the previous distance in place.
            if (Physics.Raycast(horizontalRaycastPosition.lowerRayCast, Vector3.left, out horizontalRaycastHit.lowerHit, 10, ~mask))
            {
                horizontalDistance.lowerDistance = horizontalRaycastHit.lowerHit.distance;
            }
        }

        else if (SensorDirection == SensorDirection.Right)
        {
            if (Physics.Raycast(horizontalRaycastPosition.lowerRayCast, Vector3.right, out horizontalRaycastHit.lowerHit, 10, ~mask))
            {
                horizontalDistance.lowerDistance = horizontalRaycastHit.lowerHit.distance;
            }
        }
    }

    private void CheckForUpperCollision()
    {
        if (SensorDirection == SensorDirection.Left)
        {
            if (Physics.Raycast(horizontalRaycastPosition.upperRayCast, Vector3.left, out horizontalRaycastHit.upperHit, 10, ~mask))
            {
                horizontalDistance.upperDistance = horizontalRaycastHit.upperHit.distance;
            }
        }
        else if (SensorDirection == SensorDirection.Right)
        {
            if (Physics.Raycast(horizontalRaycastPosition.upperRayCast, Vector3.right, out horizontalRaycastHit.upperHit, 10, ~mask))
            {
                horizontalDistance.upperDistance = horizontalRaycastHit.upperHit.distance;
            }
        }
    }

    private void UpdateRaycasts()
    {
        UpdateUpperRaycast();
        UpdateLowerRaycast();
    }

    private void UpdateLowerRaycast()
    {
        horizontalRaycastPosition.lowerRayCast.x = thisTransform.position.x;
        horizontalRaycastPosition.lowerRayCast.y = thisTransform.position.y - 0.4f;

    }

    private void UpdateUpperRaycast()
    {
        horizontalRaycastPosition.upperRayCast.x = thisTransform.position.x;
        horizontalRaycastPosition.upperRayCast.y = thisTransform.position.y + 0.4f;
    }

    private void DrawRaycastLines()
    {
        Debug.DrawLine(horizontalRaycastPosition.upperRayCast, horizontalRaycastHit.upperHit.point, Color.red);
        Debug.DrawLine(horizontalRaycastPosition.lowerRayCast, horizontalRaycastHit.lowerHit.point, Color.red);
    }

    /// <summary>
    /// The left sensor turns the actor right, and the right sensor turns it left.
    /// </summary>
    private void NotifyActor()
    {
        if (SensorDirection == SensorDirection.Left)
        {
            Walk.TurnRightOrStay();
        }
        else if (SensorDirection == SensorDirection.Right)
        {
            Walk.TurnLeftOrStay();
        }
    }

    private void ResetActorFlags()
    {
        if (SensorDirection == SensorDirection.Left)
        {
            if (!resetPending)
            {
                StartCoroutine(ResetLeft());
            }
        }
        else if (SensorDirection == SensorDirection.Right)
        {
            if (!resetPending)
            {
                StartCoroutine(ResetRight());
            }
        }
    }

    /// <summary>
    /// Both reset coroutines set resetPending first, so ResetActorFlags won't start another one
    /// until this one ends.
    /// </summary>
    private IEnumerator ResetLeft()
    {
        resetPending = true;

        yield return new WaitForSeconds(0.2f);
        // Re-checked after 0.2 seconds. The flag clears if either distance is now above the limit,
        // so one ray that is still blocked does not stop the reset.
        if (horizontalDistance.upperDistance > limitDistance || horizontalDistance.lowerDistance > limitDistance)
        {
            Walk.ResetLeftFlag();
        }

        resetPending = false;
    }

    private IEnumerator ResetRight()
    {
        resetPending = true;

        yield return new WaitForSeconds(0.2f);
        if (horizontalDistance.upperDistance > limitDistance || horizontalDistance.lowerDistance > limitDistance)
        {
            Walk.ResetRightFlag();
        }

        resetPending = false;
    }
}
