/*
 * Opens a playlist from the history view model. It checks that the pushed page carries the item,
 * the parameter and the shared view model, and that opening fails when the window's page is not a
 * navigation page.
 */
using Yosu.ViewModels;
using Yosu.ViewModels.Framework;
using Yosu.Views;

namespace App.Tests;

public class PlaylistTests
{
    [Fact]
    public async Task OpenPlaylistPushesThePageWithItsItem()
    {
        var host = TestHost.Start();
        var viewModel = host.Get<HistoryCollectionViewModel>();

        Assert.True(await HistoryCollectionView.OpenPlaylistAsync(viewModel, new PlaylistListItem { Title = "Road trip" }, parameter: 7));

        var navigation = host.Navigation();
        var page = Assert.IsType<PlaylistCollectionView>(navigation.CurrentPage);
        // Reads the page's underscore fields directly to see exactly what `OpenPlaylistAsync`
        // handed over.
        Assert.Equal("Road trip", page._playlistListItem.Title);
        Assert.Equal(7, page._parameter);
        Assert.Same(viewModel, page.BindingContext);
        Assert.Equal("Road trip", page.GetVisualTreeDescendants().OfType<Label>().Single().Text);
        // The push also leaves the navigation bar transparent.
        Assert.Equal(Colors.Transparent, navigation.BarBackgroundColor);
    }

    [Fact]
    public async Task OpenPlaylistReturnsFalseWhenItCannotPush()
    {
        var host = TestHost.Start();
        // A plain `ContentPage` replaces the window's `NavigationPage`, so the push cannot happen
        // and the call must return false.
        host.Window!.Page = new ContentPage();

        Assert.False(await HistoryCollectionView.OpenPlaylistAsync(host.Get<HistoryCollectionViewModel>(), new PlaylistListItem()));
    }
}
