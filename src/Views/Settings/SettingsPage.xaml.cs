/*
 * Builds the page's XAML elements, then binds them to the supplied view model.
 */
using Yosu.ViewModels.Settings;

namespace Yosu.Views.Settings;

public partial class SettingsPage
{
    public SettingsPage(SettingsViewModel viewModel)
    {
        InitializeComponent();
        BindingContext = viewModel;
    }
}
