/// <summary>
/// Four powerup colors, numbered 0 to 3 from Blue to Yellow.
/// </summary>
public enum PowerupColor
{
	Blue = 0,
	Green = 1,
	Red = 2,
	Yellow = 3
}
