/*
 * Logging contract with separate calls for messages and errors, each taking any object.
 */
namespace Root
{
	public interface IDebugLogService
	{
		void Log(object obj);

		void Error(object obj);
	}
}
