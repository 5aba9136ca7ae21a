/*
 * Grid-based view whose constructor builds its XAML-declared content.
 */
#pragma warning disable

namespace Yosu.Views
{
	public partial class SoundcloudTrackItemView : global::Microsoft.Maui.Controls.Grid
	{
		public SoundcloudTrackItemView()
		{
			// Creates the children declared in the paired XAML markup.
			InitializeComponent();
		}
	}
}
