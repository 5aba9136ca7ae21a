/*
 * Supplies a DataTemplate whose factory constructs a YoutubeVideoItemView.
 */
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;

namespace Yosu.Views;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class HistoryCollectionView : ContentPage
{
    private sealed class YoutubeVideoTemplateFactory
    {
        /// <summary>
        /// The lambda runs each time the template is instantiated, so every item gets its own new
        /// view.
        /// </summary>
        internal static DataTemplate Create() => new DataTemplate(() => new YoutubeVideoItemView());
    }
}
