#if ANDROID
using Android.App;
using Android.Content;
using Android.Content.PM;
using static Android.Provider.Settings;
#endif

using System.Collections.ObjectModel;

using CommunityToolkit.Maui.Behaviors;
using CommunityToolkit.Maui.Converters;
using Microsoft.Maui.Controls.Shapes;
using Microsoft.Maui.Layouts;
using Plugin.ContextMenuContainer;

using Yosu.ViewModels.Framework;



using Yosu.ViewModels;

namespace Yosu.Views;

public partial class HistoryCollectionView : ContentPage
{
    public HistoryCollectionView()
	{
		InitializeComponent();
    }

    private void InitializeComponent()
    {
        var invertedBoolConverter = new InvertedBoolConverter();

        var youtubeVideoDataTemplate = new DataTemplate(LoadYoutubeVideoTemplate);
        var soundcloudTrackDataTemplate = new DataTemplate(LoadSoundcloudTrackTemplate);
        var spotifyTrackDataTemplate = new DataTemplate(LoadSpotifyTrackTemplate);

        var mainDataTemplateSelector = new MainDataTemplateSelector
        {
            SoundcloudDataTemplate = soundcloudTrackDataTemplate,
            SpotifyDataTemplate = spotifyTrackDataTemplate,
            YoutubeVideoDataTemplate = youtubeVideoDataTemplate,
        };

        Resources = new ResourceDictionary
        {
            { "InvertedBoolConverter", invertedBoolConverter },
            { "YoutubeVideoDataTemplate", youtubeVideoDataTemplate },
            { "SoundcloudTrackDataTemplate", soundcloudTrackDataTemplate },
            { "SpotifyTrackDataTemplate", spotifyTrackDataTemplate },
            { "mainDataTemplateSelector", mainDataTemplateSelector },
        };

        // Header: navigation bar, title and menu
        var navBar = new CustomNavBar
        {
            Margin = new Thickness(24, 20, 0, 20),
        };
        navBar.SetValue(CustomNavBar.ShowBackButtonProperty, false);
        navBar.SetValue(CustomNavBar.ShowTitleLabelProperty, false);
        Grid.SetColumn(navBar, 0);

        var titleLabel = new Label
        {
            FontAttributes = FontAttributes.Bold,
            FontSize = 20,
            HorizontalOptions = LayoutOptions.Center,
            LineBreakMode = LineBreakMode.TailTruncation,
            VerticalOptions = LayoutOptions.Center,
        };
        titleLabel.SetBinding(Label.TextProperty, "Title");
        Grid.SetColumn(titleLabel, 1);

        var menuContainer = new ContextMenuContainer
        {
            Margin = new Thickness(0, 0, 24, 0),
            HeightRequest = 30,
            HorizontalOptions = LayoutOptions.EndAndExpand,
            VerticalOptions = LayoutOptions.Center,
            WidthRequest = 30,
        };
        Grid.SetColumn(menuContainer, 2);

        var menuItems = (Collection<ContextMenuItem>)menuContainer.GetValue(ContextMenuContainer.MenuItemsProperty);
        menuItems.Add(CreateMenuItem("Export", "ExportCommand"));
        menuItems.Add(CreateMenuItem("Import", "ImportCommand"));
        menuItems.Add(CreateMenuItem("Clear Selected", "ClearSelectedCommand"));
        menuItems.Add(CreateMenuItem("Clear All", "ClearAllCommand"));

        var menuIcon = new FontImageSource
        {
            FontFamily = "Material",
            Glyph = "\uE5D4",
            Size = 30,
        };
        menuIcon.SetAppThemeColor(FontImageSource.ColorProperty, (Color)FindResource("Gray400"), (Color)FindResource("White"));

        var menuButton = new ImageButton
        {
            HeightRequest = 30,
            HorizontalOptions = LayoutOptions.EndAndExpand,
            VerticalOptions = LayoutOptions.Center,
            WidthRequest = 30,
            Source = menuIcon,
        };

        var menuGrid = new Grid();
        var touchBehavior = new Berry.Maui.Behaviors.TouchBehavior();
        touchBehavior.SetValue(Berry.Maui.Behaviors.TouchBehavior.NativeAnimationProperty, true);
        menuGrid.Behaviors.Add(touchBehavior);
        menuGrid.Children.Add(menuButton);
        menuContainer.Content = menuGrid;

        var headerGrid = new Grid
        {
            ColumnDefinitions = new ColumnDefinitionCollection(
                new ColumnDefinition(GridLength.Auto),
                new ColumnDefinition(GridLength.Star),
                new ColumnDefinition(GridLength.Auto)),
        };
        Grid.SetRow(headerGrid, 0);
        headerGrid.Children.Add(navBar);
        headerGrid.Children.Add(titleLabel);
        headerGrid.Children.Add(menuContainer);

        // Search box, hidden while multiple selection is active
        var searchGrid = new Grid
        {
            Margin = new Thickness(10),
            Padding = new Thickness(5, 0),
        };
        Grid.SetRow(searchGrid, 1);
        searchGrid.Triggers.Add(new DataTrigger(typeof(Grid))
        {
            Binding = CreateSelectionModeBinding(),
            Value = "Multiple",
            Setters = { new Setter { Property = VisualElement.IsVisibleProperty, Value = false } },
        });

        var searchBorder = new Border
        {
            Style = (Style)FindResource("EntrySearchBorderStyle"),
            StrokeShape = new RoundRectangle { CornerRadius = new CornerRadius(25) },
        };

        var searchContentGrid = new Grid
        {
            ColumnDefinitions = new ColumnDefinitionCollection(
                new ColumnDefinition(GridLength.Auto),
                new ColumnDefinition(GridLength.Star)),
            ColumnSpacing = 2,
        };

        var searchImage = new Image
        {
            Style = (Style)FindResource("EntrySearchImageStyle"),
        };
        searchContentGrid.Children.Add(searchImage);

        var searchEntry = new SearchBar
        {
            HeightRequest = 45,
            Placeholder = "Search",
            Style = (Style)FindResource("EntrySearchStyle"),
        };
        searchEntry.SetBinding(Entry.TextProperty, "Query");
        var queryChangedBehavior = new EventToCommandBehavior
        {
            EventName = "TextChanged",
        };
        queryChangedBehavior.SetBinding(EventToCommandBehavior.CommandProperty, "QueryChangedCommand");
        searchEntry.Behaviors.Add(queryChangedBehavior);
        searchContentGrid.Children.Add(searchEntry);

        searchBorder.Content = searchContentGrid;
        searchGrid.Children.Add(searchBorder);

        // Select all, shown while multiple selection is active
        var selectAllGrid = new Grid
        {
            Margin = new Thickness(10),
            Padding = new Thickness(5, 0),
            IsVisible = false,
        };
        Grid.SetRow(selectAllGrid, 1);
        selectAllGrid.Triggers.Add(new DataTrigger(typeof(Grid))
        {
            Binding = CreateSelectionModeBinding(),
            Value = "Multiple",
            Setters = { new Setter { Property = VisualElement.IsVisibleProperty, Value = true } },
        });

        var selectAllLayout = new HorizontalStackLayout
        {
            HeightRequest = 45,
            HorizontalOptions = LayoutOptions.Center,
            VerticalOptions = LayoutOptions.Center,
        };

        var selectAllCheckBox = new CheckBox();
        selectAllCheckBox.SetBinding(CheckBox.IsCheckedProperty, "IsSelectAllChecked");
        var selectAllBehavior = new EventToCommandBehavior
        {
            EventName = "CheckedChanged",
        };
        selectAllBehavior.SetBinding(EventToCommandBehavior.CommandProperty, "SelectOrUnselectAllCommand");
        selectAllCheckBox.Behaviors.Add(selectAllBehavior);
        selectAllLayout.Children.Add(selectAllCheckBox);

        selectAllLayout.Children.Add(new Label
        {
            FontAttributes = FontAttributes.Bold,
            FontSize = 16,
            Text = "Select all",
            VerticalTextAlignment = TextAlignment.Center,
        });

        selectAllGrid.Children.Add(selectAllLayout);

        // Busy indicator
        var busyGrid = new Grid
        {
            HorizontalOptions = LayoutOptions.CenterAndExpand,
            VerticalOptions = LayoutOptions.CenterAndExpand,
            ZIndex = 1000,
        };
        Grid.SetRow(busyGrid, 2);
        busyGrid.SetBinding(VisualElement.IsVisibleProperty, "IsBusy");

        var busyIndicator = new ActivityIndicator
        {
            HeightRequest = 60,
            HorizontalOptions = LayoutOptions.CenterAndExpand,
            IsRunning = true,
            VerticalOptions = LayoutOptions.CenterAndExpand,
            WidthRequest = 60,
        };
        busyIndicator.Triggers.Add(new DataTrigger(typeof(ActivityIndicator))
        {
            Binding = new Binding("IsLoading"),
            Value = "True",
            Setters =
            {
                new Setter { Property = ActivityIndicator.IsRunningProperty, Value = false },
                new Setter { Property = VisualElement.BackgroundColorProperty, Value = Colors.Transparent },
            },
        });
        busyGrid.Children.Add(busyIndicator);

        // History list
        var refreshView = new RefreshView
        {
            Margin = new Thickness(12, 0, 12, 0),
            ZIndex = -1,
        };
        Grid.SetRow(refreshView, 2);
        refreshView.SetBinding(RefreshView.CommandProperty, "RefreshCommand");
        refreshView.SetBinding(RefreshView.IsRefreshingProperty, "IsRefreshing");

        var collectionView = new CollectionView
        {
            IsGrouped = true,
            ItemTemplate = mainDataTemplateSelector,
            RemainingItemsThreshold = 1,
            GroupHeaderTemplate = new DataTemplate(LoadGroupHeaderTemplate),
            GroupFooterTemplate = new DataTemplate(LoadGroupFooterTemplate),
        };
        collectionView.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsBusy", converter: invertedBoolConverter));
        collectionView.SetBinding(ItemsView.ItemsSourceProperty, "Entities");
        collectionView.SetBinding(ItemsView.RemainingItemsThresholdReachedCommandProperty, "LoadMoreCommand");
        collectionView.SetBinding(SelectableItemsView.SelectedItemProperty, "SelectedEntity");
        collectionView.SetBinding(SelectableItemsView.SelectedItemsProperty, "SelectedEntities");
        collectionView.SetBinding(SelectableItemsView.SelectionChangedCommandProperty, "SelectionChangedCommand");
        collectionView.SetBinding(SelectableItemsView.SelectionModeProperty, "SelectionMode");

        var loadingIndicator = new ActivityIndicator
        {
            HeightRequest = 60,
            HorizontalOptions = LayoutOptions.CenterAndExpand,
            VerticalOptions = LayoutOptions.CenterAndExpand,
            WidthRequest = 60,
        };
        loadingIndicator.SetBinding(ActivityIndicator.IsRunningProperty, "IsLoading");
        loadingIndicator.SetBinding(VisualElement.IsVisibleProperty, "IsLoading");

        var footerLayout = new StackLayout();
        footerLayout.Children.Add(loadingIndicator);
        collectionView.Footer = footerLayout;

        var emptyGrid = new Grid
        {
            HorizontalOptions = LayoutOptions.FillAndExpand,
            IsVisible = false,
            VerticalOptions = LayoutOptions.FillAndExpand,
        };
        emptyGrid.Triggers.Add(new DataTrigger(typeof(Grid))
        {
            Binding = new Binding("IsBusy"),
            Value = "False",
            Setters = { new Setter { Property = VisualElement.IsVisibleProperty, Value = true } },
        });
        emptyGrid.Children.Add(new Label
        {
            FontSize = 16,
            HorizontalOptions = LayoutOptions.Center,
            Text = "Empty",
            VerticalOptions = LayoutOptions.Center,
        });
        collectionView.EmptyView = emptyGrid;

        refreshView.Content = collectionView;

        // Page root
        var mainGrid = new Grid
        {
            RowDefinitions = new RowDefinitionCollection(
                new RowDefinition(GridLength.Auto),
                new RowDefinition(GridLength.Auto),
                new RowDefinition(GridLength.Star)),
        };
        AbsoluteLayout.SetLayoutBounds(mainGrid, new Rect(0, 0, 1, 1));
        AbsoluteLayout.SetLayoutFlags(mainGrid, AbsoluteLayoutFlags.All);
        mainGrid.Children.Add(headerGrid);
        mainGrid.Children.Add(searchGrid);
        mainGrid.Children.Add(selectAllGrid);
        mainGrid.Children.Add(busyGrid);
        mainGrid.Children.Add(refreshView);

        var rootLayout = new AbsoluteLayout
        {
            HorizontalOptions = LayoutOptions.FillAndExpand,
        };
        rootLayout.Children.Add(mainGrid);

        Content = rootLayout;

        ExportToolbarItem = menuItems[0];
        ImportToolbarItem = menuItems[1];
        ClearSelectedToolbarItem = menuItems[2];
        ClearAllToolbarItem = menuItems[3];
        SearchEntry = searchEntry;
        SelectAllToggle = selectAllCheckBox;
        ExportImportActivityIndicator = busyIndicator;
        SelectionOverlayGrid = busyGrid;
        RefreshView = refreshView;
        CollectionView = collectionView;
        LoadingActivityIndicator = loadingIndicator;
        NoContentLabel = (Label)emptyGrid.Children[0];
    }

