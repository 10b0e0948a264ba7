/// <summary>
/// String helpers, a linear rescale and Roman numerals. ToRoman works greedily over the paired
/// tables, largest value first, with subtractive pairs included: 1994 takes M, CM, XC and IV,
/// giving MCMXCIV. Zero or a negative number gives an empty string. Normalize yields infinity or
/// NaN when min equals max.
/// </summary>
public static class Extensions
{
    private static readonly int[] Values = { 1000, 900, 500, 400, 100, 90, 50, 40, 10, 9, 5, 4, 1 };
    private static readonly string[] Numerals = "M CM D CD C XC L XL X IX V IV I".Split(' ');

    public static bool IsNullOrEmpty(this string value)
    {
        return string.IsNullOrEmpty(value);
    }

    public static string TrimWhiteSpace(this string value)
    {
        return value.Trim();
    }

    public static float Normalize(this int value, float min, float max, float newMin, float newMax)
    {
        return (value - min) / (max - min) * (newMax - newMin) + newMin;
    }

    public static string ToRoman(this int number)
    {
        var roman = string.Empty;
        for (var i = 0; i < Values.Length; i++)
        {
            for (; number >= Values[i]; number -= Values[i])
            {
                roman += Numerals[i];
            }
        }
        return roman;
    }
}
