#if ANDROID
using Android.App;
using Android.Content;
using Android.Content.PM;
using static Android.Provider.Settings;
#endif

using System.Reflection.Emit;
using System.Runtime.CompilerServices;

using YoutubeExplode.Videos;
using SpotifyExplode.Albums;
using Yosu.Spotify.Core;
using Yosu.Soundcloud.Core;

using Yosu.Common.Utils;
using Yosu.Common.Framework;
using Yosu.Kernel;
using Yosu.Views.MVVM.Models.Services.Player;

using Yosu.ViewModels.Framework;
using Yosu.Utils;
using Yosu.Kernel.Framework;
using Yosu.Kernel.Komponent;
using Yosu.Views.MVVM.Models.Services.Player.Framework;

namespace Yosu.Views;

public partial class PlaylistCollectionView : ContentPage
{
    public PlaylistListItem _playlistListItem { get; internal set; }
    
    public object _parameter { get; internal set; }

    public PlaylistCollectionView(BaseViewModel vm)
	{
		InitializeComponent();
	}
}
