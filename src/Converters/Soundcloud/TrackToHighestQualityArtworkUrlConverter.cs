using System.Globalization;
using SoundCloudExplode.Tracks;

namespace Yosu.Converters.Soundcloud;

/// <summary>
/// The artwork's largest size: its "-large" address with "-t500x500" instead.
/// </summary>
public class TrackToHighestQualityArtworkUrlConverter : IValueConverter
{
    public object? Convert(object? value, Type targetType, object? parameter, CultureInfo culture) =>
        (value as Track)?.ArtworkUrl?.Replace("-large.", "-t500x500.");

    public object? ConvertBack(object? value, Type targetType, object? parameter, CultureInfo culture) => throw new NotSupportedException();
}
