// Stand-in for BestHTTP's HTTPResponse (BestHTTP plug-in, not available here).
using System.Text;

namespace BestHTTP
{
    public class HTTPResponse
    {
        internal HTTPResponse(int statusCode, byte[] data)
        {
            StatusCode = statusCode;
            Data = data;
        }

        internal int StatusCode { get; private set; }

        internal byte[] Data { get; private set; }

        public bool IsSuccess
        {
            // Unlike BestHTTP, a 304 does not count as success here.
            get { return StatusCode >= 200 && StatusCode < 300; }
        }

        public string DataAsText
        {
            get { return Data == null ? null : Encoding.UTF8.GetString(Data); }
        }
    }
}
