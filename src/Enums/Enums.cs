namespace Yosu.Enums;

public enum PageName
{
    Explore,
}

public enum ListingLayout
{
    Large,
}

/// <summary>
/// When a stored field's new value is meant to take effect.
/// </summary>
public enum SettingsUpdateType
{
    Immediate,
    Delayed,
}
