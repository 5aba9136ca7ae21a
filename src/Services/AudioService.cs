/*
 * Downloads a track's audio to disk. A YouTube video goes straight to stream download. A Spotify
 * track is first matched to the first YouTube search hit for its artists and title. A SoundCloud
 * track is fetched from its download address over the shared HttpClient. Each path builds a file
 * name from its source's template, skips the transfer when an existing file is to be kept, writes
 * through a wrapper that deletes the file on failure, and then writes tags. Settings are read on
 * each call, so a change applies to the next download.
 */
using SoundCloudExplode;
using TagLib;
using YoutubeExplode;
using YoutubeExplode.Videos;
using YoutubeExplode.Videos.Streams;
using SoundCloudTrack = SoundCloudExplode.Tracks.Track;
using SpotifyTrack = SpotifyExplode.Tracks.Track;

namespace Yosu.Services;

public enum MusicStore
{
    Youtube,
    Soundcloud,
    Spotify,
}

/// <summary>
/// An audio format the app prefers, by MIME type and bitrate in kbit/s.
/// </summary>
public record PreferredAudioFormat(string MimeType, int Bitrate, bool IsHighQuality = false);

/// <summary>
/// Downloads the audio of a YouTube video, a SoundCloud track or a Spotify track (found on YouTube)
/// into the download folder, named by its source's file name template.
/// </summary>
public class AudioService(SettingsService settings, HttpClient httpClient)
{
    public static class MimeTypes
    {
        public const string Mp4 = "audio/mp4";
        public const string WebmOpus = "audio/webm; codecs=opus";
    }

    private readonly YoutubeClient _youtube = new(httpClient);
    private readonly SoundCloudClient _soundcloud = new();

    /// <summary>
    /// Downloads the entity's audio and returns the file's path. Progress is reported as a fraction,
    /// or null while the size is unknown. A cancelled or failed download leaves no file behind.
    /// </summary>
    public async Task<string> DownloadAsync(object entity, IProgress<double?> progress, CancellationToken cancellationToken)
    {
        // Reporting null first puts the listener in the unknown-size state until the transfer
        // reports fractions.
        progress.Report(null);
        switch (entity)
        {
            case Video video:
                return await DownloadYoutubeAsync(video, settings.YoutubeFileNameTemplate, video.Title, video.Author.ChannelTitle, null, progress, cancellationToken);

            case SpotifyTrack track:
                // The joined artists, such as "A, B", serve both as the start of the search query
                // "A, B - Song" and as the file's artist.
                var artists = string.Join(", ", track.Artists.Select(artist => artist.Name));
                // Only the first search hit is used. With no hits, the download fails before any
                // file is created.
                var found = await _youtube.Search.GetVideosAsync($"{artists} - {track.Title}", cancellationToken)
                    .FirstOrDefaultAsync(cancellationToken)
                    ?? throw new InvalidOperationException($"No YouTube video was found for '{artists} - {track.Title}'.");
                // The search yields a search result rather than a Video, so the full video is
                // fetched by its id.
                var foundVideo = await _youtube.Videos.GetAsync(found.Id, cancellationToken);
                // The Spotify album name becomes the album tag. A plain video passes null here,
                // and its title is used instead.
                return await DownloadYoutubeAsync(foundVideo, settings.SpotifyFileNameTemplate, track.Title, artists, track.Album.Name, progress, cancellationToken);

            case SoundCloudTrack track:
                // A null download address throws before any file is created.
                var url = await _soundcloud.Tracks.GetDownloadUrlAsync(track, cancellationToken)
                    ?? throw new InvalidOperationException("The track has no progressive transcoding to download.");
                var artist = track.PublisherMetadata?.Artist ?? track.User?.Username ?? "";
                // The extension follows the transcoding whose address was returned: a MIME type
                // containing "ogg" gives ogg, and anything else gives mp3. First throws when no
                // transcoding has that address.
                var extension = track.Media!.Transcodings.First(t => t.Url == url).Format?.MimeType?.Contains("ogg") == true ? "ogg" : "mp3";
                var filePath = GetFilePath(settings.SoundCloudFileNameTemplate, track.Title ?? "", artist, extension);
                // A file kept by the skip setting is not fetched again, but its tags are still
                // written.
                if (!ShouldSkip(filePath))
                    await WriteFileAsync(filePath, token => FetchAsync(url, filePath, progress, token), cancellationToken);
                WriteTags(filePath, track.Title, artist, track.Title, null);
                return filePath;

            default:
                throw new ArgumentException($"{entity.GetType().Name} can't be downloaded.", nameof(entity));
        }
    }

