namespace Yosu.Controls;

/// <summary>
/// A content view with a Tag: the owner of the commands its content binds.
/// </summary>
public class ContentView : Microsoft.Maui.Controls.ContentView
{
    public static readonly BindableProperty TagProperty =
        BindableProperty.Create(nameof(Tag), typeof(object), typeof(ContentView));

    public object? Tag
    {
        get => GetValue(TagProperty);
        set => SetValue(TagProperty, value);
    }
}

/// <summary>
/// A progress bar that can show an indeterminate state.
/// </summary>
public class ProgressBar : Microsoft.Maui.Controls.ProgressBar
{
    public static readonly BindableProperty IsIntermediateProperty =
        BindableProperty.Create(nameof(IsIntermediate), typeof(bool), typeof(ProgressBar), false);

    public static readonly BindableProperty UseGradientProperty =
        BindableProperty.Create(nameof(UseGradient), typeof(bool), typeof(ProgressBar), false);

    public bool IsIntermediate
    {
        get => (bool)GetValue(IsIntermediateProperty);
        set => SetValue(IsIntermediateProperty, value);
    }

    public bool UseGradient
    {
        get => (bool)GetValue(UseGradientProperty);
        set => SetValue(UseGradientProperty, value);
    }
}
