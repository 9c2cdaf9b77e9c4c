/*
 * Loads the "CA02_UserGroup" section of a shared XML table file into a list and looks group names
 * up by ID. Loading happens only while the static instance Static_T_CA02_UserGroup is being built,
 * and GetUserGroupName always reads that instance's list, so every instance answers from the same
 * data.
 */
using System;
using System.Collections.Generic;
using System.Xml;


namespace RalvoRix.CA06
{
    /// <summary>
    /// 人员工作组所属业务线管理。
    /// </summary>
    public class Table_CA02_UserGroup
    {
        /// <summary>
        /// 静态表格变量。
        /// </summary>
        public static Table_CA02_UserGroup Static_T_CA02_UserGroup = new Table_CA02_UserGroup();

        /// <summary>
        /// 人员工作组实体列表。
        /// </summary>
        public  List<OptionUserGroupInfo> UserGroup = new List<OptionUserGroupInfo>();

        /// <summary>
        /// 类初始化，先加载数据。
        /// </summary>
        public Table_CA02_UserGroup()
        {
            // The static field is still null only while its own initialiser runs this constructor,
            // so only the shared instance loads the file; instances created later keep an empty
            // UserGroup list.
            if (Table_CA02_UserGroup.Static_T_CA02_UserGroup == null)
            {
                LoadTableDB();
            }
        }

        /// <summary>
        /// 通过工作组get名称。
        /// </summary>
        /// <param name="strID">工作组名称。</param>
        /// <returns></returns>
        public string GetUserGroupName(string strID)
        {
            // The first match wins; an unknown ID, or a load that failed, gives "".
            foreach (OptionUserGroupInfo usergroup in Static_T_CA02_UserGroup.UserGroup)
            {
                if (strID == usergroup.UserGroup)
                {
                    return usergroup.UserGroupName;
                }
            }
            return "";
        }


        /// <summary>
        /// 加载人员工作组所属业务线表。
        /// </summary>
        private void LoadTableDB()
        {
            string strTable = System.Environment.CurrentDirectory + CoreResConfig.TABLE_CA02_BASE;
            XmlDocument xml = new XmlDocument();
            try
            {
                xml.Load(strTable);
                // Top-level entries come from the document's first child, and each must carry a
                // "name" attribute; sections with other names are skipped, and a missing name
                // throws, which ends the load.
                foreach (XmlNode xn in xml.FirstChild.ChildNodes)
                {
                    switch (xn.Attributes["name"].Value)
                    {
                        case "CA02_UserGroup":
                            foreach (XmlNode xnd in xn.ChildNodes)
                            {
                                OptionUserGroupInfo ougInfo = new OptionUserGroupInfo("", "", xnd.Attributes["c1"].Value, xnd.Attributes["c2"].Value);
                                UserGroup.Add(ougInfo);
                            }
                            break;
                    }
                }
            }
            catch (Exception ex)
            {

                // Any exception, such as a missing file or a row without c1 or c2, is logged and
                // stops the load; rows added before it stay in the list.
                CoreWriteLogFile wirelog = new CoreWriteLogFile();
                wirelog.WriteLog(ex.Message);
            }
        }

    }
}
