/*
 * Applies the stored theme preference on construction, and opens each window on a navigation page
 * rooted at the one injected main page.
 */
using Yosu.Services;
using Yosu.Views;

namespace Yosu;

public partial class App : Application
{
    private readonly MainPage _mainPage;

    public App(PreferenceService preference, MainPage mainPage)
    {
        InitializeComponent();
        UserAppTheme = preference.AppTheme;
        _mainPage = mainPage;
    }

    protected override Window CreateWindow(IActivationState? activationState) => new(new NavigationPage(_mainPage));
}
