/*
 * Purchase kinds Consume, NonConsume and Subscription, numbered 0 to 2.
 */
namespace Root
{
	public enum IapType
	{
		Consume = 0,
		NonConsume = 1,
		Subscription = 2
	}
}
