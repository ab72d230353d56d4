/*
 * Groups four public Vector3 fields into one value-type record with no methods.
 */
using UnityEngine;

public struct BlockTransform
{
	public Vector3 a;
	public Vector3 b;
	public Vector3 c;
	public Vector3 d;
}
