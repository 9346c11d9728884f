/*
 * Callbacks for an ad's lifecycle: loaded, failed to load with a message, opened, started and
 * closed.
 */
namespace Dortavex
{
    public interface AdListener
    {
        void onAdLoaded();

        void onAdFailedToLoad(string mess);

        void onAdOpened();

        void onAdClosed();

        void onAdStart();
    }
}
