/*
 * Navigates from the root page to the History and Settings pages, both taken from the service
 * provider.
 */
using Yosu.Views.Settings;

namespace Yosu.Views;

/// <summary>
/// The root page: opens the History and Settings pages.
/// </summary>
public partial class MainPage : ContentPage
{
    private readonly IServiceProvider _services;

    public MainPage(IServiceProvider services)
    {
        InitializeComponent();
        _services = services;
    }

    /// <summary>
    /// GetRequiredService throws if the page type is not registered.
    /// </summary>
    private async void OnHistoryClicked(object sender, EventArgs e) =>
        await Navigation.PushAsync(_services.GetRequiredService<HistoryCollectionView>());

    private async void OnSettingsClicked(object sender, EventArgs e) =>
        await Navigation.PushAsync(_services.GetRequiredService<SettingsPage>());
}
