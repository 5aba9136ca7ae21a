/*
 * Returns the address of the highest-resolution thumbnail. Any value that isn't a Video, or a
 * video where no thumbnail is found, gives null.
 */
using System.Globalization;
using YoutubeExplode.Common;
using YoutubeExplode.Videos;

namespace Yosu.Converters.Youtube;

public class VideoToHighestQualityThumbnailUrlConverter : IValueConverter
{
    public object? Convert(object? value, Type targetType, object? parameter, CultureInfo culture) =>
        (value as Video)?.Thumbnails.TryGetWithHighestResolution()?.Url;

    public object? ConvertBack(object? value, Type targetType, object? parameter, CultureInfo culture) => throw new NotSupportedException();
}
