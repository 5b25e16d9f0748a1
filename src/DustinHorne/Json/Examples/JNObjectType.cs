/*
 * Labels an object as BaseClass (0) or SubClass (1).
 */
namespace DustinHorne.Json.Examples
{
	public enum JNObjectType
	{
		BaseClass = 0,
		SubClass = 1
	}
}
