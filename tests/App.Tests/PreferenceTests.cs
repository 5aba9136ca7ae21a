/*
 * Sets preferences, calls `Save`, then starts a second host over the same app data folder and
 * reads the values back. This checks that they outlive a restart and shows what `Preferences.json`
 * holds. With a fresh folder and no file, the defaults must come back. One test covers settings
 * whose names hold "Count".
 */
using Yosu.Services;
using Yosu.ViewModels.Components;

namespace App.Tests;

public class PreferenceTests
{
    [Fact]
    public void StoredValuesComeBackAfterRestart()
    {
        var host = TestHost.Start();
        var preference = host.Get<PreferenceService>();
        preference.IsFirstRun = false;
        preference.UseAppCenterAnalytics = true;
        preference.CountryCode = "NL";
        preference.AppTheme = AppTheme.Dark;
        preference.SearchSourceType = SourceType.Spotify;
        preference.BlockedStores = [MusicStore.Spotify];
        preference.TransitionalColor = Colors.Red;
        preference.History = Samples.History(new DateTime(2026, 12, 1));
        preference.Save();

        // A new host over the same directory can only see what `Save` wrote to disk.
        var restarted = TestHost.Start(host.AppDataDirectory).Get<PreferenceService>();
        Assert.False(restarted.IsFirstRun);
        Assert.True(restarted.UseAppCenterAnalytics);
        Assert.Equal("NL", restarted.CountryCode);
        Assert.Equal(AppTheme.Dark, restarted.AppTheme);
        Assert.Equal(SourceType.Spotify, restarted.SearchSourceType);
        Assert.Equal([MusicStore.Spotify], restarted.BlockedStores);
        Assert.Equal(Colors.Red, restarted.TransitionalColor);

        // History keeps its order from `Samples.History`: the video first, then the SoundCloud
        // track, then the Spotify track.
        var (video, soundcloud, spotify) = (restarted.History[0].Video!, restarted.History[1].SoundcloudTrack!, restarted.History[2].SpotifyTrack!);
        Assert.Equal(Samples.Video().Id, video.Id);
        Assert.Equal(Samples.Video().Author.ChannelId, video.Author.ChannelId);
        Assert.Equal(TimeSpan.FromSeconds(213), video.Duration);
        Assert.Equal(480, video.Thumbnails[0].Resolution.Width);
        // These nested library objects must round-trip in full, not just the top-level fields of
        // the entry.
        Assert.Equal("audio/mpeg", soundcloud.Media!.Transcodings[0].Format!.MimeType);
        Assert.Equal("Sea Sounds", soundcloud.PublisherMetadata!.Artist);
        Assert.Equal("Sea Sounds", soundcloud.User!.Username);
        Assert.Equal(200_040, spotify.DurationMs);
        Assert.Equal("The Weeknd", spotify.Artists[0].Name);
        // The Spotify entry was given the date itself, with no offset, so it must come back equal
        // to the date that was passed in.
        Assert.Equal(new DateTime(2026, 12, 1), restarted.History[2].Date);

        // The raw file is checked too. Library models appear with snake_case keys, while
        // `startupPage` uses camelCase; for that key only its presence is checked.
        var json = File.ReadAllText(Path.Combine(host.AppDataDirectory, "Preferences.json"));
        Assert.Contains("\"mime_type\": \"audio/mpeg\"", json);
        Assert.Contains("\"contains_music\": true", json);
        Assert.Contains("\"duration_ms\": 200040", json);
        Assert.Contains("\"track_number\": 9", json);
        Assert.Contains("\"startupPage\"", json);
    }

    [Fact]
    public void MissingFileGivesTheDefaults()
    {
        // A new temp folder has no `Preferences.json`, so every value here comes from the
        // defaults.
        var preference = TestHost.Start().Get<PreferenceService>();

        Assert.True(preference.IsFirstRun);
        Assert.True(preference.IsParallelLoadingEnabled);
        Assert.Null(preference.UseAppCenterAnalytics);
        Assert.Equal(SourceType.Youtube, preference.SearchSourceType);
        Assert.Equal(AppTheme.Unspecified, preference.AppTheme);
        Assert.Equal(20, preference.PreferredSearchLimit);
        Assert.Equal(Colors.Green, preference.TransitionalColor);
        Assert.Empty(preference.History);
    }

    [Fact]
    public void SettingsWhoseNamesHoldCountAreSaved()
    {
        var host = TestHost.Start();
        var preference = host.Get<PreferenceService>();

        // The restarted host must return 7; only persistence is checked, not any effect on
        // loading.
        preference.ParallelLyricsRequestCount = 7;
        preference.CountryCode = "NL";
        preference.Save();

        var restarted = TestHost.Start(host.AppDataDirectory).Get<PreferenceService>();
        Assert.Equal(7, restarted.ParallelLyricsRequestCount);
        Assert.Equal("NL", restarted.CountryCode);
    }
}
