/*
 * Code-behind for a Grid view that builds its XAML content, then calls the buffer progress handler
 * once loaded.
 */
namespace Yosu.Views;

public partial class YoutubeVideoItemView : Grid
{
    public YoutubeVideoItemView()
    {
        InitializeComponent();
    }

    private void YoutubeVideoItemView_Loaded(object sender, EventArgs e)
    {
        OnBufferProgressBarVisibilityChanged();
    }

    private async void OnBufferProgressBarVisibilityChanged()
    {
    }
}
