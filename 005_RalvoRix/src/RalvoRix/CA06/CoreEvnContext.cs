/*
 * Gives UI code one object for server calls, logging, user info and form styling. Each context
 * creates its own OpeBase and passes every service call to it unchanged. MainUrl or connName
 * choose which server that OpeBase uses; connName does so by looking the name up in CoreCommon's
 * shared URL list. Setting setControlStyle loads a styling job from another assembly by reflection
 * on every use and applies the style file found under the application path, logging any failure
 * instead of throwing.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using RalvoRix.SA06;
using RalvoRix.CA04;
using System.Reflection;
using System.Data;

namespace RalvoRix.CA06
{
    public class CoreEvnContext
    {
        private OpeBase opeBase;
        /// <summary>
        /// Copied once at construction; setControlStyle reads
        /// OpeCommunicationConfig.Application_Path directly, so changing GlobalPath does not change
        /// where styles are looked up.
        /// </summary>
        private string globalPath = OpeCommunicationConfig.Application_Path;
        /// <summary>
        /// Filled by getInstance and keyed by short class name.
        /// </summary>
        private Dictionary<string, IBaseJob> runningJobListTemp = new Dictionary<string, IBaseJob>();
        public CoreEvnContext()
        {
            opeBase = new OpeBase();
        }

        public static CoreEvnContext CreateContext()
        {
            return new CoreEvnContext();
        }

        public string GlobalPath
        {
            get
            {
                return globalPath;
            }
            set
            {
                globalPath = value;
            }
        }

        public string connName
        {
            set
            {

                // Unknown names are ignored and the current URL stays;
                // CoreCommon.coreCommon.UrlList must already be assigned, since a null map throws
                // here.
                if (CoreCommon.coreCommon.UrlList.ContainsKey(value))
                {
                    RalvoRix.CA06.CommunicationConfig commconfig = CoreCommon.coreCommon.UrlList[value];
                    opeBase.MainUrl = commconfig.Url;
                }
 

            }
        }

        public string MainUrl
        {
            get
            {
                return opeBase.MainUrl;
            }
            set
            {
                opeBase.MainUrl = value;
            }
        }

        /// <summary>
        /// 设置当前窗体的界面风格。
        /// </summary>
        public System.Windows.Forms.Control setControlStyle
        {
            set
            {
                // Reloads the job list on every assignment. If the assembly or class can't be
                // loaded, the "CoreControlBase" key is absent, the indexer throws
                // KeyNotFoundException, and the failure is only logged, so this call applies no
                // style.
                getInstance();
                try
                {
                    runningJobListTemp["CoreControlBase"].SetControlStyle(value, OpeCommunicationConfig.Application_Path + CoreResConfig.SYSTEM_VSTYLE);

                }
                catch (Exception ex)
                {
                    WriteLog(ex.Message, UserInfo.GetUserID(), "样式错误", LogInfoLevel.Error);
                }
            }
        }

        public void WriteLog(string message, string UserID, string codeInfo, LogInfoLevel level)
        {
            // Creates a new writer for each call and passes the arguments on in the writer's own
            // order: message, level, user ID, code info.
            CoreWriteLogFile write = new CoreWriteLogFile();
            write.WriteLog(message, level, UserID,codeInfo);
        }

        public RalvoRix.SA06.CoreUserInfo UserInfo
        {
            get
            {
                return CoreUserInfo.UserInfo;
            }
        }

        #region DataTable类型的服务调用
        /// <summary>
        /// 客户端向服务发送的指令为数据查询对象实例
        /// </summary>
        /// <param name="ccp">用来在客户端系统调用服务，指定了接入的业务系统名称、方法Id、查询参数和查询的目的数据表。</param>
        /// <returns>返回包含数据集合的CoreClientParam</returns>

        public CoreClientParam ExecuteQueryToDataTable(CoreClientParam ccp)
        {
            // These wrappers add nothing of their own: each call goes with its arguments unchanged
            // to this context's OpeBase, whose MainUrl this class sets through MainUrl and
            // connName.
            return opeBase.ExecuteQueryToDataTable(ccp);
        }

        public CoreClientParam ExecuteQueryToDataTable(CoreClientParam ccp, CoreInvokeType cit)
        {
            return opeBase.ExecuteQueryToDataTable(ccp,cit);
        }

        public CoreClientParam ExecuteSortResultByQueryToDataTable(CoreClientParam  ccp, CoreInvokeType cit)
        {
            return opeBase.ExecuteSortResultByQueryToDataTable(ccp, cit);
        }
        #endregion

        #region 无返回数据的服务调用
        /// <summary>
        /// 此时表示没有需要返回的数据
        /// </summary>
        /// <param name="ccp"></param>
        /// <param name="cit"></param>
        /// <returns></returns>
        public CoreClientParam ExecuteNonQuery(CoreClientParam ccp, CoreInvokeType cit)
        {
            return opeBase.ExecuteNonQuery(ccp, cit);
        }
        #endregion

        #region 服务调用指定参数集合、方法ID和目标数据表
        /// <summary>
        /// 服务调用指定参数集合、方法ID和目标数据表
        /// </summary>
        /// <param name="methodId"></param>
        /// <param name="param"></param>
        /// <param name="dataTable"></param>
        /// <returns></returns>
        public CoreClientParam CoreServerQuery(string methodId, object[] param, DataTable dataTable)
        {
            return opeBase.CoreServerQuery(methodId, param, dataTable);
        }
        #endregion

        #region [ref] object[]类型的服务调用
        /// <summary>
        /// 服务调用指定参数集合和方法ID  但是不返回查询结果
        /// </summary>
        /// <returns></returns>
        public CoreClientParam CoreServerNonQuery(string methodId,object[] param)
        {
            return opeBase.CoreServerNonQuery(methodId, param);
        }
        #endregion [ref] object[]类型的服务调用

        private void getInstance()
        {
            Dictionary<string, string> runningJobList = new Dictionary<string, string>();
            // The only job loaded: the assembly name is the key, the full class name the value.
            runningJobList.Add("RalvoRix.CA03", "RalvoRix.CA03.CoreControlBase");

            //运行时服务列表
            runningJobListTemp.Clear();
            IBaseJob baseJob = null;
            foreach (String key in runningJobList.Keys)
            {
                baseJob = LoadAssembly(key, runningJobList[key]);
                // Jobs that fail to load are skipped rather than stored as null.
                if (baseJob != null)
                {
                    // Stored under the short class name, e.g. "RalvoRix.CA03.CoreControlBase"
                    // becomes "CoreControlBase", the key read by setControlStyle.
                    runningJobListTemp.Add(runningJobList[key].Replace("RalvoRix.CA03.", ""), baseJob);
                }
            }
        }

        private IBaseJob LoadAssembly(String ddlName, String className)
        {
            IBaseJob baseJob = null;
            try
            {
                System.Reflection.Assembly ass = null;	//程序集变量。
                // Assembly.Load takes an assembly display name such as "RalvoRix.CA03", not a file
                // path.
                ass = System.Reflection.Assembly.Load(ddlName);
                if (ass != null)
                {
                    // CreateInstance returns null when the class isn't found, and an object that
                    // doesn't implement IBaseJob is dropped, so both cases end in null.
                    Object o = ass.CreateInstance(className);
                    if (o != null && (o is IBaseJob))
                    {
                        baseJob = o as IBaseJob;
                    }
                }
            }
            catch
            {
            }
            // Any exception, such as a missing assembly, is swallowed by the catch and also ends
            // in null.
            return baseJob;
        }

    }
}
