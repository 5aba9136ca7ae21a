/*
 * Chooses a list item's template from the type of its download view model.
 */
using Yosu.ViewModels.Components;

namespace Yosu.Views;

/// <summary>
/// Each list item in its source's item view.
/// </summary>
public class MainDataTemplateSelector : DataTemplateSelector
{
    public DataTemplate YoutubeVideoDataTemplate { get; set; }

    public DataTemplate SoundcloudDataTemplate { get; set; }

    public DataTemplate SpotifyDataTemplate { get; set; }

    /// <summary>
    /// Any other item, null included, throws; a null item gives an empty type name in the message.
    /// </summary>
    protected override DataTemplate OnSelectTemplate(object item, BindableObject container) => item switch
    {
        YoutubeDownloadViewModel => YoutubeVideoDataTemplate,
        SoundcloudDownloadViewModel => SoundcloudDataTemplate,
        SpotifyDownloadViewModel => SpotifyDataTemplate,
        _ => throw new ArgumentException($"No template for {item?.GetType().Name}.", nameof(item)),
    };
}
