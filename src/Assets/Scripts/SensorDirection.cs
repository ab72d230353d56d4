/// <summary>
/// Lists four sensor orientations; VerticalSensor only has settings and checks for Up and Down.
/// </summary>
public enum SensorDirection
{
	Left,
	Right,
	Up,
	Down,
}
