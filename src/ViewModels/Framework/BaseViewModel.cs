using CommunityToolkit.Mvvm.ComponentModel;

namespace Yosu.ViewModels.Framework;

public abstract class BaseViewModel : ObservableObject
{
    /// <summary>
    /// The navigation of the app's window.
    /// </summary>
    public INavigation Navigation => Application.Current!.Windows[0].Page!.Navigation;
}

/// <summary>
/// A playlist as a list item.
/// </summary>
public class PlaylistListItem
{
    public string Title { get; set; } = "";
}
