// Stand-in for the Plugin.ContextMenuContainer library, written from this app's calls: a view with a
// list of menu items, each a MenuItem whose bindings see the container's binding context. Opening
// the menu on a press is the platform's part; each item's Command is what that runs.
using System.Collections.ObjectModel;
using System.Collections.Specialized;

[assembly: XmlnsDefinition("https://github.com/zendenia/Plugin.ContextMenuContainer", "Plugin.ContextMenuContainer")]

namespace Plugin.ContextMenuContainer;

public class ContextMenuItem : MenuItem;

public class ContextMenuContainer : ContentView
{
    public static readonly BindableProperty MenuItemsProperty = BindableProperty.Create(
        nameof(MenuItems), typeof(ObservableCollection<ContextMenuItem>), typeof(ContextMenuContainer),
        defaultValueCreator: bindable =>
        {
            var items = new ObservableCollection<ContextMenuItem>();
            items.CollectionChanged += ((ContextMenuContainer)bindable).OnMenuItemsChanged;
            return items;
        });

    public ObservableCollection<ContextMenuItem> MenuItems => (ObservableCollection<ContextMenuItem>)GetValue(MenuItemsProperty);

    protected override void OnBindingContextChanged()
    {
        base.OnBindingContextChanged();
        foreach (var item in MenuItems)
            SetInheritedBindingContext(item, BindingContext);
    }

    private void OnMenuItemsChanged(object? sender, NotifyCollectionChangedEventArgs e)
    {
        foreach (var item in e.NewItems?.OfType<ContextMenuItem>() ?? [])
            SetInheritedBindingContext(item, BindingContext);
    }
}
