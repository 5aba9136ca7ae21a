/*
 * Starts the app and checks that the main page has exactly the History and Settings buttons, in
 * that order, and that each pushes its page.
 */
using Yosu.Views;
using Yosu.Views.Settings;

namespace App.Tests;

public class StartTests
{
    [Fact]
    public async Task MainPageOpensHistoryAndSettings()
    {
        var host = TestHost.Start();
        var navigation = host.Navigation();
        var buttons = Assert.IsType<MainPage>(navigation.CurrentPage).GetVisualTreeDescendants().OfType<Button>().ToList();
        Assert.Equal(["History", "Settings"], buttons.Select(b => b.Text));

        buttons[0].SendClicked();
        Assert.IsType<HistoryCollectionView>(navigation.CurrentPage);

        // Pops back to the main page so the second button, taken from the same list, is clicked on
        // the page it belongs to.
        await navigation.PopAsync();
        buttons[1].SendClicked();
        Assert.IsType<SettingsPage>(navigation.CurrentPage);
    }
}
