
/*
 * Builds the history page's Spotify track template, returning a new item view per call.
 */
namespace Yosu.Views;

public partial class HistoryCollectionView : ContentPage
{
	private sealed partial class SpotifyTrackTemplate
	{
		internal object LoadDataTemplate()
		{
			return new SpotiyTrackItemView();
		}
	}
}
