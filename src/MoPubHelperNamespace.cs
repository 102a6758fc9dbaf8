/// <summary>
/// Banner position, banner size and location-awareness enums; the first two count up from one.
/// </summary>
public enum IronSourceBannerPosition
{
    TOP = 1,
    BOTTOM
}

public enum IronSourceBannerSize
{
    BANNER = 1,
    LARGE_BANNER,
    RECTANGLE_BANNER,
    [System.Obsolete]
    TABLET_BANNER,
    SMART_BANNER
}
public enum MoPubLocationAwareness
{
    TRUNCATED,
    DISABLED,
    NORMAL
}
