/*
 * Keeps one shared list of favorite menu entries and moves it to and from an XML file under the
 * application path. LoadFromXml merges the text of each Menu element into the static list and
 * skips entries already present. SaveToXml rebuilds the whole file from that list.
 */
using System;
using System.Collections;
using System.Xml;
using RalvoRix.CA06;

namespace RalvoRix.CA02
{
    public class CoreAppRightMenuItem
    {
        public CoreAppRightMenuItem()
        {
        }
        string rightMenuItem= "";
        public string RightMenuItem
        {
            get { return rightMenuItem; }
            set { rightMenuItem = value; }
        }
    }

    public class CoreAppFavorites
    {
        /// <summary>
        /// Shared by every caller and never cleared here, so repeated loads only add new entries.
        /// </summary>
        public static ArrayList favoritesList = new ArrayList();
        /// <summary>
        /// Favorites.XML文档的操作：略
        /// </summary>
        public static void LoadFromXml()
        {
            //重新再读一次配置文件
            string smoduleFilePath = CoreClientOption.Application_Path + CoreResConfig.MAIN_Favorites;
            XmlDocument moduleDoc = new XmlDocument();
            // A null resolver keeps the loader from fetching external resources such as DTDs.
            moduleDoc.XmlResolver = null;
            // Any failure, such as a missing file or bad XML, is swallowed below, and the list
            // keeps whatever was merged before it.
            try
            {
                moduleDoc.Load(smoduleFilePath);
                foreach (XmlNode childNode in moduleDoc.FirstChild.ChildNodes)
                {
                    switch (childNode.Name)
                    {
                        case "Menu":
                            if (childNode.ChildNodes.Count > 0)
                            {
                                // Contains compares by string equality, so a file holding "A"
                                // twice yields one entry.
                                if (!favoritesList.Contains(childNode.FirstChild.Value))
                                {
                                    favoritesList.Add(childNode.FirstChild.Value);
                                }
                            }
                            break;
                    }
                }
            }
            catch
            {
            }
        }
        public static void SaveToXml()
        {
            string smoduleFilePath = CoreClientOption.Application_Path + CoreResConfig.MAIN_Favorites;
            XmlDocument moduleDoc = new XmlDocument();

            string xmlStr = "<RightMenuConfig>";
            // When the flag is off, the file is rewritten with an empty root and stored favorites
            // are dropped, although the in-memory list keeps them.
            if (CoreClientOption.StaticCoreClientOption.AppRightMenuFlag)
            {
                foreach (string rightkey in favoritesList)
                {
                    xmlStr += "<Menu>";
                    xmlStr += System.Security.SecurityElement.Escape(rightkey);
                    xmlStr += "</Menu>";
                }
            }

            xmlStr += "</RightMenuConfig>";
            // Entries are escaped above, so an entry read from an entity (such as "&amp;") is
            // written back the same way.
            moduleDoc.LoadXml(xmlStr);
            // Save overwrites the file, and unlike loading, its exceptions reach the caller.
            moduleDoc.Save(smoduleFilePath);
        }
    }
}
