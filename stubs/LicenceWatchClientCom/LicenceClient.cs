// Stand-in for the licence client: it asks no licence server and always refuses.
namespace LicenceWatchClientCom
{
    public class LicenceClient
    {
        public LicenceClient(string server, string userName)
        {
            Server = server;
            UserName = userName;
        }

        public string Server { get; }
        public string UserName { get; }

        /// <summary>Asks the server for a licence: the stand-in never grants one.</summary>
        public bool RequestLicence() => false;
    }
}
