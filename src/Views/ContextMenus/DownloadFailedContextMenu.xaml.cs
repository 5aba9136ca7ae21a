/*
 * Code-behind that only builds this view from its paired XAML markup.
 */
namespace Yosu.Views.ContextMenus;

public partial class DownloadFailedContextMenu : Yosu.Controls.ContentView
{
    public DownloadFailedContextMenu()
    {
        InitializeComponent();
    }
}
