/// <summary>
/// Lists three static block kinds, named like the Chilly and DirectionChanger tags the sensors
/// check.
/// </summary>
public enum StaticBlockType
{
	Normal,
	Chilly,
	DirectionChanger,
}
