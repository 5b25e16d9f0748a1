/*
 * Shapes for callbacks and for value getters and setters, plus easing curve choices for tweens.
 */
namespace SimpleTween
{
	public delegate void Callback();

	public enum Easing
	{
		EaseLinear = 0,
		EaseIn = 1,
		EaseOut = 2,
		EaseInOut = 3,
		EaseInBack = 4,
		EaseOutBack = 5,
		EaseKick = 6
	}

	public delegate T Getter<T>();

	public delegate void Setter<T>(T val);
}
