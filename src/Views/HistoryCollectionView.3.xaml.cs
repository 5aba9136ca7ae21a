using System.Reflection.PortableExecutable;
using Berry.Maui;
using Berry.Maui.Cells;
using CommunityToolkit.Mvvm.ComponentModel;
using Microsoft.Maui;
using Microsoft.Maui.Controls.Xaml;
using Yosu.Services;
using Yosu.Services.Soundcloud;
using Yosu.Services.Soundcloud.Data;
using Yosu.Services.Spotify;
using Yosu.Services.Spotify.Database;
using Yosu.Services.Yosu;
using Yosu.Services.Youtube;
namespace Yosu.Views;
public partial class HistoryCollectionView : ContentPage
{
    private sealed partial class TrackItemTemplateHost
    {
        internal object LoadDataTemplate()
        {
            // A new view is built on every call, so two callers never receive the same view
            // instance.
            SoundcloudTrackItemView soundcloudTrackItemView = new();

            // The result is typed as object, so callers must cast it to use it as a view.
            return soundcloudTrackItemView;
        }
    }
}
