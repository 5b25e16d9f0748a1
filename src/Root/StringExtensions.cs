namespace Root
{
	public static class StringExtensions
	{
		/// <summary>
		/// The last n characters, or the whole string when it is shorter.
		/// </summary>
		public static string GetLast(this string source, int n)
		{
			return source.Length <= n ? source : source.Substring(source.Length - n);
		}
	}
}
