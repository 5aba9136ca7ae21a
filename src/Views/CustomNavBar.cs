/*
 * Builds a header row in code from a back button and a bold title label. The two bindable
 * properties show or hide those controls through their change callbacks, and the label's text
 * follows the Title of whatever binding context the bar inherits, such as a page's view model.
 */
namespace Yosu.Views;

/// <summary>
/// A page header: a back button that pops the page, and the page's title.
/// </summary>
public class CustomNavBar : ContentView
{
    /// <summary>
    /// Defaults to true to match the controls' initial visibility, since the callback runs only
    /// when the value changes.
    /// </summary>
    public static readonly BindableProperty ShowBackButtonProperty = BindableProperty.Create(
        nameof(ShowBackButton), typeof(bool), typeof(CustomNavBar), true,
        propertyChanged: (bindable, _, value) => ((CustomNavBar)bindable)._backButton.IsVisible = (bool)value);

    public static readonly BindableProperty ShowTitleLabelProperty = BindableProperty.Create(
        nameof(ShowTitleLabel), typeof(bool), typeof(CustomNavBar), true,
        propertyChanged: (bindable, _, value) => ((CustomNavBar)bindable)._titleLabel.IsVisible = (bool)value);

    private readonly ImageButton _backButton;
    private readonly Label _titleLabel;

    public CustomNavBar()
    {
        // The style is taken from the app's resources under ImageButton.Back; with no app or no
        // such key, the button keeps the default style.
        _backButton = new ImageButton
        {
            Command = new Command(async () => await Navigation.PopAsync()),
            Style = Application.Current?.Resources.TryGetValue("ImageButton.Back", out var style) == true ? (Style)style : null,
        };
        _titleLabel = new Label { FontAttributes = FontAttributes.Bold, FontSize = 20, VerticalOptions = LayoutOptions.Center };
        _titleLabel.SetBinding(Label.TextProperty, "Title");
        Content = new HorizontalStackLayout { Spacing = 10, Children = { _backButton, _titleLabel } };
    }

    public bool ShowBackButton
    {
        get => (bool)GetValue(ShowBackButtonProperty);
        set => SetValue(ShowBackButtonProperty, value);
    }

    public bool ShowTitleLabel
    {
        get => (bool)GetValue(ShowTitleLabelProperty);
        set => SetValue(ShowTitleLabelProperty, value);
    }
}
