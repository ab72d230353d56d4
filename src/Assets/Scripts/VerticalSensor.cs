/*
 * Casts three parallel rays straight down each frame, one from the sensor's centre and one a fixed
 * spacing to each side, and uses their hit distances to drive the assigned Climb or Fall. Start
 * picks the offset, spacing and distance limit from SensorDirection, which only has values for Up
 * and Down. Update then moves the ray origins, casts, compares and draws debug lines, in that
 * order. An Up sensor climbs when any ray hits closer than its limit, and a Down sensor falls only
 * when all three rays reach past its limit.
 */
using UnityEngine;

public class VerticalSensor : MonoBehaviour
{
	/// <summary>
	/// Layers left out of the raycasts, since the casts pass the complement ~mask.
	/// </summary>
	public LayerMask mask;
	public SensorDirection SensorDirection;
	public Fall Fall;
	public Climb Climb;

	/// <summary>
	/// Threshold for the hit distances: 2.1 for Up, 0.1 for Down, and 0 for Left or Right because
	/// no case sets it.
	/// </summary>
	private float limitDistance;
	private float distanceBetweenRayCasts;
	private Transform thisTransform;

	/// <summary>
	/// Each check writes only its own left, center or right field in these three holders.
	/// </summary>
	private VerticalRaycastPosition raycastsPositions = new VerticalRaycastPosition ();
	private VerticalRaycastHit verticalRaycastHit = new VerticalRaycastHit ();
	private VerticalDistance verticalDistance = new VerticalDistance ();

	private void Start ()
	{
		thisTransform = transform;

		// Distances must be set before InitializeRaycasts, which reads distanceBetweenRayCasts to
		// space the side rays; the offset must also come first because the ray origins are read
		// from the moved position.
		InitializeDistances ();
		InitializeOffsetFromPlayer ();
		InitializeRaycasts ();
	}


	private void InitializeOffsetFromPlayer ()
	{
		switch (SensorDirection) {
			case SensorDirection.Up:
				// Sets the offset from the parent; Left and Right sensors keep their scene
				// position.
				thisTransform.localPosition = new Vector3 (0f, 0.6f, 0f);
				break;
			case SensorDirection.Down:
				thisTransform.localPosition = new Vector3 (0f, -0.45f, 0f);
				break;
		}
	}

	private void InitializeDistances ()
	{
		switch (SensorDirection) {
			case SensorDirection.Up:
				limitDistance = 2.1f;
				distanceBetweenRayCasts = 0.7f;
				break;
			case SensorDirection.Down:
				limitDistance = 0.1f;
				distanceBetweenRayCasts = 0.95f;
				break;
		}
	}

	private void InitializeRaycasts ()
	{
		// z is fixed at 0, so every ray lies in the z = 0 plane. For a Down sensor at x = 3 with
		// spacing 0.95, the rays start at 2.05, 3 and 3.95.
		float x = thisTransform.position.x;
		float y = thisTransform.position.y;
		const float z = 0f;

		raycastsPositions.centerRayCast = new Vector3 (x, y, z);
		raycastsPositions.leftRayCast = new Vector3 (x - distanceBetweenRayCasts, y, z);
		raycastsPositions.rightRayCast = new Vector3 (x + distanceBetweenRayCasts, y, z);
	}

	/// <summary>
	/// Origins move first so the casts use this frame's position, and the range check then reads
	/// the distances just written.
	/// </summary>
	private void Update ()
	{
		UpdateRaycasts ();
		CheckForCollision ();
		CheckIfCollisionIsInRange ();
		DrawRaycastLines ();
	}

	private void CheckIfCollisionIsInRange ()
	{
		switch (SensorDirection) {
			case SensorDirection.Up:
				CheckIfUpCollisionIsInRange ();
				break;
			case SensorDirection.Down:
				CheckIfDownCollisionIsInRange ();
				break;
		}
	}

	private void CheckIfUpCollisionIsInRange ()
	{
		// For example, an Up sensor with left 1.5, center Infinity and right 3 starts climbing,
		// because 1.5 < 2.1.
		if (verticalDistance.leftDistance < limitDistance || verticalDistance.centerDistance < limitDistance || verticalDistance.rightDistance < limitDistance) {
			Climb.StartClimbing ();
		} else {
			Climb.StopClimbing ();
		}
	}

