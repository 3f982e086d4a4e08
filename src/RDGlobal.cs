using System.Globalization;

/// <summary>
/// Number formats for the labels, the same in every culture.
/// </summary>
public static class RDGlobal
{
	static readonly string[] suffixes = { "", "K", "M", "B", "T" };

	/// <summary>
	/// Rates below 1000 keep one decimal (0.5); larger values take the short form (1.25K).
	/// </summary>
	public static string FormatNumber (double number)
	{
		if (number < 1000) {
			return number.ToString ("0.#", CultureInfo.InvariantCulture);
		}
		return FormatNumber_Bonus (number);
	}

	/// <summary>
	/// Whole numbers below 1000 (950), then up to two decimals, cut not rounded, and K, M, B or T:
	/// 1250 gives 1.25K, 999999 gives 999.99K. Past T the number of T grows.
	/// </summary>
	public static string FormatNumber_Bonus (double number)
	{
		int suffix = 0;
		while (number >= 1000 && suffix < suffixes.Length - 1) {
			number /= 1000;
			suffix++;
		}
		// Rounded to 6 places first so that 1.15 does not show as 1.14 through binary error.
		double shown = suffix == 0 ? System.Math.Floor (number) : System.Math.Floor (System.Math.Round (number * 100, 6)) / 100;
		return shown.ToString ("0.##", CultureInfo.InvariantCulture) + suffixes [suffix];
	}

	/// <summary>
	/// The whole number with thousands separators: 1,234,567.
	/// </summary>
	public static string FormatNumberWithComma (double number)
	{
		return System.Math.Floor (number).ToString ("#,0", CultureInfo.InvariantCulture);
	}
}
