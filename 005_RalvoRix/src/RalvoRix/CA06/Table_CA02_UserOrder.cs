/*
 * Loads the "CA02_UserOrder" section of the XML table file named by TABLE_CA02_BASE into a list
 * and looks position names up by ID. Loading happens only while the static instance
 * Static_T_CA02_UserOrder is being built, and GetUserOrderName searches that shared list. Each row
 * needs c1 and c2 and may also carry a third attribute, c3, which is passed on as a time string.
 */
using System;
using System.Collections.Generic;
using System.Xml;


namespace RalvoRix.CA06
{
    /// <summary>
    /// 人员工作岗位管理。
    /// </summary>
    public class Table_CA02_UserOrder
    {
        /// <summary>
        /// 静态表格变量。
        /// </summary>
        public static Table_CA02_UserOrder Static_T_CA02_UserOrder = new Table_CA02_UserOrder();

        /// <summary>
        /// 人员工作岗实体列表。
        /// </summary>
        public  List<OptionUserOrderInfo> UserOrder = new List<OptionUserOrderInfo>();

        /// <summary>
        /// 类初始化，先加载数据。
        /// </summary>
        public Table_CA02_UserOrder()
        {
            // Null only while the static field's initialiser is running, so only the shared
            // instance reads the file.
            if (Static_T_CA02_UserOrder == null)
            {
                LoadTableDB();
            }
        }

        /// <summary>
        /// 通过岗位名字get工作岗位。
        /// </summary>
        /// <param name="strID">通过岗位名字。</param>
        /// <returns></returns>
        public string GetUserOrderName(string strID)
        {
            // The first match wins; "" comes back when the ID is unknown or the load failed.
            foreach (OptionUserOrderInfo userorder in Static_T_CA02_UserOrder.UserOrder)
            {
                if (strID == userorder.UserOrder)
                {
                    return userorder.UserOrderName;
                }
            }
            return "";
        }

        /// <summary>
        /// 加载人员工作岗表。
        /// </summary>
        private void LoadTableDB()
        {
            string strTable = System.Environment.CurrentDirectory + CoreResConfig.TABLE_CA02_BASE;
            XmlDocument xml = new XmlDocument();
            try
            {
                xml.Load(strTable);
                foreach (XmlNode xn in xml.FirstChild.ChildNodes)
                {
                    switch (xn.Attributes["name"].Value)
                    {
                        case "CA02_UserOrder":
                            foreach (XmlNode xnd in xn.ChildNodes)
                            {
                                // c3 is optional: when the attribute is missing, the indexer
                                // returns null, the .Value access throws, the empty catch swallows
                                // it, and orderTime stays "".
                                string orderTime = "";
                                try
                                {
                                    orderTime = xnd.Attributes["c3"].Value;
                                }
                                catch
                                {
                                }
                                // c1 and c2 are still required; without either, the exception
                                // reaches the outer catch and ends the load.
                                OptionUserOrderInfo ougInfo = new OptionUserOrderInfo("", "", xnd.Attributes["c1"].Value, xnd.Attributes["c2"].Value, orderTime);
                                UserOrder.Add(ougInfo);
                            }
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                // The error is only logged; rows read before the failure remain in UserOrder.
                CoreWriteLogFile wirelog = new CoreWriteLogFile();
                wirelog.WriteLog(ex.Message);
            }
        }

    }
}
