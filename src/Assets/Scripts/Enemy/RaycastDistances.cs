/*
 * Plain data holders that group ray origins, hit results and hit distances. The horizontal rays
 * come in upper and lower pairs, and the vertical rays in left, center and right triples.
 */
using UnityEngine;

public class HorizontalDistance
{
    public float upperDistance;
    public float lowerDistance;
}

public class HorizontalRaycastHit
{
    public RaycastHit upperHit;
    public RaycastHit lowerHit;
}

public class HorizontalRaycastPosition
{
    public Vector3 upperRayCast;
    public Vector3 lowerRayCast;
}

public class VerticalDistance
{
    public float leftDistance;
    public float rightDistance;
    public float centerDistance;
}

public class VerticalRaycastHit
{
    public RaycastHit centerHit;
    public RaycastHit leftHit;
    public RaycastHit rightHit;
}

public class VerticalRaycastPosition
{
    public Vector3 centerRayCast;
    public Vector3 leftRayCast;
    public Vector3 rightRayCast;
}
