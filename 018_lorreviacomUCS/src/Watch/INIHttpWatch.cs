/*
 * Binds the file UCSHttpWatch.ini to INIEndpointBase, with a 1000 ms retry interval and a 30000 ms
 * timeout.
 */
namespace lorrevia.com.UCS.Watch
{
    public class INIHttpWatch : INIEndpointBase
    {
        public const string c_FileName = "UCSHttpWatch.ini";

        public INIHttpWatch()
            : base(c_FileName)
        {
        }

        protected override int GetDefaultRetryIntervalMilliSeconds()
        {
            return 1000;
        }

        protected override int GetDefaultTimeoutMilliSeconds()
        {
            return 30000;
        }
    }
}
