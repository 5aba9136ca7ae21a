/*
 * Partial view class whose content comes from its XAML markup.
 */
namespace Yosu.Views.ContextMenus;

public partial class DownloadingContextMenu : Yosu.Controls.ContentView
{
    public DownloadingContextMenu()
    {
        // Builds the XAML-declared elements; without it the view stays empty.
        InitializeComponent();
    }
}
