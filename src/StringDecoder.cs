/// <summary>
/// Stand-in, not a decoder: the program's own strings are hidden behind ids, and this returns
/// for each id a token of three lower-case letters that depends on the id alone
/// (id modulo 26^3, written in base 26 with the letters a to z, most significant first).
/// </summary>
internal static class StringDecoder
{
	internal static string GetString(int id)
	{
		uint n = (uint)id % 17576;
		return new string(new[] { (char)('a' + n / 676), (char)('a' + n / 26 % 26), (char)('a' + n % 26) });
	}
}
