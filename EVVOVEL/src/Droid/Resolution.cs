/*
 * Named int constants for screen widths from 240 to 1920 pixels; being const, they can serve as
 * switch case labels, which need compile-time constants.
 */
namespace EVVOVEL.Droid
{
    /// <summary>
    /// Screen widths in pixels, as case labels.
    /// </summary>
    public static class Resolution
    {
        public const int Width_240 = 240;
        public const int Width_320 = 320;
        public const int Width_480 = 480;
        public const int Width_600 = 600;
        public const int Width_720 = 720;
        public const int Width_800 = 800;
        public const int Width_1080 = 1080;
        public const int Width_1280 = 1280;
        public const int Width_1920 = 1920;
    }
}
