// Stand-in for the Android host (a renderer and a device): it installs a dispatcher, the Essentials
// services the app calls (file system folders, launcher, clipboard, file picker), the folder
// picker and the answers to the app's dialogs, then starts the app through MauiProgram and opens
// its window. Nothing is drawn; what the app opens, copies or asks is kept here to be read.
using System.Reflection;
using CommunityToolkit.Maui.Storage;
using Microsoft.Maui.Controls.Internals;
using Microsoft.Extensions.DependencyInjection;
using Yosu;
using Yosu.Services;

namespace Headless;

public sealed class HeadlessHost
{
    private HeadlessHost(string appDataDirectory) => AppDataDirectory = appDataDirectory;

    public string AppDataDirectory { get; }

    /// <summary>Addresses the launcher was asked to open.</summary>
    public List<Uri> Opened { get; } = [];

    public string? ClipboardText { get; private set; }

    /// <summary>Answers to the file picker: a path, or null for a cancelled pick.</summary>
    public Queue<string?> PickedFiles { get; } = new();

    /// <summary>Answers to the folder picker: a path, or null for a cancelled pick.</summary>
    public Queue<string?> PickedFolders { get; } = new();

    /// <summary>Answers to confirmations; none queued means yes.</summary>
    public Queue<bool> Confirmations { get; } = new();

    /// <summary>Answers to prompts: the text entered, or null for cancel; none queued means cancel.</summary>
    public Queue<string?> PromptAnswers { get; } = new();

    /// <summary>Every dialog shown, as "title: message".</summary>
    public List<string> Dialogs { get; } = [];

    public MauiApp? MauiApp { get; private set; }

    public Application? App { get; private set; }

    public Window? Window { get; private set; }

    /// <summary>
    /// Installs the stand-ins, with the app's data kept in <paramref name="appDataDirectory"/>.
    /// </summary>
    public static HeadlessHost Install(string appDataDirectory)
    {
        Directory.CreateDirectory(appDataDirectory);
        var host = new HeadlessHost(appDataDirectory);
        DispatcherProvider.SetCurrent(new Dispatcher());
        SetEssential(typeof(FileSystem), "SetCurrent", new FileSystemStandIn(appDataDirectory));
        SetEssential(typeof(Launcher), "SetDefault", new LauncherStandIn(host));
        SetEssential(typeof(Clipboard), "SetDefault", new ClipboardStandIn(host));
        SetEssential(typeof(FilePicker), "SetDefault", new FilePickerStandIn(host));
        SetEssential(typeof(AppInfo), "SetCurrent", new AppInfoStandIn());
        FolderPicker.SetDefault(new FolderPickerStandIn(host));
        DependencyService.RegisterSingleton<IFontNamedSizeService>(new FontNamedSizes());
        return host;
    }

    /// <summary>
    /// Builds the app through MauiProgram, with this host's dialogs, and opens its window.
    /// </summary>
    public Window Start()
    {
        MauiApp = MauiProgram.CreateMauiApp(builder => builder.Services.AddSingleton<IDialogService>(new DialogStandIn(this)));
        App = (Application)MauiApp.Services.GetRequiredService<IApplication>();
        Window = (Window)((IApplication)App).CreateWindow(new ActivationState(new MauiContext(MauiApp.Services)));
        return Window;
    }

    // On plain net10.0 Essentials has only internal hooks for its implementations.
    private static void SetEssential(Type type, string method, object implementation) =>
        type.GetMethod(method, BindingFlags.Static | BindingFlags.NonPublic)!.Invoke(null, [implementation]);

    private sealed class Dispatcher : IDispatcher, IDispatcherProvider
    {
        public bool IsDispatchRequired => false;

        public bool Dispatch(Action action)
        {
            action();
            return true;
        }

        public bool DispatchDelayed(TimeSpan delay, Action action)
        {
            Task.Delay(delay).ContinueWith(_ => action());
            return true;
        }

        public IDispatcherTimer CreateTimer() => new DispatcherTimer();

        public IDispatcher? GetForCurrentThread() => this;
    }

    private sealed class DispatcherTimer : IDispatcherTimer
    {
        private Timer? _timer;

        public TimeSpan Interval { get; set; }

        public bool IsRepeating { get; set; } = true;

        public bool IsRunning => _timer is not null;

        public event EventHandler? Tick;

        public void Start() => _timer ??= new Timer(_ =>
        {
            if (!IsRepeating)
                Stop();
            Tick?.Invoke(this, EventArgs.Empty);
        }, null, Interval, IsRepeating ? Interval : Timeout.InfiniteTimeSpan);

