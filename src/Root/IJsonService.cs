/*
 * Turns objects into JSON strings and parses them back into a requested type.
 */
namespace Root
{
	public interface IJsonService
	{
		string ToJson(object obj);

		T FromJson<T>(string json);
	}
}
