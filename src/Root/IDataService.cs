/*
 * Reads and stores booleans by key; a read falls back to a default.
 */
namespace Root
{
	public interface IDataService
	{
		bool GetBool(string key, bool defaultValue);

		void SetBool(string key, bool value);
	}
}
