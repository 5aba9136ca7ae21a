/*
 * Grid-based view whose layout is declared in companion XAML markup.
 */
using CommunityToolkit.Maui.Converters;

namespace Yosu.Views
{
    public partial class SpotiyTrackItemView : Grid
    {
        public SpotiyTrackItemView()
        {
            // Builds the child controls declared in that XAML.
            InitializeComponent();
        }
    }
}
