/*
 * Builds the context menu view by loading its XAML-declared layout when constructed.
 */
#nullable enable
namespace Yosu.Views.ContextMenus;

public partial class InitialContextMenu : Yosu.Controls.ContentView
{
	public InitialContextMenu()
	{
		InitializeComponent();
	}
}
