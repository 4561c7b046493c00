/// <summary>
/// Another enum of Front, Back and All, which default to 0, 1 and 2.
/// </summary>
public enum JwheelDrive
{
		Front,
		Back,
		All
}
