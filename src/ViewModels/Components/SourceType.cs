/*
 * The order of these values is the order of the history's groups, from Youtube to Spotify.
 */
namespace Yosu.ViewModels.Components;

public enum SourceType
{
    None,
    Youtube,
    Soundcloud,
    Spotify,
}
