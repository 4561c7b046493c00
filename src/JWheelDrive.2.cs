/// <summary>
/// Declares three values, Front, Back and All, numbered 0, 1 and 2 by default.
/// </summary>
public enum JWheelDrive
{
	Front,
	Back,
	All
}
