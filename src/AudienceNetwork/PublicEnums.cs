namespace AudienceNetwork
{
    /* Ad Position Options*/
    public enum AdPosition
    {
        /* BOTTOM set the ad in the bottom of the screen */
        BOTTOM = 2,
        /* Top set the ad in the top of the screen */
        TOP = 1,
        /* CUSTOM "used for bounds setting" */
        CUSTOM = 0
    };

    /* Ad Size Options */
    public enum AdSize
    {
        /* BANNER_HEIGHT_50: set ad size to standard banner (320x50) */
        BANNER_HEIGHT_50 = 0,
        /* BANNER_HEIGHT_90: set ad size to large banner (320x90) */
        BANNER_HEIGHT_90 = 1,
        /* RECTANGLE: set ad size to IAB rectangle format (300x250) */
        RECTANGLE_HEIGHT_250 = 2
    };
}
