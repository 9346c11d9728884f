/*
 * Abstract base for the interstitial ad kinds; it adds nothing to Ad.
 */
namespace Dortavex
{
    public abstract class Interstitial : Ad
    {

    }
}
