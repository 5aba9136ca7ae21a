// Stand-in for the Berry.Maui library's TouchBehavior, written from this app's calls. It holds the
// tap and long-press commands that the platform's touch handling runs; animation is the
// renderer's part, so NativeAnimation is only kept.
using System.Windows.Input;

[assembly: XmlnsDefinition("https://schemas.zendenia/dotnet/2023/maui", "Berry.Maui.Behaviors")]

namespace Berry.Maui.Behaviors;

/// <summary>
/// This stub handles no touches, so Command and LongPressCommand are only held and never run,
/// whereas the library's behavior runs them on tap and on long press.
/// </summary>
public class TouchBehavior : Behavior<VisualElement>
{
    public static readonly BindableProperty CommandProperty =
        BindableProperty.Create(nameof(Command), typeof(ICommand), typeof(TouchBehavior));

    public static readonly BindableProperty CommandParameterProperty =
        BindableProperty.Create(nameof(CommandParameter), typeof(object), typeof(TouchBehavior));

    public static readonly BindableProperty LongPressCommandProperty =
        BindableProperty.Create(nameof(LongPressCommand), typeof(ICommand), typeof(TouchBehavior));

    public static readonly BindableProperty LongPressCommandParameterProperty =
        BindableProperty.Create(nameof(LongPressCommandParameter), typeof(object), typeof(TouchBehavior));

    public static readonly BindableProperty NativeAnimationProperty =
        BindableProperty.Create(nameof(NativeAnimation), typeof(bool), typeof(TouchBehavior), false);

    public static readonly BindableProperty ShouldMakeChildrenInputTransparentProperty =
        BindableProperty.Create(nameof(ShouldMakeChildrenInputTransparent), typeof(bool), typeof(TouchBehavior), true);

    public ICommand? Command { get => (ICommand?)GetValue(CommandProperty); set => SetValue(CommandProperty, value); }

    public object? CommandParameter { get => GetValue(CommandParameterProperty); set => SetValue(CommandParameterProperty, value); }

    public ICommand? LongPressCommand { get => (ICommand?)GetValue(LongPressCommandProperty); set => SetValue(LongPressCommandProperty, value); }

    public object? LongPressCommandParameter { get => GetValue(LongPressCommandParameterProperty); set => SetValue(LongPressCommandParameterProperty, value); }

    public bool NativeAnimation { get => (bool)GetValue(NativeAnimationProperty); set => SetValue(NativeAnimationProperty, value); }

    public bool ShouldMakeChildrenInputTransparent
    {
        get => (bool)GetValue(ShouldMakeChildrenInputTransparentProperty);
        set => SetValue(ShouldMakeChildrenInputTransparentProperty, value);
    }
}
