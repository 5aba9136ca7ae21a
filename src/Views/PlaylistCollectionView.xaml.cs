#if ANDROID
using Android.App;
using Android.Content;
using Android.Content.PM;
using static Android.Provider.Settings;
#endif


using YoutubeExplode.Videos;


using Yosu.ViewModels.Framework;

namespace Yosu.Views;

public partial class PlaylistCollectionView : ContentPage
{
    public PlaylistListItem _playlistListItem { get; internal set; }
    
    public object _parameter { get; internal set; }

    public PlaylistCollectionView(BaseViewModel vm)
	{
		InitializeComponent();
		BindingContext = vm;
	}

    /// <summary>
    /// The item and parameter are set after construction, so the title is read again once the
    /// page is placed.
    /// </summary>
    protected override void OnParentSet()
    {
        base.OnParentSet();
        OnPropertyChanged(nameof(_playlistListItem));
    }
}
