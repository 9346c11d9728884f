/*
 * Delegate for a completed ad request, receiving a code, a message and the Ad.
 */
namespace Dortavex
{
    public delegate void OnAdRequestDone(int code, string mess, Ad ad);
}
