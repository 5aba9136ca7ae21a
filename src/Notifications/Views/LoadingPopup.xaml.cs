/*
 * Popup whose XAML bindings resolve against the view model supplied through its constructor.
 */
using CommunityToolkit.Maui.Views;

using Notifications.ViewModels;

namespace Notifications.Views;

public partial class LoadingPopup : Popup
{
    public LoadingPopup(LoadingPopupViewModel viewModel)
    {
        InitializeComponent();
        BindingContext = viewModel;
    }
}
