/*
 * Wires the page's controls to a HistoryCollectionViewModel in code rather than in markup. The
 * constructor builds the control tree, makes the view model the binding context, and then attaches
 * every binding. Toolbar commands, search, select-all, pull-to-refresh, the item list and the
 * overlays all bind to view-model members. IsBusy drives the export and import indicator, the
 * overlay and whether refresh is enabled.
 */
using CommunityToolkit.Maui.Behaviors;
using CommunityToolkit.Maui.Converters;
using Yosu.ViewModels;

namespace Yosu.Views;

public partial class HistoryCollectionView : ContentPage
{
	public HistoryCollectionView(HistoryCollectionViewModel viewModel)
	{
		// This must run before ApplyBindings, because the named controls that method binds are
		// created here.
		InitializeComponent();
		BindingContext = viewModel;

		ApplyBindings();
	}

	private void ApplyBindings()
	{
		this.SetBinding(TitleProperty, nameof(HistoryCollectionViewModel.Title));

		ExportToolbarItem.SetBinding(MenuItem.CommandProperty, nameof(HistoryCollectionViewModel.ExportCommand));
		ImportToolbarItem.SetBinding(MenuItem.CommandProperty, nameof(HistoryCollectionViewModel.ImportCommand));
		ClearSelectedToolbarItem.SetBinding(MenuItem.CommandProperty, nameof(HistoryCollectionViewModel.ClearSelectedCommand));
		ClearAllToolbarItem.SetBinding(MenuItem.CommandProperty, nameof(HistoryCollectionViewModel.ClearAllCommand));

		SearchEntry.SetBinding(SearchBar.TextProperty, nameof(HistoryCollectionViewModel.Query), BindingMode.TwoWay);
		SearchEntry.SetBinding(SearchBar.SearchCommandProperty, nameof(HistoryCollectionViewModel.QueryChangedCommand));

		SelectAllToggle.SetBinding(CheckBox.IsCheckedProperty, nameof(HistoryCollectionViewModel.IsSelectAllChecked), BindingMode.TwoWay);
		// The checkbox is also bound two-way to IsSelectAllChecked, so this command runs on every
		// CheckedChanged, both when the user taps it and when the view model changes the flag.
		var selectAllBehavior = new EventToCommandBehavior { EventName = nameof(CheckBox.CheckedChanged) };
		selectAllBehavior.SetBinding(EventToCommandBehavior.CommandProperty, nameof(HistoryCollectionViewModel.SelectOrUnselectAllCommand));
		SelectAllToggle.Behaviors.Add(selectAllBehavior);

		// The indicator spins and is shown while IsBusy is true, that is while an export or import runs.
		ExportImportActivityIndicator.SetBinding(ActivityIndicator.IsRunningProperty, nameof(HistoryCollectionViewModel.IsBusy));
		ExportImportActivityIndicator.SetBinding(IsVisibleProperty, nameof(HistoryCollectionViewModel.IsBusy));

		RefreshView.SetBinding(RefreshView.CommandProperty, nameof(HistoryCollectionViewModel.RefreshCommand));
		RefreshView.SetBinding(RefreshView.IsRefreshingProperty, nameof(HistoryCollectionViewModel.IsRefreshing), BindingMode.TwoWay);
		// Pull-to-refresh is disabled while IsBusy is true, so a refresh cannot start during an
		// export or import.
		RefreshView.SetBinding(IsEnabledProperty, nameof(HistoryCollectionViewModel.IsBusy), converter: new InvertedBoolConverter());

		CollectionView.SetBinding(ItemsView.ItemsSourceProperty, nameof(HistoryCollectionViewModel.Entities));
		// LoadMoreCommand runs when scrolling reaches the remaining-items threshold set on the
		// CollectionView.
		CollectionView.SetBinding(ItemsView.RemainingItemsThresholdReachedCommandProperty, nameof(HistoryCollectionViewModel.LoadMoreCommand));
		// Single and multiple selection are both bound, and the two-way SelectionMode binding
		// below decides which one applies.
		CollectionView.SetBinding(SelectableItemsView.SelectedItemProperty, nameof(HistoryCollectionViewModel.SelectedEntity), BindingMode.TwoWay);
		CollectionView.SetBinding(SelectableItemsView.SelectedItemsProperty, nameof(HistoryCollectionViewModel.SelectedEntities), BindingMode.TwoWay);
		CollectionView.SetBinding(SelectableItemsView.SelectionChangedCommandProperty, nameof(HistoryCollectionViewModel.SelectionChangedCommand));
		CollectionView.SetBinding(SelectableItemsView.SelectionModeProperty, nameof(HistoryCollectionViewModel.SelectionMode), BindingMode.TwoWay);

		LoadingActivityIndicator.SetBinding(ActivityIndicator.IsRunningProperty, nameof(HistoryCollectionViewModel.IsLoading));
		// The no-content label is visible whenever IsLoading is false, whether or not Entities has
		// items.
		NoContentLabel.SetBinding(IsVisibleProperty, nameof(HistoryCollectionViewModel.IsLoading), converter: new InvertedBoolConverter());

		// The overlay uses the same IsBusy flag as the export and import indicator, so both show
		// together.
		SelectionOverlayGrid.SetBinding(IsVisibleProperty, nameof(HistoryCollectionViewModel.IsBusy));
	}
}
