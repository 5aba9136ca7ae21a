using System.Collections.ObjectModel;

namespace Yosu.ViewModels;

/// <summary>
/// A named group of list items; its Count is the group footer's number of records.
/// </summary>
public class ListGroup<T>(string name, IEnumerable<T> items) : ObservableCollection<T>(items)
{
    public string Name { get; } = name;
}
