/*
 * Picks the album image with the largest pixel area. A missing width or height counts as 0, so an
 * unsized image only wins when no other image is sized.
 */
using System.Globalization;
using SpotifyExplode.Tracks;

namespace Yosu.Converters.Spotify;

/// <summary>
/// The largest of the album's images.
/// </summary>
public class TrackToHighestQualityArtworkUrlConverter : IValueConverter
{
    public object? Convert(object? value, Type targetType, object? parameter, CultureInfo culture) =>
        (value as Track)?.Album.Images.MaxBy(image => (image.Width ?? 0) * (image.Height ?? 0))?.Url;

    public object? ConvertBack(object? value, Type targetType, object? parameter, CultureInfo culture) => throw new NotSupportedException();
}
