
/*
 * Creates a bold, centered 18-point label to use as the header for a history group.
 */
namespace Yosu.Views;

public partial class HistoryCollectionView : ContentPage
{
	private sealed class GroupHeaderTemplate
	{
		internal object LoadDataTemplate()
		{
			var label = new Label
			{
				FontAttributes = FontAttributes.Bold,
				FontSize = 18d,
				HorizontalTextAlignment = TextAlignment.Center
			};

			// The "Name" path is looked up at runtime on whatever object becomes this label's
			// binding context.
			label.SetBinding(Label.TextProperty, new Binding("Name"));

			return label;
		}
	}
}
