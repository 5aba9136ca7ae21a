/*
 * Builds fixed YouTube, SoundCloud and Spotify models with fields that tests compare after a save
 * and reload. It also wraps one of each in history entries dated on consecutive days.
 */
using SoundCloudExplode.Tracks;
using SoundCloudExplode.Users;
using SpotifyExplode.Albums;
using SpotifyExplode.Artists;
using SpotifyExplode.Tracks;
using Yosu.Models;
using YoutubeExplode.Channels;
using YoutubeExplode.Common;
using YoutubeExplode.Videos;
using SoundCloudTrack = SoundCloudExplode.Tracks.Track;
using SpotifyTrack = SpotifyExplode.Tracks.Track;

namespace App.Tests;

/// <summary>
/// History entries of the three sources.
/// </summary>
public static class Samples
{
    /// <summary>
    /// The thumbnail URL is built from `id`, so a different id gives a matching thumbnail. The
    /// 213-second duration and the 480 width are what `PreferenceTests` checks.
    /// </summary>
    public static Video Video(string title = "Never Gonna Give You Up", string id = "dQw4w9WgXcQ") => new(
        VideoId.Parse(id), title, new Author(ChannelId.Parse("UCuAXFkgsw1L7xaCfnd5JJOw"), "Rick Astley"),
        new DateTimeOffset(2009, 10, 25, 0, 0, 0, TimeSpan.Zero), "A song", TimeSpan.FromSeconds(213),
        [new Thumbnail($"https://i.ytimg.com/vi/{id}/hqdefault.jpg", new Resolution(480, 360))], ["pop"], new Engagement(10, 2, 1));

    /// <summary>
    /// The default URL points at loopback port 1; tests that stream can pass a `MediaServer.Url`
    /// instead. The permalink lowercases the title and turns spaces into hyphens, so "Ocean Waves"
    /// becomes "ocean-waves".
    /// </summary>
    public static SoundCloudTrack SoundcloudTrack(string title = "Ocean Waves", string url = "http://127.0.0.1:1/ocean.mp3") => new()
    {
        Id = 42,
        Title = title,
        Duration = 125_000,
        PlaybackCount = 1500,
        DisplayDate = new DateTime(2024, 5, 1, 0, 0, 0, DateTimeKind.Utc),
        ArtworkUrl = "https://i1.sndcdn.com/artworks-1-large.jpg",
        PermalinkUrl = $"https://soundcloud.com/someone/{title.Replace(' ', '-').ToLowerInvariant()}",
        User = new User { Id = 7, Username = "Sea Sounds" },
        Media = new Media { Transcodings = [new Transcoding { Url = url, Format = new Format { Protocol = "progressive", MimeType = "audio/mpeg" } }] },
        PublisherMetadata = new PublisherMetadata { Id = 9, Urn = "soundcloud:tracks:42", Artist = "Sea Sounds", ContainsMusic = true },
    };

    /// <summary>
    /// `DurationMs` 200,040 and `TrackNumber` 9 are the values `PreferenceTests` looks for as
    /// `duration_ms` and `track_number` in the saved JSON.
    /// </summary>
    public static SpotifyTrack SpotifyTrack(string title = "Blinding Lights") => new()
    {
        Id = new TrackId("0VjIjW4GlUZAMYd2vXMi3b"),
        Title = title,
        DurationMs = 200_040,
        TrackNumber = 9,
        Artists = [new Artist { Id = "1Xyo4u8uXC1ZmMpatF05PJ", Name = "The Weeknd" }],
        Album = new Album { Id = "4yP0hdKOZPNshxUOjY0cZj", Name = "After Hours", Images = [new() { Url = "https://i.scdn.co/image/a", Width = 640, Height = 640 }] },
    };

    /// <summary>
    /// Entries are dated two days before, one day before, and on `date`. The last entry therefore
    /// holds exactly the date that was passed in.
    /// </summary>
    public static List<HistoryEntry> History(DateTime date) =>
    [
        HistoryEntry.Create(Video(), date.AddDays(-2)),
        HistoryEntry.Create(SoundcloudTrack(), date.AddDays(-1)),
        HistoryEntry.Create(SpotifyTrack(), date),
    ];
}
