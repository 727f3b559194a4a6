// Stand-in for the licence client: it asks no licence server and always refuses.
namespace LicenceWatchClientCom
{
    public class LicenceClient
    {
        public LicenceClient(string server, string userName)
        {
        }

        /// <summary>Asks the server for a licence: the stand-in never grants one.</summary>
        public bool RequestLicence() => false;
    }
}