    /// <summary>
    /// The audio stream to download: the first that fits <see cref="PreferenceService.AudioFormats"/>
    /// in its order (container and codec, then a bitrate of at least the format's), else the one with
    /// the highest bitrate.
    /// </summary>
    public static IAudioStreamInfo ChooseAudioStream(IReadOnlyList<IAudioStreamInfo> streams)
    {
        // Formats are tried in PreferenceService's order, so an earlier format wins even when a
        // later one would give a higher bitrate.
        foreach (var format in PreferenceService.AudioFormats)
        {
            // Example: "audio/webm; codecs=opus" gives container "webm" and codec "opus".
            // "audio/mp4" gives container "mp4" and no codec, so any codec in that container
            // qualifies.
            var parts = format.MimeType.Split(';', StringSplitOptions.TrimEntries);
            var container = parts[0].Split('/')[1];
            var codec = parts.Length > 1 ? parts[1].Replace("codecs=", "").Trim('"') : null;
            // Among the streams that pass all three filters, the one with the highest bitrate is
            // taken. The floor is compared in kbit/s.
            var match = streams
                .Where(s => string.Equals(s.Container.Name, container, StringComparison.OrdinalIgnoreCase))
                .Where(s => codec is null || s.AudioCodec.Contains(codec, StringComparison.OrdinalIgnoreCase))
                .Where(s => s.Bitrate.KiloBitsPerSecond >= format.Bitrate)
                .MaxBy(s => s.Bitrate);
            if (match is not null)
                return match;
        }

        // When no stream meets any preferred format, the highest bitrate overall is used. An empty
        // list makes MaxBy return null, which throws.
        return streams.MaxBy(s => s.Bitrate) ?? throw new InvalidOperationException("The video has no audio stream.");
    }

    /// <summary>
    /// The template with $title, $author and $artist filled in, every character a file name can't
    /// hold replaced by '_', under the download folder.
    /// </summary>
    public string GetFilePath(string template, string title, string artist, string extension)
    {
        // $author and $artist both receive the artist. For example, "$artist - $title" with "A"
        // and "Song" gives "A - Song".
        var name = template.Replace("$title", title).Replace("$author", artist).Replace("$artist", artist);
        // Adds the characters Windows reserves to the platform's own list, since on Unix-like
        // systems that list holds little beyond '/' and the null character.
        var invalid = Path.GetInvalidFileNameChars().Concat(['/', '\\', ':', '*', '?', '"', '<', '>', '|']).ToHashSet();
        // Each forbidden character becomes '_' before trimming. For example, " A: B " becomes "A_
        // B".
        name = new string(name.Select(c => invalid.Contains(c) ? '_' : c).ToArray()).Trim();
        return Path.Combine(settings.DownloadDir, $"{name}.{extension}");
    }

    private bool ShouldSkip(string filePath) => settings.ShouldSkipExistingFiles && System.IO.File.Exists(filePath);

