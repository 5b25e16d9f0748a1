using System;

namespace SimpleTween.Curves
{
	/// <summary>
	/// The easing functions, one for each Easing value: each takes 0 to 0 and 1 to 1.
	/// </summary>
	public static class Curve
	{
		const float Back = 1.70158f;

		public static float Linear(float t) => t;

		public static float In(float t) => t * t;

		public static float Out(float t) => t * (2 - t);

		public static float InOut(float t) => t < 0.5f ? 2 * t * t : 1 - 2 * (1 - t) * (1 - t);

		public static float InBack(float t) => t * t * ((Back + 1) * t - Back);

		public static float OutBack(float t) => 1 - InBack(1 - t);

		/// <summary>
		/// Overshoots the end, then settles back on it.
		/// </summary>
		public static float Kick(float t) => t + (float)Math.Sin(t * Math.PI) / 2;

		public static float Evaluate(Easing easing, float t)
		{
			switch (easing)
			{
				case Easing.EaseIn: return In(t);
				case Easing.EaseOut: return Out(t);
				case Easing.EaseInOut: return InOut(t);
				case Easing.EaseInBack: return InBack(t);
				case Easing.EaseOutBack: return OutBack(t);
				case Easing.EaseKick: return Kick(t);
				default: return Linear(t);
			}
		}
	}
}
