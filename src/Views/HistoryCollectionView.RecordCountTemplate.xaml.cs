/*
 * Builds in code a data template label showing the bound Count as a total-records line.
 */
using Microsoft.Maui.Controls;

namespace Yosu.Views;

public partial class HistoryCollectionView : ContentPage
{
    private sealed class RecordCountTemplate
    {
        internal object LoadDataTemplate()
        {
            var label = new Label
            {
                Margin = new Microsoft.Maui.Thickness(10.0, 0.0, 0.0, 10.0)
            };
            // The D format needs an integer Count; 42 shows as "Total records: 42".
            label.SetBinding(Label.TextProperty, new Binding("Count", stringFormat: "Total records: {0:D}"));
            return label;
        }
    }
}
