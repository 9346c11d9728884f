// Stand-in for BestHTTP's OnRequestFinishedDelegate (BestHTTP plug-in, not available here).
namespace BestHTTP
{
    public delegate void OnRequestFinishedDelegate(HTTPRequest originalRequest, HTTPResponse response);
}
