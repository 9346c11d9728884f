/*
 * Two screen orientations, Portrait and Lanscape, where Portrait is value 0.
 */
namespace Dortavex
{
    public enum ScreenOrientation
    {
        Portrait,
        Lanscape
    }
}
