/*
 * Checks TweenFloat and TweenInt: the start value is set on construction, a linear tween is
 * halfway at half time, the callback fires once and the value stays at the end, ints truncate, and
 * easing changes the midpoint but not the end.
 */
using SimpleTween;
using Xunit;

public class TweenTests
{
    [Fact]
    public void LinearTweenIsHalfWayAtHalfTimeAndCallsBackOnceAtTheEnd()
    {
        float value = -1;
        int calls = 0;
        var tween = new TweenFloat(v => value = v, 0, 10, 2) { Callback = () => calls++ };
        Assert.Equal(0, value);
        tween.Update(1);
        Assert.Equal(5, value);
        tween.Update(1);
        Assert.Equal((10f, 1), (value, calls));
        tween.Update(1);
        Assert.Equal((10f, 1), (value, calls));
    }

    [Fact]
    public void TweenIntTruncates()
    {
        int value = -1;
        // 0 to 3 over 2 seconds is 1.5 after 1 second, which truncates to 1.
        new TweenInt(v => value = v, 0, 3, 2).Update(1);
        Assert.Equal(1, value);
    }

    [Fact]
    public void EasedTweenDiffersHalfWayAndEndsOnTheEndValue()
    {
        float value = -1;
        var tween = new TweenFloat(v => value = v, 0, 10, 2) { Easing = Easing.EaseIn };
        tween.Update(1);
        Assert.NotEqual(5, value);
        // This step overshoots to 2.5 seconds of a 2-second tween, and the value still lands
        // exactly on 10.
        tween.Update(1.5f);
        Assert.Equal(10, value);
    }
}
