using System.Text;

/// <summary>
/// Extension helpers for the screens' text.
/// </summary>
public static class CExpand
{
    /// <summary>
    /// The largest unit a time is split into; the remainder above it stays in that unit, so 50
    /// hours with Hour shows 50 hours.
    /// </summary>
    public enum MaxTimeUnit
    {
        Week,
        Day,
        Hour,
        Minute,
        Second,
    }

    static readonly int[] s_unitSeconds = { 7 * 24 * 3600, 24 * 3600, 3600, 60, 1 };
    static readonly string[] s_unitNames = { "周", "天", "小时", "分", "秒" };

    /// <summary>
    /// clock: two-digit fields joined by ':' (01:05:09), from the first non-zero unit but always with
    /// minutes and seconds, or from maxUnit when full. Otherwise each unit with its name
    /// (1小时9秒), leaving out zero units unless full. Negative times show as zero.
    /// </summary>
    public static string FormatToTime(this int seconds, bool clock, bool full, MaxTimeUnit maxUnit)
    {
        if (seconds < 0)
            seconds = 0;
        StringBuilder text = new StringBuilder();
        int rest = seconds;
        for (int unit = (int)maxUnit; unit < s_unitSeconds.Length; ++unit)
        {
            int value = rest / s_unitSeconds[unit];
            rest -= value * s_unitSeconds[unit];
            if (clock)
            {
                if (value == 0 && text.Length == 0 && !full && unit < (int)MaxTimeUnit.Minute)
                    continue;
                if (text.Length > 0)
                    text.Append(':');
                text.Append(value.ToString("00"));
            }
            else if (value > 0 || full)
            {
                text.Append(value).Append(s_unitNames[unit]);
            }
        }
        if (text.Length == 0)
            text.Append(0).Append(s_unitNames[(int)MaxTimeUnit.Second]);
        return text.ToString();
    }

    public static string FormatToTime(this double seconds, bool clock, bool full, MaxTimeUnit maxUnit)
    {
        return FormatToTime((int)seconds, clock, full, maxUnit);
    }
}
