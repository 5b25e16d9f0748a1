using SimpleTween.Curves;

namespace SimpleTween
{
	/// <summary>
	/// Moves a value from its start to its end over a duration. The script that drives it calls
	/// Update with Time.deltaTime from its own Update.
	/// </summary>
	public abstract class Tween
	{
		public Easing Easing = Easing.EaseLinear;
		public Callback Callback;
		protected float duration;
		float elapsed;
		bool finished;

		public Tween(){}

		public Tween(float duration)
		{
			this.duration = duration;
		}

		protected abstract void SetValue (float blend);

		/// <summary>
		/// At the end the end value stands and Callback runs, once.
		/// </summary>
		public void Update(float deltaTime)
		{
			if (finished)
				return;
			elapsed += deltaTime;
			if (elapsed < duration)
			{
				SetValue(Curve.Evaluate(Easing, elapsed / duration));
				return;
			}
			finished = true;
			SetValue(1);
			if (Callback != null)
				Callback();
		}
	}
}
