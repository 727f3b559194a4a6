using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using GalaSoft.MvvmLight.Messaging;
using LicenceWatchClientCom;

namespace Zenvavan.TalvaVel.Tools.Model
{
    /// <summary>
    /// The licence gate: answers the Action&lt;int&gt; request with 1 only when the licence client
    /// grants a licence.
    /// </summary>
    public static class Licence
    {
        private static readonly object recipient = new object();
        private static bool registered;

        public static string UserName { get; private set; }
        public static string Server { get; private set; }

        /// <summary>Reads the licence client's config beside the assembly and registers the answer once.</summary>
        public static void CheckConfig()
        {
            var path = Path.Combine(Path.GetDirectoryName(typeof(Licence).Assembly.Location), "LicenceWatchClientCom.dll.config");
            var appset = File.Exists(path) ? XDocument.Load(path).Root?.Elements("appset").LastOrDefault() : null;
            UserName = appset?.Attribute("UserName")?.Value ?? string.Empty;
            Server = appset?.Attribute("Server")?.Value ?? string.Empty;
            if (registered) return;
            registered = true;
            Messenger.Default.Register<Action<int>>(recipient,
                answer => answer(new LicenceClient(Server, UserName).RequestLicence() ? 1 : 0), true);
        }
    }
}
