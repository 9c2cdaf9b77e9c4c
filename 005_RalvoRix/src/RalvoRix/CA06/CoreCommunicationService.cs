/*
 * Creates a Hessian client proxy for the CoreICommunicationService interface, aimed at MainUrl.
 * When no URL has been assigned, MainUrl is read once from the communication config's "default"
 * entry and cached. Failures while building the proxy come back as a null result with the message
 * in err, rather than as exceptions.
 */
using System;
using System.Collections.Generic;

namespace RalvoRix.CA06
{
    internal class CoreCommunicationService
    {
        private string mainUrl;
        private System.Collections.ArrayList loginList = new System.Collections.ArrayList();

        public CoreCommunicationService()
        { 
        }

        public RalvoRix.SA06.CoreICommunicationService GetCoreComm(out string err)
        {
            err = "";
            return BuildHessianConnection(out err);
        }

        public RalvoRix.SA06.CoreICommunicationService BuildHessianConnection(out string err)
        {
            RalvoRix.SA06.CoreICommunicationService coreicomm = null;
            hessiancsharp.client.CHessianProxyFactory factory = new hessiancsharp.client.CHessianProxyFactory();
            err = "";
            try
            {
                // MainUrl is evaluated inside the try, so a missing "default" entry
                // (KeyNotFoundException) or an unreadable config is also caught and reported
                // through err.
                coreicomm = (RalvoRix.SA06.CoreICommunicationService)factory.Create(typeof(RalvoRix.SA06.CoreICommunicationService), this.MainUrl);
            }
            catch (Exception ex)
            {
                coreicomm = null;
                err = ex.Message;
            }
            factory = null;
            return coreicomm;
        }

        public string MainUrl
        {
            get
            {
                // The config is read only while mainUrl is null; an assigned value, including one
                // set before the first read, is never replaced.
                if (mainUrl == null)
                {
                    OpeCommunicationConfig c = new OpeCommunicationConfig();
                    Dictionary<string, CommunicationConfig> dictionary = c.Read(ref loginList);
                    CommunicationConfig cc = dictionary["default"];
                    mainUrl = cc.Url;
                }
                return mainUrl;
            }
            set
            {
                mainUrl = value;
            }
        }
    }
}
