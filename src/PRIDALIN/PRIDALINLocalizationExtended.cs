namespace PRIDALIN
{
	/// <summary>
	/// Extension method on string, so callers can chain it onto word tables.
	/// </summary>
	public static class PRIDALINLocalizationExtended {
		// no translations ship: the text comes back as it is
		public static string TranslateIfAvailable(this string text)
		{
			return text;
		}
	}
}
