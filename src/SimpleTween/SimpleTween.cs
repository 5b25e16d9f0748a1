/*
 * Typed tweens that blend linearly from a start value to an end value and pass each result to a
 * setter delegate. Each SetValue override receives a blend value from the base Tween, which is
 * given the duration. Each constructor calls the setter with the start value right away, so the
 * target jumps to it as soon as the tween is created. The parameterless constructors leave setter
 * unset.
 */
using UnityEngine;
using SimpleTween.Curves;

namespace SimpleTween
{
	public class TweenFloat : Tween
	{
		protected Setter<float> setter;
		protected float startVal, endVal;

		public TweenFloat(){}
		
		public TweenFloat(Setter<float> set, float start, float end, float duration)
			: base(duration)
		{
			setter = set;
			startVal = start;
			endVal = end;
            setter(start);
		}

		protected override void SetValue (float blend)
		{
			// Example: start 10, end 20 and blend 0.25 give 12.5. A blend of 0 yields the start
			// value and a blend of 1 yields the end value.
			setter(startVal * (1 - blend) + endVal * blend);
		}
	}

	public class TweenInt : Tween
	{
		protected Setter<int> setter;
		/// <summary>
		/// The ends are kept as floats, so the blend has no rounding until the final cast.
		/// </summary>
		protected float startVal, endVal;
		
		public TweenInt(){}
		
		public TweenInt(Setter<int> set, int start, int end, float duration)
			: base(duration)
		{
			setter = set;
			startVal = start;
			endVal = end;
			setter(start);
		}
		
		protected override void SetValue (float blend)
		{
			// The cast truncates. For example, going from 0 to 3, a blend of 0.9 gives 2.7, which
			// is set as 2, so the end value appears only when blend reaches 1.
			setter((int) (startVal * (1 - blend) + endVal * blend));
		}
	}

	public class TweenVector2 : Tween
	{
		protected Setter<Vector2> setter;
		protected Vector2 startVal, endVal;
		
		public TweenVector2(){}
		
		public TweenVector2(Setter<Vector2> set, Vector2 start, Vector2 end, float duration)
			: base(duration)
		{
			setter = set;
			startVal = start;
			endVal = end;
			setter(start);
		}
		
		protected override void SetValue (float blend)
		{
			setter(startVal * (1 - blend) + endVal * blend);
		}
	}

	public class TweenVector3 : Tween
	{
		protected Setter<Vector3> setter;
		protected Vector3 startVal, endVal;
		
		public TweenVector3(){}
		
		public TweenVector3(Setter<Vector3> set, Vector3 start, Vector3 end, float duration)
			: base(duration)
		{
			setter = set;
			startVal = start;
			endVal = end;
			setter(start);
		}
		
		protected override void SetValue (float blend)
		{
            setter(startVal * (1 - blend) + endVal * blend);
		}
	}

	public class TweenColor : Tween
	{
		protected Setter<Color> setter;
		protected Color startVal, endVal;
		
		public TweenColor(){}
		public TweenColor(Setter<Color> set, Color start, Color end, float duration)
			: base(duration)
		{
			setter = set;
			startVal = start;
			endVal = end;
     
			setter(start);
		}
		
		protected override void SetValue (float blend)
		{
			setter(startVal * (1 - blend) + endVal * blend);
		}
	}
	
}
