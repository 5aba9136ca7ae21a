/*
 * Turns download statuses, durations, counts and dates into the visibility, colors and text that
 * bindings show. Each converter works in one direction only and throws on ConvertBack. The
 * milliseconds converter reuses the time span formatter, so both print durations the same way.
 */
using System.Globalization;
using Yosu.ViewModels.Components;

namespace Yosu.Converters;

/// <summary>
/// The progress bar shows while a download is queued or running, and after it ends or fails.
/// </summary>
public class DownloadStatusToIsVisibileConverter : IValueConverter
{
    public object? Convert(object? value, Type targetType, object? parameter, CultureInfo culture) =>
        value is DownloadStatus.Enqueued or DownloadStatus.Started or DownloadStatus.Completed or DownloadStatus.Failed;

    public object? ConvertBack(object? value, Type targetType, object? parameter, CultureInfo culture) => throw new NotSupportedException();
}

public class DownloadStatusToProgressColorConverter : IValueConverter
{
    public object? Convert(object? value, Type targetType, object? parameter, CultureInfo culture) => value switch
    {
        DownloadStatus.Failed => Colors.Red,
        DownloadStatus.Completed => Colors.Green,
        _ => Colors.DodgerBlue,
    };

    public object? ConvertBack(object? value, Type targetType, object? parameter, CultureInfo culture) => throw new NotSupportedException();
}

/// <summary>
/// 3:05, or 1:02:05 past an hour.
/// </summary>
public class TimeSpanToHumanReadableFormatConverter : IValueConverter
{
    /// <summary>
    /// Example: 65 minutes 5 seconds has TotalHours above 1 and prints 1:05:05, while 185 seconds
    /// prints 3:05.
    /// </summary>
    public static string Format(TimeSpan time) =>
        time.TotalHours >= 1 ? time.ToString(@"h\:mm\:ss") : time.ToString(@"m\:ss");

    public object? Convert(object? value, Type targetType, object? parameter, CultureInfo culture) =>
        value is TimeSpan time ? Format(time) : null;

    public object? ConvertBack(object? value, Type targetType, object? parameter, CultureInfo culture) => throw new NotSupportedException();
}

public class MillisecondsToHumanReadableFormatConverter : IValueConverter
{
    /// <summary>
    /// Accepts any value System.Convert can turn into a double. For example, 185000 milliseconds
    /// prints 3:05. A null value stays null.
    /// </summary>
    public object? Convert(object? value, Type targetType, object? parameter, CultureInfo culture) =>
        value is null ? null : TimeSpanToHumanReadableFormatConverter.Format(TimeSpan.FromMilliseconds(System.Convert.ToDouble(value)));

    public object? ConvertBack(object? value, Type targetType, object? parameter, CultureInfo culture) => throw new NotSupportedException();
}

/// <summary>
/// 950, 1.2K, 3.4M.
/// </summary>
public class IntToKiloFormatConverter : IValueConverter
{
    public object? Convert(object? value, Type targetType, object? parameter, CultureInfo culture)
    {
        if (value is null)
            return null;

        var number = System.Convert.ToDouble(value);
        // The larger threshold is checked first, and one optional decimal is kept. So 1_200_000
        // gives 1.2M, 2_000 gives 2K because '#' drops a zero decimal, 3_400 gives 3.4K and 950
        // gives 950.
        return number switch
        {
            >= 1_000_000 => $"{number / 1_000_000:0.#}M",
            >= 1_000 => $"{number / 1_000:0.#}K",
            _ => $"{number:0}",
        };
    }

    public object? ConvertBack(object? value, Type targetType, object? parameter, CultureInfo culture) => throw new NotSupportedException();
}

/// <summary>
/// How long ago a date was: "5 minutes ago", "3 days ago".
/// </summary>
public class TimeSinceFormatConverter : IValueConverter
{
    public object? Convert(object? value, Type targetType, object? parameter, CultureInfo culture)
    {
        if (value is not DateTime date)
            return null;

        // The date is moved to local time before it is subtracted, so it is compared with the
        // local clock. ToLocalTime leaves a Local date as it is and treats any other Kind as UTC.
        var since = DateTime.Now - date.ToLocalTime();
        // Months count as 30 days and years as 365, and each count is truncated. For example, 40
        // days gives (1, "month"), 26 hours gives (1, "day") and 90 minutes gives (1, "hour").
        var (count, unit) = since switch
        {
            { TotalDays: >= 365 } => ((int)(since.TotalDays / 365), "year"),
            { TotalDays: >= 30 } => ((int)(since.TotalDays / 30), "month"),
            { TotalDays: >= 1 } => ((int)since.TotalDays, "day"),
            { TotalHours: >= 1 } => ((int)since.TotalHours, "hour"),
            _ => ((int)since.TotalMinutes, "minute"),
        };
        // Every count except 1 gets the plural s, including 0, which prints "0 minutes ago".
        return $"{count} {unit}{(count == 1 ? "" : "s")} ago";
    }

    public object? ConvertBack(object? value, Type targetType, object? parameter, CultureInfo culture) => throw new NotSupportedException();
}
