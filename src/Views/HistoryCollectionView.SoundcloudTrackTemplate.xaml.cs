namespace Yosu.Views;
public partial class HistoryCollectionView : ContentPage
{
    private sealed partial class SoundcloudTrackTemplate
    {
        internal object LoadDataTemplate()
        {
            // A new view is built on every call, so two callers never receive the same view
            // instance.
            // The result is typed as object, so callers must cast it to use it as a view.
            return new SoundcloudTrackItemView();
        }
    }
}
