/*
 * Holds the client connection settings in one shared instance, coreCommon: a map of named
 * communication configs plus server IP, port and name strings. The strings start empty, but
 * UrlList stays null until something assigns it; CoreEvnContext.connName looks names up in that
 * map, so the map must be set first.
 */
using System.Collections.Generic;


namespace RalvoRix.CA06
{
    public class CoreCommon
    {
        public static CoreCommon coreCommon = new CoreCommon();
        private Dictionary<string, CommunicationConfig> urlList;
        private bool isMultiSystem;
        private string servreIp = "";
        private string serverPort = "";
        private string serverName = "";
        public CoreCommon()
        {
        }

        /// <summary>
        /// The getter hands out the same dictionary object, so entries added through it change the
        /// shared settings.
        /// </summary>
        public Dictionary<string, CommunicationConfig> UrlList
        {
            get
            {
                return urlList;
            }
            set
            {
                urlList = value;
            }
        }

        public bool IsMultiSystem
        {
            get
            {
                return isMultiSystem;
            }
            set
            {
                isMultiSystem = value;
            }
        }

        public string ServerIP
        {
            get
            {
                return servreIp;
            }
            set { servreIp = value; }
        }

        public string ServerPort
        {
            get
            {
                return serverPort;
            }
            set { serverPort = value; }
        }

        public string ServerName
        {
            get
            {
                return serverName;
            }
            set { serverName = value; }
        }
    }
}