        public void Stop()
        {
            _timer?.Dispose();
            _timer = null;
        }
    }

    // The device's sizes for named font sizes, in device-independent units.
    private sealed class FontNamedSizes : IFontNamedSizeService
    {
        public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes) => size switch
        {
            NamedSize.Micro => 10,
            NamedSize.Small or NamedSize.Caption => 12,
            NamedSize.Medium or NamedSize.Body or NamedSize.Subtitle => 16,
            NamedSize.Large => 20,
            NamedSize.Title => 24,
            _ => 14,
        };
    }

    private sealed class FileSystemStandIn(string appDataDirectory) : IFileSystem
    {
        public string CacheDirectory => Path.Combine(appDataDirectory, "cache");

        public string AppDataDirectory => appDataDirectory;

        public Task<Stream> OpenAppPackageFileAsync(string filename) => Task.FromResult<Stream>(File.OpenRead(filename));

        public Task<bool> AppPackageFileExistsAsync(string filename) => Task.FromResult(File.Exists(filename));
    }

    private sealed class LauncherStandIn(HeadlessHost host) : ILauncher
    {
        public Task<bool> CanOpenAsync(Uri uri) => Task.FromResult(true);

        public Task<bool> OpenAsync(Uri uri)
        {
            host.Opened.Add(uri);
            Console.WriteLine($"[launcher] {uri}");
            return Task.FromResult(true);
        }

        public Task<bool> OpenAsync(OpenFileRequest request) => OpenAsync(new Uri(request.File!.FullPath));

        public Task<bool> TryOpenAsync(Uri uri) => OpenAsync(uri);
    }

    private sealed class ClipboardStandIn(HeadlessHost host) : IClipboard
    {
        public bool HasText => host.ClipboardText is not null;

        public event EventHandler<EventArgs>? ClipboardContentChanged;

        public Task SetTextAsync(string? text)
        {
            host.ClipboardText = text;
            ClipboardContentChanged?.Invoke(this, EventArgs.Empty);
            return Task.CompletedTask;
        }

        public Task<string?> GetTextAsync() => Task.FromResult(host.ClipboardText);
    }

    private sealed class FilePickerStandIn(HeadlessHost host) : IFilePicker
    {
        public Task<FileResult?> PickAsync(PickOptions? options = null) =>
            Task.FromResult(host.PickedFiles.TryDequeue(out var path) && path is not null ? new FileResult(path) : null);

        public async Task<IEnumerable<FileResult>?> PickMultipleAsync(PickOptions? options = null) =>
            await PickAsync(options) is { } file ? [file] : null;
    }

    private sealed class FolderPickerStandIn(HeadlessHost host) : IFolderPicker
    {
        public Task<FolderPickerResult> PickAsync(CancellationToken cancellationToken = default) =>
            Task.FromResult(host.PickedFolders.TryDequeue(out var path) && path is not null
                ? new FolderPickerResult(new Folder(path, Path.GetFileName(path)), null)
                : new FolderPickerResult(null, new OperationCanceledException("The folder pick was cancelled.")));
    }

    private sealed class AppInfoStandIn : IAppInfo
    {
        public string PackageName => "app";

        public string Name => "App";

        public string VersionString => "1.0";

        public Version Version => new(1, 0);

        public string BuildString => "1";

        public void ShowSettingsUI()
        {
        }

        public AppTheme RequestedTheme => AppTheme.Light;

        public AppPackagingModel PackagingModel => AppPackagingModel.Packaged;

        public LayoutDirection RequestedLayoutDirection => LayoutDirection.LeftToRight;
    }

    private sealed class DialogStandIn(HeadlessHost host) : IDialogService
    {
        public Task AlertAsync(string title, string message, string cancel = "OK")
        {
            Show(title, message);
            return Task.CompletedTask;
        }

        public Task<bool> ConfirmAsync(string title, string message, string accept = "Yes", string cancel = "No")
        {
            Show(title, message);
            return Task.FromResult(!host.Confirmations.TryDequeue(out var answer) || answer);
        }

        public Task<string?> PromptAsync(string title, string message, string? initialValue = null)
        {
            Show(title, message);
            return Task.FromResult(host.PromptAnswers.TryDequeue(out var answer) ? answer : null);
        }

        private void Show(string title, string message)
        {
            host.Dialogs.Add($"{title}: {message}");
            Console.WriteLine($"[dialog] {title}: {message}");
        }
    }
}
