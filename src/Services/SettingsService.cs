using System.Text.Json;
using System.Text.Json.Serialization;
using System.Text.Json.Serialization.Metadata;
using Cogwheel;
using CommunityToolkit.Mvvm.ComponentModel;

namespace Yosu.Services;

/// <summary>
/// The download settings that the Settings page shows, kept in Settings.json under the app data
/// folder.
/// </summary>
[INotifyPropertyChanged]
public partial class SettingsService : SettingsBase
{
    private static readonly JsonSerializerContext _serializerContext = new SerializerContext(new()
    {
        PropertyNameCaseInsensitive = true,
        WriteIndented = true,
    });

    public SettingsService() : base(Path.Combine(FileSystem.AppDataDirectory, "Settings.json"), _serializerContext) { }

    [ObservableProperty]
    public partial bool AlwaysCheckForUpdates { get; set; } = true;

    /// <summary>
    /// Created when the first download is written into it.
    /// </summary>
    [ObservableProperty]
    public partial string DownloadDir { get; set; } = Path.Combine(FileSystem.AppDataDirectory, "Downloads");

    [ObservableProperty]
    public partial bool ShouldInjectSubtitles { get; set; } = true;

    [ObservableProperty]
    public partial bool ShouldInjectTags { get; set; } = true;

    [ObservableProperty]
    public partial bool ShouldSkipExistingFiles { get; set; } = true;

    /// <summary>
    /// File name templates: $title, $author and $artist stand for the item's title and its author
    /// or artist.
    /// </summary>
    [ObservableProperty]
    public partial string YoutubeFileNameTemplate { get; set; } = "$author - $title";

    [ObservableProperty]
    public partial string SoundCloudFileNameTemplate { get; set; } = "$artist - $title";

    [ObservableProperty]
    public partial string SpotifyFileNameTemplate { get; set; } = "$artist - $title";

    /// <summary>
    /// Resolves every type by reflection.
    /// </summary>
    private class SerializerContext(JsonSerializerOptions options) : JsonSerializerContext(options)
    {
        private static readonly DefaultJsonTypeInfoResolver _reflectionResolver = new();

        protected override JsonSerializerOptions? GeneratedSerializerOptions => null;

        public override JsonTypeInfo? GetTypeInfo(Type type) => _reflectionResolver.GetTypeInfo(type, Options);
    }
}
