/*
 * Describes server connections by name. A web service connection runs every URL it is given
 * through FixupServerUrl before storing it, so the stored value always ends with the service
 * segment. A personal connection holds only its name.
 */
using System;
using System.Windows.Forms;

using Torrerix.Base;
using Torrerix.IntraWeb.Studio.DB.Logic;

namespace Torrerix.IntraWeb.Studio
{
    public class Connection
    {
        public string Name;
    }

    public class WebServiceConnection : Connection
    {
        private string FUrl;

        /// <summary>
        /// Strips a trailing "ashx", ensures a trailing slash, then appends the service segment if
        /// absent; for example, host/ becomes host/Torrerix.IntraWeb.Studio.WebAdm.WAService/ and
        /// already-normalized input is unchanged.
        /// </summary>
        public static string FixupServerUrl(string AServer)
        {
            if (AServer.EndsWith("ashx"))
            {
                int start = 0;
                int len = AServer.Length;
                AServer = AServer.Substring(start, len - "ashx".Length);
            }

            if (!AServer.EndsWith("/"))
            {
                AServer = AServer + "/";
            }

            if (AServer.IndexOf("Torrerix.IntraWeb.Studio.WebAdm.WAService") < 0)
            {
                AServer = AServer + "Torrerix.IntraWeb.Studio.WebAdm.WAService/";
            }

            return AServer;
        }

        public string Url
        {
            get
            {
                return FUrl;
            }

            set
            {
                // Until the first assignment the getter returns null.
                FUrl = FixupServerUrl(value);
            }
        }

    }

    public class WebServiceConnectionFromRegistry : WebServiceConnection
    {

    }

    public class PersonalConnection : Connection
    {
        public PersonalConnection(string AName)
        {
            Name = AName;
        }
    }
}
