// Stand-in for the CommunityToolkit.Maui library, written from this app's calls: a converter, two
// behaviors, the popup and its showing, the toast and the folder picker. What needs a platform
// (drawing, the system's folder dialog) is handed to the host: IconTintColorBehavior only keeps
// its colour, and FolderPicker uses the picker the host installs.
using System.Globalization;
using System.Reflection;
using System.Windows.Input;

[assembly: XmlnsDefinition("http://schemas.microsoft.com/dotnet/2022/maui/toolkit", "CommunityToolkit.Maui.Converters")]
[assembly: XmlnsDefinition("http://schemas.microsoft.com/dotnet/2022/maui/toolkit", "CommunityToolkit.Maui.Behaviors")]
[assembly: XmlnsDefinition("http://schemas.microsoft.com/dotnet/2022/maui/toolkit", "CommunityToolkit.Maui.Views")]

namespace CommunityToolkit.Maui.Converters
{
    public class InvertedBoolConverter : IValueConverter
    {
        public object? Convert(object? value, Type targetType, object? parameter, CultureInfo culture) => value is not true;

        public object? ConvertBack(object? value, Type targetType, object? parameter, CultureInfo culture) => value is not true;
    }
}

namespace CommunityToolkit.Maui.Behaviors
{
    /// <summary>
    /// A behavior whose bindings resolve against the binding context of the view it is attached to.
    /// </summary>
    public abstract class BaseBehavior<TView> : Behavior<TView> where TView : VisualElement
    {
        protected TView? View { get; private set; }

        protected override void OnAttachedTo(TView bindable)
        {
            base.OnAttachedTo(bindable);
            View = bindable;
            BindingContext = bindable.BindingContext;
            bindable.BindingContextChanged += OnViewBindingContextChanged;
        }

        protected override void OnDetachingFrom(TView bindable)
        {
            bindable.BindingContextChanged -= OnViewBindingContextChanged;
            View = null;
            base.OnDetachingFrom(bindable);
        }

        private void OnViewBindingContextChanged(object? sender, EventArgs e) => BindingContext = View?.BindingContext;
    }

    /// <summary>
    /// Runs <see cref="Command"/> each time the view raises the event named by <see cref="EventName"/>,
    /// with <see cref="CommandParameter"/>, or the event's arguments when that is not set.
    /// </summary>
    public class EventToCommandBehavior : BaseBehavior<VisualElement>
    {
        public static readonly BindableProperty CommandProperty =
            BindableProperty.Create(nameof(Command), typeof(ICommand), typeof(EventToCommandBehavior));

        public static readonly BindableProperty CommandParameterProperty =
            BindableProperty.Create(nameof(CommandParameter), typeof(object), typeof(EventToCommandBehavior));

        private EventInfo? _eventInfo;
        private Delegate? _handler;

        public string? EventName { get; set; }

        public ICommand? Command
        {
            get => (ICommand?)GetValue(CommandProperty);
            set => SetValue(CommandProperty, value);
        }

        public object? CommandParameter
        {
            get => GetValue(CommandParameterProperty);
            set => SetValue(CommandParameterProperty, value);
        }

        protected override void OnAttachedTo(VisualElement bindable)
        {
            base.OnAttachedTo(bindable);
            _eventInfo = bindable.GetType().GetRuntimeEvent(EventName ?? "")
                ?? throw new ArgumentException($"{bindable.GetType().Name} has no event named '{EventName}'.");
            _handler = GetType().GetMethod(nameof(OnEvent), BindingFlags.NonPublic | BindingFlags.Instance)!
                .CreateDelegate(_eventInfo.EventHandlerType!, this);
            _eventInfo.AddEventHandler(bindable, _handler);
        }

        protected override void OnDetachingFrom(VisualElement bindable)
        {
            _eventInfo?.RemoveEventHandler(bindable, _handler);
            base.OnDetachingFrom(bindable);
        }

        private void OnEvent(object? sender, EventArgs eventArgs)
        {
            var parameter = CommandParameter ?? eventArgs;
            if (Command?.CanExecute(parameter) == true)
                Command.Execute(parameter);
        }
    }

    /// <summary>
    /// Keeps the tint colour of an image; tinting the pixels is the platform renderer's part.
    /// </summary>
    public class IconTintColorBehavior : BaseBehavior<VisualElement>
    {
        public static readonly BindableProperty TintColorProperty =
            BindableProperty.Create(nameof(TintColor), typeof(Color), typeof(IconTintColorBehavior));

        public Color? TintColor
        {
            get => (Color?)GetValue(TintColorProperty);
            set => SetValue(TintColorProperty, value);
        }
    }
}

namespace CommunityToolkit.Maui.Views
{
    public class Popup : ContentView
    {
        public static readonly BindableProperty ColorProperty =
            BindableProperty.Create(nameof(Color), typeof(Color), typeof(Popup), Colors.White);

        public Color Color
        {
            get => (Color)GetValue(ColorProperty);
            set => SetValue(ColorProperty, value);
        }

        public bool CanBeDismissedByTappingOutsideOfPopup { get; set; } = true;

        /// <summary>
        /// Takes the popup off the page that shows it.
        /// </summary>
        public void Close()
        {
            if (Parent is Page page)
                page.RemoveLogicalChild(this);
            Parent = null;
        }
    }

    public static class PopupExtensions
    {
        /// <summary>
        /// Shows the popup over the page: it becomes the page's logical child until it is closed.
        /// </summary>
        public static void ShowPopup(this Page page, Popup popup) => page.AddLogicalChild(popup);
    }
}

namespace CommunityToolkit.Maui.Alerts
{
    /// <summary>
    /// A short message; with no platform to draw it, it is written to the standard output.
    /// </summary>
    public class Toast
    {
        private Toast(string text) => Text = text;

        public string Text { get; }

        public static Toast Make(string text) => new(text);

        public Task Show(CancellationToken cancellationToken = default)
        {
            Console.WriteLine($"[toast] {Text}");
            return Task.CompletedTask;
        }
    }
}

namespace CommunityToolkit.Maui.Storage
{
    public record Folder(string Path, string Name);

    public record FolderPickerResult(Folder? Folder, Exception? Exception)
    {
        public bool IsSuccessful => Exception is null && Folder is not null;
    }

    public interface IFolderPicker
    {
        Task<FolderPickerResult> PickAsync(CancellationToken cancellationToken = default);
    }

    /// <summary>
    /// The system's folder dialog, which the platform host installs with <see cref="SetDefault"/>.
    /// </summary>
    public static class FolderPicker
    {
        private static IFolderPicker? _default;

        public static IFolderPicker Default =>
            _default ?? throw new PlatformNotSupportedException("No folder picker is installed on this platform.");

        public static void SetDefault(IFolderPicker picker) => _default = picker;
    }
}
