/*
 * Loads the communication settings file into a dictionary of CommunicationConfig entries keyed by
 * lowercase name or "default". It also collects login-server entries into a caller-supplied list.
 * WebConfig elements write url and dir into the shared CoreWebConfig.coreWebConfig instead of
 * creating an entry. Config children supply type, url, the login flag and the static __MID.
 * CoreMes2 children supply the remote server, title, corporation and about values.
 * CommunicationConfig only holds these values.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Windows.Forms;
using System.Collections;
namespace RalvoRix.CA06
{
    public class OpeCommunicationConfig
    {
        public static string Application_Path = "";
        public static string __MID = "";
        public OpeCommunicationConfig()
        {

        }
        /// <summary>
        /// Reads the configuration and discards the list of login-server entries.
        /// </summary>
        public Dictionary<string, CommunicationConfig> Read()
        {
            ArrayList al = new ArrayList();
            return Read(ref al);
        }

        /// <summary>
        /// LoginList is appended to, not cleared. A missing or malformed file makes doc.Load throw,
        /// and an isLoginServer value other than true or false makes bool.Parse throw; neither is
        /// caught here.
        /// </summary>
        public Dictionary<string, CommunicationConfig> Read(ref ArrayList LoginList)
        {
            Dictionary<string, CommunicationConfig> dict = new Dictionary<string, CommunicationConfig>();
            XmlDocument doc = new XmlDocument();
            // With no resolver, external DTDs and entities referenced by the file are not fetched
            // while loading.
            doc.XmlResolver = null;
            // The path is plain concatenation, so Application_Path must carry its own trailing
            // separator.
            string path = Application_Path + CoreResConfig.SYSTEM_COMMCONFIG;
            doc.Load(path);

            string type = "";
            string url = "";
            bool IsCoreMes2 = false;
            string remoteserverurl = "";
            string title = "";
            string corporation = "";
            string about = "";
            CommunicationConfig com = null;
            bool isLogin = false;

            // Type, url and the CoreMes2 values (but not the CoreMes2 flag) persist across nodes,
            // so a later node inherits values from earlier nodes it does not set.
            foreach (XmlNode node in doc.DocumentElement.ChildNodes)
            {
                if (node.NodeType != XmlNodeType.Element)
                    continue;
                if (node.Name == "WebConfig")
                {
                    foreach (XmlNode n in node.ChildNodes)
                    {
                        switch (n.Name)
                        {
                            case "url":
                                CoreWebConfig.coreWebConfig.WebUrl = n.InnerText;
                                break;
                            case "dir":
                                CoreWebConfig.coreWebConfig.WebDir = n.InnerText;
                                break;
                        }
                    }
                    continue;
                }
                // WebConfig nodes skip this reset and never create an entry; every other element,
                // whatever its name, creates one.
                isLogin = false;
                IsCoreMes2 = false;
                if (node.Name == "Config")
                {
                    //读取type
                    foreach (XmlNode n in node.ChildNodes)
                    {
                        switch (n.Name)
                        {
                            case "type":
                                type = n.InnerText;
                                break;
                            case "url":
                                url = n.InnerText;
                                break;
                            case "mid":
                                // Static and overwritten by each Config that has a mid, so the
                                // last one in the file wins; ExecuteMethod in OpeBase copies it
                                // into every request.
                                __MID = n.InnerText;
                                break;
                            case "isLoginServer":
                                isLogin = bool.Parse(n.InnerText);
                                break;
                        }
                    }
                }
                if (node.Name == "CoreMes2")
                {

                    IsCoreMes2 = true;
                    foreach (XmlNode n in node.ChildNodes)
                    {
                        switch (n.Name)
                        {
                            case "RemoteServerUrl":
                                remoteserverurl = n.InnerText;
                                break;
                            case "Title":
                                title = n.InnerText;
                                break;
                            case "Corporation":
                                corporation = n.InnerText;
                                break;
                            case "About":
                                about = n.InnerText;
                                break;
                        }
                    }
                }
                // Example: Config(type=A, url=U, isLoginServer=true) followed by CoreMes2(Title=T)
                // yields two entries, both with type A and url U. Only the first is a login entry;
                // the second has IsCoreMes2 true and title T.
                com = new CommunicationConfig(type, url, IsCoreMes2, remoteserverurl, title, corporation, about, isLogin);
                // An unnamed element takes the key default. A second unnamed element only raises a
                // message box and is dropped, without an exception.
                if (node.Attributes["name"] == null)
                {
                    if (!dict.ContainsKey("default"))
                    {
                        dict.Add("default", com);
                        if (com.IsLogin)
                            LoginList.Add(com);
                    }
                    else
                        MessageBox.Show("配置文件有两个不同的连接且未命名或命名相同，请修改！");
                }
                else
                {
                    // Names are lowercased, so Main and main collide and Add throws; lookups must
                    // use lowercase keys. A named default after an unnamed element also throws
                    // here, while the reverse order reaches the message box instead.
                    dict.Add(node.Attributes["name"].Value.ToLower(), com);
                    if (com.IsLogin)
                        LoginList.Add(com);
                }
            }

            return dict;
        }
    }

    /// <summary>
    /// Plain settings holder. The two-argument constructor leaves IsCoreMes2 and IsLogin false and
    /// the CM2 strings empty.
    /// </summary>
    public class CommunicationConfig
    {
        private string type;

        public string Type
        {
            get { return type; }
            set { type = value; }
        }
        private string url;

        public string Url
        {
            get { return url; }
            set { url = value; }
        }
        private bool isLogin;

        public bool IsLogin
        {
            get { return isLogin; }
            set { isLogin = value; }
        }
        public bool IsCoreMes2;
        public string CM2_RemoteServerUrl = "";
        public string CM2_Title = "";
        public string CM2_Corporation = "";
        public string CM2_About = "";

        public CommunicationConfig()
        { }
        public CommunicationConfig(string type, string url)
        {
            Type = type;
            Url = url;
        }
        public CommunicationConfig(string type, string url, bool IsCoreMes2, string remoteServerUrl, string title, string corporation, string about, bool isLogin)
        {
            Type = type;
            Url = url;
            this.IsCoreMes2 = IsCoreMes2;
            CM2_RemoteServerUrl = remoteServerUrl;
            CM2_Title = title;
            CM2_Corporation = corporation;
            CM2_About = about;
            IsLogin = isLogin;
        }
    }
}
