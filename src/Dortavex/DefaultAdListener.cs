/*
 * No-op AdListener. Each callback is implemented explicitly and empty, so it can only be called
 * through an AdListener reference.
 */
namespace Dortavex
{
    public class DefaultAdListener : AdListener
    {
        #region AdListener implementation

        void AdListener.onAdLoaded()
        {
        }

        void AdListener.onAdFailedToLoad(string mess)
        {
        }

        void AdListener.onAdOpened()
        {
        }

        void AdListener.onAdClosed()
        {
        }

        void AdListener.onAdStart()
        {
        }

        #endregion
    }
}
