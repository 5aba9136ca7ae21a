/*
 * Holds the loading popup's text, which starts as "Loading...". Bindings are notified when it
 * changes.
 */
using CommunityToolkit.Mvvm.ComponentModel;

namespace Notifications.ViewModels;

public partial class LoadingPopupViewModel : ObservableObject
{
    [ObservableProperty]
    public partial string LoadingText { get; set; } = "Loading...";
}
