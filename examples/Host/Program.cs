// Does the Android host's part and no more: installs the headless stand-ins, starts the app through
// MauiProgram, opens its window and prints what the main page shows. The app data folder is the
// first argument (default: ./appdata).
using Headless;

var host = HeadlessHost.Install(Path.GetFullPath(args.Length > 0 ? args[0] : "appdata"));
var window = host.Start();
var navigation = (NavigationPage)window.Page!;
var page = navigation.CurrentPage;

Console.WriteLine($"App data: {host.AppDataDirectory}");
Console.WriteLine($"Page: {page.GetType().Name} \"{page.Title}\"");
foreach (var button in page.GetVisualTreeDescendants().OfType<Button>())
    Console.WriteLine($"  [{button.Text}]");
