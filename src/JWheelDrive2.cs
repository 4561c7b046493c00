/// <summary>
/// Holds the same three values, Front, Back and All, numbered 0 through 2.
/// </summary>
public enum JWheelDrive2
{
		Front,
		Back,
		All
}