    private async Task<string> DownloadYoutubeAsync(Video video, string template, string title, string artist, string? album,
        IProgress<double?> progress, CancellationToken cancellationToken)
    {
        var manifest = await _youtube.Videos.Streams.GetManifestAsync(video.Id, cancellationToken);
        var stream = ChooseAudioStream(manifest.GetAudioOnlyStreams().ToList());
        var filePath = GetFilePath(template, title, artist, stream.Container.Name);
        if (!ShouldSkip(filePath))
        {
            // Adapts the library's IProgress<double> to the caller's IProgress<double?>. Each
            // double converts implicitly to a non-null fraction.
            var fraction = new Progress(fraction => progress.Report(fraction));
            // AsTask turns the library's ValueTask into the Task the write wrapper awaits.
            await WriteFileAsync(filePath, token => _youtube.Videos.Streams.DownloadAsync(stream, filePath, fraction, token).AsTask(), cancellationToken);
        }

        string? lyrics = null;
        // Captions are fetched only when the subtitle setting is on. The first listed caption
        // track is used, whatever its language.
        if (settings.ShouldInjectSubtitles)
        {
            var captions = await _youtube.Videos.ClosedCaptions.GetManifestAsync(video.Id, cancellationToken);
            if (captions.Tracks.FirstOrDefault() is { } track)
            {
                var closedCaptions = await _youtube.Videos.ClosedCaptions.GetAsync(track, cancellationToken);
                // Each caption's text becomes one line of the lyrics.
                lyrics = string.Join(Environment.NewLine, closedCaptions.Captions.Select(caption => caption.Text));
            }
        }

        WriteTags(filePath, title, artist, album ?? title, lyrics);
        return filePath;
    }

    private static async Task WriteFileAsync(string filePath, Func<CancellationToken, Task> write, CancellationToken cancellationToken)
    {
        // Creates the download folder before any writer opens the file. The directory name is
        // never null here, because GetFilePath always combines a folder with a name.
        Directory.CreateDirectory(Path.GetDirectoryName(filePath)!);
        try
        {
            await write(cancellationToken);
        }
        catch
        {
            // Deletes the file after any error, cancellation included, then rethrows the original
            // exception.
            System.IO.File.Delete(filePath);
            throw;
        }
    }

    private async Task FetchAsync(string url, string filePath, IProgress<double?> progress, CancellationToken cancellationToken)
    {
        // ResponseHeadersRead returns as soon as the headers arrive, so the length is known and
        // the body streams instead of being buffered whole.
        using var response = await httpClient.GetAsync(url, HttpCompletionOption.ResponseHeadersRead, cancellationToken);
        response.EnsureSuccessStatusCode();
        // With no Content-Length header this is null, and every progress report is then null.
        var length = response.Content.Headers.ContentLength;

        await using var source = await response.Content.ReadAsStreamAsync(cancellationToken);
        await using var destination = System.IO.File.Create(filePath);
        // 81920 bytes is the same buffer size Stream.CopyTo uses by default.
        var buffer = new byte[81920];
        long written = 0;
        int read;
        while ((read = await source.ReadAsync(buffer, cancellationToken)) > 0)
        {
            await destination.WriteAsync(buffer.AsMemory(0, read), cancellationToken);
            written += read;
            // Example: after 40_960 of 163_840 bytes, the report is 0.25.
            progress.Report(length > 0 ? (double)written / length.Value : null);
        }
    }

    /// <summary>
    /// Title, artist and album when media tags are on; the captions, when there are any, as lyrics.
    /// </summary>
    private void WriteTags(string filePath, string? title, string artist, string? album, string? lyrics)
    {
        // The file is opened only when there is something to write: either tags are on or lyrics
        // were found.
        if (!settings.ShouldInjectTags && lyrics is null)
            return;

        using var file = TagLib.File.Create(filePath);
        if (settings.ShouldInjectTags)
        {
            file.Tag.Title = title;
            file.Tag.Performers = [artist];
            file.Tag.Album = album;
        }

        if (lyrics is not null)
            file.Tag.Lyrics = lyrics;
        // Save writes the changed tags back into the audio file.
        file.Save();
    }

    /// <summary>
    /// Calls the delegate directly on the reporting thread, unlike System's Progress&lt;T&gt;,
    /// which posts to the captured synchronization context.
    /// </summary>
    private class Progress(Action<double> report) : IProgress<double>
    {
        public void Report(double value) => report(value);
    }
}