    private ContextMenuItem ExportToolbarItem, ImportToolbarItem, ClearSelectedToolbarItem, ClearAllToolbarItem;
    private SearchBar SearchEntry;
    private CheckBox SelectAllToggle;
    private ActivityIndicator ExportImportActivityIndicator, LoadingActivityIndicator;
    private Grid SelectionOverlayGrid;
    private RefreshView RefreshView;
    private CollectionView CollectionView;
    private Label NoContentLabel;

    private static object LoadYoutubeVideoTemplate() => YoutubeVideoTemplateFactory.Create().CreateContent();

    private static object LoadSoundcloudTrackTemplate() => new SoundcloudTrackTemplate().LoadDataTemplate();

    private static object LoadSpotifyTrackTemplate() => new SpotifyTrackTemplate().LoadDataTemplate();

    private static object LoadGroupHeaderTemplate() => new GroupHeaderTemplate().LoadDataTemplate();

    private static object LoadGroupFooterTemplate() => new RecordCountTemplate().LoadDataTemplate();

    private static ContextMenuItem CreateMenuItem(string text, string commandPath)
    {
        var item = new ContextMenuItem();
        item.SetBinding(ContextMenuItem.CommandProperty, commandPath);
        item.SetValue(ContextMenuItem.TextProperty, text);
        return item;
    }

    private static Binding CreateSelectionModeBinding() =>
        new Binding("BindingContext.SelectionMode",
            source: new RelativeBindingSource(RelativeBindingSourceMode.FindAncestor, typeof(HistoryCollectionView)));

    private static object FindResource(string key) =>
        App.Current.Resources.TryGetValue(key, out var value) ? value : null;

    public static async Task<bool> OpenPlaylistAsync(BaseViewModel vm, PlaylistListItem p, bool navigation = true, object parameter = null)
    {
        try
        {
            (App.Current.MainPage as NavigationPage).BarBackgroundColor = Colors.Transparent;

            var page = new PlaylistCollectionView(vm)
            {
                _playlistListItem = p,
                _parameter = parameter,
            };

            await vm.Navigation.PushAsync(page, navigation);

            return true;
        }
        catch (Exception ex)
        {
            System.Diagnostics.Debug.WriteLine(ex);
        }
        return false;
    }
}
