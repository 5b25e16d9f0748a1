/*
 * Marks data as Normal (0) or Secure (1); Normal is the default.
 */
namespace Root
{
	public enum DataType
	{
		Normal = 0,
		Secure = 1
	}
}