	private void CheckIfDownCollisionIsInRange ()
	{
		// A Down sensor falls only when no ray hits within 0.1. A single ray hitting at 0.05 stops
		// the fall, and three misses (Infinity) start it.
		if (verticalDistance.centerDistance > limitDistance && verticalDistance.leftDistance > limitDistance && verticalDistance.rightDistance > limitDistance) {
			Fall.StartFalling ();
		} else {
			Fall.StopFalling ();
		}
	}

	private void CheckForCollision ()
	{
		CheckForLeftCollision ();
		CheckForCenterCollision ();
		CheckForRightCollision ();
	}

	private void CheckForRightCollision ()
	{
		// A miss within 20 units stores Infinity, which counts as out of range for Up and as open
		// space below for Down.
		if (Physics.Raycast (raycastsPositions.rightRayCast, Vector3.down, out verticalRaycastHit.rightHit, 20f, ~mask)) {
			verticalDistance.rightDistance = verticalRaycastHit.rightHit.distance;
		} else {
			verticalDistance.rightDistance = Mathf.Infinity;
		}
	}

	private void CheckForCenterCollision ()
	{
		if (Physics.Raycast (raycastsPositions.centerRayCast, Vector3.down, out verticalRaycastHit.centerHit, 20f, ~mask)) {
			verticalDistance.centerDistance = verticalRaycastHit.centerHit.distance;
		} else {
			verticalDistance.centerDistance = Mathf.Infinity;
		}
	}

	private void CheckForLeftCollision ()
	{
		if (Physics.Raycast (raycastsPositions.leftRayCast, Vector3.down, out verticalRaycastHit.leftHit, 20f, ~mask)) {
			verticalDistance.leftDistance = verticalRaycastHit.leftHit.distance;
		} else {
			verticalDistance.leftDistance = Mathf.Infinity;
		}
	}

	private void UpdateRaycasts ()
	{
		UpdateLeftRaycast ();
		UpdateCenterRaycast ();
		UpdateRightRaycast ();
	}

	private void UpdateRightRaycast ()
	{
		// Only x and y follow the sensor; z stays 0 from InitializeRaycasts.
		raycastsPositions.rightRayCast.x = thisTransform.position.x + distanceBetweenRayCasts;
		raycastsPositions.rightRayCast.y = thisTransform.position.y;
	}

	private void UpdateCenterRaycast ()
	{
		raycastsPositions.centerRayCast.x = thisTransform.position.x;
		raycastsPositions.centerRayCast.y = thisTransform.position.y;
	}

	private void UpdateLeftRaycast ()
	{
		raycastsPositions.leftRayCast.x = thisTransform.position.x - distanceBetweenRayCasts;
		raycastsPositions.leftRayCast.y = thisTransform.position.y;
	}

	private void DrawRaycastLines ()
	{
		switch (SensorDirection) {
			case SensorDirection.Up:
				DrawUpRaycastLines ();
				break;
			case SensorDirection.Down:
				DrawDownRaycastLines ();
				break;
		}
	}

	/// <summary>
	/// Draws each ray in the Scene view from its origin to the last stored hit point, green for
	/// Down and yellow for Up.
	/// </summary>
	private void DrawDownRaycastLines ()
	{
		Debug.DrawLine (raycastsPositions.centerRayCast, verticalRaycastHit.centerHit.point, Color.green);
		Debug.DrawLine (raycastsPositions.leftRayCast, verticalRaycastHit.leftHit.point, Color.green);
		Debug.DrawLine (raycastsPositions.rightRayCast, verticalRaycastHit.rightHit.point, Color.green);
	}

	private void DrawUpRaycastLines ()
	{
		Debug.DrawLine (raycastsPositions.centerRayCast, verticalRaycastHit.centerHit.point, Color.yellow);
		Debug.DrawLine (raycastsPositions.leftRayCast, verticalRaycastHit.leftHit.point, Color.yellow);
		Debug.DrawLine (raycastsPositions.rightRayCast, verticalRaycastHit.rightHit.point, Color.yellow);
	}
}
