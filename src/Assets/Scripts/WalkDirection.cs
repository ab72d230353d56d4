/// <summary>
/// Signed walk direction; Walk casts it to int as the horizontal multiplier, -1 or 1.
/// </summary>
public enum WalkDirection
{
	Left = -1,
	Right = 1
}
