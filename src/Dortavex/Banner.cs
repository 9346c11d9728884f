/*
 * Abstract base for the banner ad kinds; it adds nothing to Ad.
 */
namespace Dortavex
{
    abstract class Banner : Ad
    {
    }
}
