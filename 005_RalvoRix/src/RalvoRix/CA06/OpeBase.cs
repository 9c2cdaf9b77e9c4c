/*
 * Sends client calls to the server and turns their replies into DataTables. CoreServerQuery and
 * CoreServerNonQuery resolve a method ID through CoreServerConfigBean.serverConllection into
 * server and method names, then call an Execute variant in Internal mode. Every Execute variant
 * goes through ExecuteMethod. That method builds a CoreParamObject, refuses while STATIC_IF_ONLINE
 * is false, and sends over the ICE service or a CoreCommunicationService bound to MainUrl,
 * updating the shared CoreCheckNetwork state on failure. The caller's CoreClientParam carries the
 * input and receives the reply through SetReturnInfo. The DataTable variants then convert an
 * ArrayList of Hashtable rows and merge it into SourceDataTable.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Collections;
using System.Windows.Forms;
using RalvoRix.SA06;
using Infragistics.Win.UltraWinGrid;
using System.Xml;
using System.Drawing;
using Newtonsoft.Json;
using log4net;
 
namespace RalvoRix.CA06
{
    public class OpeBase
    {
        /// <summary>
        /// 设置连接标志位，无连接服务器时处于脱机状态
        /// </summary>
        public static bool STATIC_IF_ONLINE = false;

        /// <summary>
        /// Captured once from the working directory when the type is initialised; later directory
        /// changes do not update it.
        /// </summary>
        public static string Application_Path = System.Environment.CurrentDirectory;
        public static Dictionary<string, TrackInfoCallBackDelegate> BackData = new Dictionary<string, TrackInfoCallBackDelegate>();        
        private string _mainUrl = "";
        /// <summary>
        /// Passed to the communication service on each non-ICE call and to the network checker
        /// after a remote connection error.
        /// </summary>
        public string MainUrl
        {
            get
            {
                return _mainUrl;
            }
            set
            {
                _mainUrl = value;
            }
        }

        public OpeBase()
        {

        }

        /// <summary>
        /// 控件插入数据 业务对象
        /// </summary>
        /// <param name="args"></param>
        public CoreClientParam ExecuteCommonInsert(params object[] args)
        {
            return null;
        }
        /// <summary>
        /// 控件修改数据 业务对象
        /// </summary>
        /// <param name="args"></param>
        public CoreClientParam ExecuteCommonUpdate(params object[] args)
        {
            return null;
        }
        /// <summary>
        /// 控件删除数据 业务对象
        /// </summary>
        /// <param name="args"></param>
        public CoreClientParam ExecuteCommonDelete(params object[] args)
        {
            return null;
        }

        /// <summary>
        /// 页面操作控件 服务端查询用，用于查询时要把查询出的结果插到COREDATATABLE里,传入标识ID
        /// </summary>
        /// <param name="methodId"></param>
        /// <param name="param"></param>
        /// <returns></returns>
        public CoreClientParam CoreServerQuery(string methodId,object[] param,DataTable dataTable)
        {
            if (dataTable == null)
                return CoreServerQuery(methodId, param);
            else
            {
                CoreClientParam ccp = new CoreClientParam();
                // An unconfigured ID fails with ReturnCode -1 before any server call is made.
                if (!CoreServerConfigBean.serverConllection.ContainsKey(methodId))
                {
                    ccp.ReturnCode = -1;
                    ccp.ReturnInfo = "方法ID:" + methodId + " 没有找到，请确认是否配置好！";
                    return ccp;
                }
                CoreServerConfigBean cscb = CoreServerConfigBean.serverConllection[methodId] as CoreServerConfigBean;

                // The names and the error-display flag are copied only when both names are set.
                if (cscb.ServerName != null && cscb.MethodName != null)
                {
                    ccp.ServerName = cscb.ServerName;
                    ccp.MethodName = cscb.MethodName;
                    ccp.IfShowErrMsg = cscb.IsShowErrMsg;
                }

                ccp.ServerParams = param;
                ccp.SourceDataTable = dataTable;
                // Internal mode, so ExecuteMethod addresses the call by ServerName and MethodName
                // and ignores InvokeID.
                ccp = this.ExecuteQueryToDataTable(ccp, CoreInvokeType.Internal);
                return ccp;
            }
        }

        /// <summary>
        /// 页面操作控件 服务端查询用，用于查询时要把查询出的结果插到COREDATATABLE里
        /// </summary>
        /// <param name="methodId"></param>
        /// <param name="param"></param>
        /// <returns></returns>
        public CoreClientParam CoreServerQuery(string methodId, object[] param)
        {
            CoreClientParam ccp = new CoreClientParam();
            if (!CoreServerConfigBean.serverConllection.ContainsKey(methodId))
            {
                ccp.ReturnCode = -1;
                ccp.ReturnInfo = "方法ID:" + methodId + " 没有找到，请确认是否配置好！";
                return ccp;
            }            
            CoreServerConfigBean cscb = CoreServerConfigBean.serverConllection[methodId] as CoreServerConfigBean;

            if (cscb.ServerName != null && cscb.MethodName != null)
            {
                ccp.ServerName = cscb.ServerName;
                ccp.MethodName = cscb.MethodName;
                ccp.IfShowErrMsg = cscb.IsShowErrMsg;
            }

            ccp.ServerParams = param;
            // No SourceDataTable is set on this path, so the sort variant creates a fresh one
            // whose columns follow the reply's column index list.
            ccp = this.ExecuteSortResultByQueryToDataTable(ccp, CoreInvokeType.Internal);
            return ccp;
        }
        /// <summary>
        /// 页面操作控件 服务端更改用，用于更改时要把查询出的结果插到COREDATATABLE里
        /// </summary>
        /// <param name="methodId"></param>
        /// <param name="param"></param>
        /// <returns></returns>
        public CoreClientParam CoreServerNonQuery(string methodId, object[] param)
        {
            CoreClientParam ccp = new CoreClientParam();
            if (!CoreServerConfigBean.serverConllection.ContainsKey(methodId))
            {
                ccp.ReturnCode = -1;
                ccp.ReturnInfo = "方法ID:" + methodId + " 没有找到，请确认是否配置好！";
                return ccp;
            }
            CoreServerConfigBean cscb = CoreServerConfigBean.serverConllection[methodId] as CoreServerConfigBean;

            if (cscb.ServerName != null && cscb.MethodName != null)
            {
                ccp.ServerName = cscb.ServerName;
                ccp.MethodName = cscb.MethodName;
                ccp.IfShowErrMsg = cscb.IsShowErrMsg;
            }
            ccp.ServerParams = param;
            // Internal mode as in the queries; the reply is copied into ccp with no table
            // conversion.
            ccp = this.ExecuteNonQuery(ccp, CoreInvokeType.Internal);
            return ccp;
        }
        /// <summary>
        /// 通用外部方法执行，可返回Hashtable,ArrayList,string
        /// </summary>
        /// <param name="ccp"></param>
        /// <returns></returns>
        public CoreClientParam ExecuteQuery(CoreClientParam ccp)
        {
            // External mode: the call is addressed by ccp.InvokeID, which must be non-empty or
            // ExecuteMethod returns an error.
            return ExecuteQuery(ccp, CoreInvokeType.External);
        }
        /// <summary>
        /// 内部或外部方法执行，可返回Hashtable,ArrayList,string
        /// </summary>
        /// <param name="ccp"></param>
        /// <param name="cit"></param>
        /// <returns></returns>
        public CoreClientParam ExecuteQuery(CoreClientParam ccp, CoreInvokeType cit)
        {
            CoreReturnObject cro = ExecuteMethod(ccp, cit);
            // No post-processing follows, so ccp holds whatever SetReturnInfo copied from cro.
            ccp.SetReturnInfo(cro);
            return ccp;
        }
        /// <summary>
        /// 外部方法执行，返回CoreServerResult，把returnobject转换为XmlDocument，并去掉头<xml></xml>字段，
        /// 用处是客户端读取服务端返回报文
        /// </summary>
        /// <param name="ccp"></param>
        /// <returns></returns>
        public CoreClientParam ExecuteXmlQuery(CoreClientParam ccp)
        {
            return ExecuteXmlQuery(ccp, CoreInvokeType.External);
        }
        /// <summary>
        /// 内部或外部方法执行，返回CoreServerResult，把returnobject转换为XmlDocument，并去掉头<xml></xml>字段，
        /// 用处是客户端读取服务端返回报文
        /// </summary>
        /// <param name="ccp"></param>
        /// <param name="cit"></param>
        /// <returns></returns>
        public CoreClientParam ExecuteXmlQuery(CoreClientParam ccp, CoreInvokeType cit)
        {
            CoreReturnObject cro = ExecuteMethod(ccp, cit);
            bool isRRO=ccp.SetReturnInfo(cro);
            // Post-processing runs only when SetReturnInfo reports true; otherwise ccp is returned
            // as SetReturnInfo left it.
            if (!isRRO)
                return ccp;
            XmlDocument xmlDoc = ccp.ReturnObject as XmlDocument;
            // An XmlDeclaration node is named xml, so this drops a leading <?xml ...?>
            // declaration. Return objects that are not XmlDocument pass through untouched.
            if (xmlDoc != null && xmlDoc.FirstChild != null && xmlDoc.FirstChild.Name == "xml")
                xmlDoc.RemoveChild(xmlDoc.FirstChild);
            return ccp;
        }

        /// <summary>
        /// 外部方法执行，属性ReturnObject的值在执行后为Arraylist。将Arraylist->DataTable后赋予SourceDataTable。
        /// 既返回结果为DataTable，仅供表格数据源。
        /// </summary>
        /// <param name="ccp"></param>
        /// <returns></returns>
        public CoreClientParam ExecuteQueryToDataTable(CoreClientParam ccp)
        {
            return ExecuteQueryToDataTable(ccp, CoreInvokeType.External);
        }
        /// <summary>
        /// 内部或外部方法执行，属性ReturnObject的值在执行后为Arraylist。将Arraylist->DataTable后赋予SourceDataTable。
        /// 既返回结果为DataTable，仅供表格数据源或者查询内部方法的时候使用。
        /// </summary>
        /// <param name="ccp"></param>
        /// <param name="cit"></param>
        /// <returns></returns>
        public CoreClientParam ExecuteQueryToDataTable(CoreClientParam ccp, CoreInvokeType cit)
        {
            CoreReturnObject cro = ExecuteMethod(ccp, cit);
            bool isRRO = ccp.SetReturnInfo(cro);
            if (!isRRO)
                return ccp;
            try
            {
                // Without a caller table a fresh one is created, so the converted rows still end
                // up in SourceDataTable.
                if (ccp.SourceDataTable == null)
                    ccp.SourceDataTable = new DataTable();
                // A ReturnObject that is not an ArrayList becomes null here and converts to an
                // empty table, so nothing is merged.
                DataTable dt = ConvertToDataTable(ccp.ReturnObject as ArrayList);
                dt.TableName = ccp.SourceDataTable.TableName;
                // Merge adds the rows and any columns SourceDataTable lacks; without a primary
                // key, rows are appended rather than matched. AcceptChanges then marks every row
                // Unchanged.
                ccp.SourceDataTable.Merge(dt);
                ccp.SourceDataTable.AcceptChanges();
            }
            catch (Exception e)
            {
                ccp.ReturnCode = -1;
                ccp.ReturnInfo = e.Message;
            }
            return ccp;
        }
        /// <summary>
        /// 返回结果为结果集+指定列的排序
        /// </summary>
        /// <param name="ccp"></param>
        /// <param name="cit"></param>
        /// <returns></returns>
        public CoreClientParam ExecuteSortResultByQueryToDataTable(CoreClientParam ccp, CoreInvokeType cit)
        {
            CoreReturnObject cro = ExecuteMethod(ccp, cit);
            bool isRRO = ccp.SetReturnInfo(cro);
            if (!isRRO)
                return ccp;
            try
            {
                if (ccp.SourceDataTable == null)
                    ccp.SourceDataTable = new DataTable();
                // If ReturnObject is not a CoreReturnSortObject, crso is null and the next line
                // throws, which the catch below reports as ReturnCode -1.
                CoreReturnSortObject crso = ccp.ReturnObject as CoreReturnSortObject;
                DataTable dt = ConvertToDataTable(crso.getResult(), crso.getColIdx());
                dt.TableName = ccp.SourceDataTable.TableName;
                ccp.SourceDataTable.Merge(dt);
                ccp.SourceDataTable.AcceptChanges();
            }
            catch (Exception e)
            {
                ccp.ReturnCode = -1;
                ccp.ReturnInfo = e.Message;
            }
            return ccp;
        }
        /// <summary>
        /// 执行结果为表格数据源，IList-DataTable无数据-》DataTable.Columns
        /// </summary>
        /// <param name="ccp"></param>
        /// <param name="cit"></param>
        /// <returns></returns>
        public CoreClientParam ExecuteQueryToGridDataSource(CoreClientParam ccp, CoreInvokeType cit)
        {
            CoreReturnObject cro = ExecuteMethod(ccp, cit);
            bool isRRO = ccp.SetReturnInfo(cro);
            if (!isRRO)
                return ccp;
            try
            {
                // The caller's table must already exist, because its columns decide which reply
                // fields are loaded.
                if (ccp.SourceDataTable == null)
                    throw new Exception("请传入表格的数据源！");
                ConvertToGridDataSource(ccp.SourceDataTable, ccp.ReturnObject as ArrayList);
            }
            catch (Exception e)
            {
                ccp.ReturnCode = -1;
                ccp.ReturnInfo = e.Message;
            }
            return ccp;
        }
        public CoreClientParam ExecuteNonQuery(CoreClientParam ccp)
        {
            return ExecuteNonQuery(ccp, CoreInvokeType.External);
        }
        /// <summary>
        /// Same call path as ExecuteQuery; kept as a separate entry point for calls whose reply
        /// needs no conversion.
        /// </summary>
        public CoreClientParam ExecuteNonQuery(CoreClientParam ccp, CoreInvokeType cit)
        {
            CoreReturnObject cro = ExecuteMethod(ccp, cit);
            ccp.SetReturnInfo(cro);
            return ccp;
        }

        /// <summary>
        /// 前端执行后台方法并返回结果，若执行失败，则返回对象中带有错误信息
        /// </summary>
        /// <param name="ccp"></param>
        /// <param name="cit"></param>
        /// <returns></returns>
        private CoreReturnObject ExecuteMethod(CoreClientParam ccp, CoreInvokeType cit)
        {
            //增加移动平台key值
            CoreParamObject cpo = new CoreParamObject();
            // The mid read from the communication config is sent with every request, whatever the
            // invoke type.
            cpo.v_mid = OpeCommunicationConfig.__MID;


            CoreReturnObject cro = new CoreReturnObject();
            // Internal and IceMode address the call by service and method name, External by
            // InvokeID. An empty value ends the call with an error before the online check, so it
            // is reported even when offline.
            switch (cit)
            {
                case CoreInvokeType.Internal:
                    if (ccp.ServerName == "" || ccp.MethodName == "")
                    {
                        cro.SetErrInfo("服务名或方法名为空！");
                        return cro;
                    }
                    cpo.v_serviceName = ccp.ServerName;
                    cpo.v_method = ccp.MethodName;
                    break;
                case CoreInvokeType.External:
                    if (ccp.InvokeID == "")
                    {
                        cro.SetErrInfo("调用ID为空！");
                        return cro;
                    }
                    // External requests carry only the invoke ID, with no service or method name.
                    cpo.v_id = ccp.InvokeID;
                    break;
                case CoreInvokeType.IceMode:
                    if (ccp.ServerName == "" || ccp.MethodName == "")
                    {
                        cro.SetErrInfo("服务名或方法名为空！");
                        return cro;
                    }
                    cpo.v_serviceName = ccp.ServerName;
                    cpo.v_method = ccp.MethodName;
                    break;
            }

            cpo.v_reqParameters = ccp.ServerParams;

            string errMessage = "";
            // 脱机ERROR
            if (STATIC_IF_ONLINE == false)
            {
                cro.SetErrInfo("当前处于脱机工作状态！");
                return cro;
            }
            if (cit == CoreInvokeType.IceMode)
            {
                // ICE calls bypass CoreCommunicationService and all of the network-state handling
                // below.
                CoreIceCommunicationService ccs = new CoreIceCommunicationService(this, ccp);
                cro = ccs.DoWaitHandle(cpo);
            }
            else
            {
                // GetCoreComm reports setup failure through errMessage. The using block disposes
                // the service on every exit, including the early error return.
                using (CoreICommunicationService ccs = new CoreCommunicationService() { MainUrl = this.MainUrl }.GetCoreComm(out errMessage))
                {
                    if (errMessage != "")
                    {
                        cro.SetErrInfo(errMessage);
                        return cro;
                    }
                    try
                    {
                        switch (cit)
                        {
                            // Only a successful Internal call marks the network as connected; a
                            // successful External call leaves that state unchanged.
                            case CoreInvokeType.Internal:
                                cro = ccs.runActivtity(cpo);
                                CoreCheckNetwork.checkNetWork.ConnectionInfo = "网络正常";//无异常，连接成功
                                CoreCheckNetwork.checkNetWork.isConnection = true;
                                break;
                            case CoreInvokeType.External:
                                cro = ccs.MethodHandler(cpo);
                                break;
                        }
                    }
                    catch (Exception err)
                    {
                        // Failure handling depends on shared state. Example: after a successful
                        // Internal call isConnection is true, so the next failure is classified by
                        // its message, sets isConnection false and error code -2. A further
                        // failure then takes the last branch and gets only the interruption
                        // message, without -2 and without another checkInfo run.
                        try
                        {
                            //登录异常，不做处理
                            if (CoreCheckNetwork.isLogin)
                            {
                                // In this branch the exception text is passed straight through,
                                // and isConnection is left as it was.
                                CoreCheckNetwork.checkNetWork.ConnectionInfo = "连接服务失败,请检查网络或服务";
                                cro.SetErrInfo(("错误：" + err.Message));
                            }
                            else if (CoreCheckNetwork.checkNetWork.isConnection)
                            {
                                // Failures are classified by substrings of the exception message,
                                // so these checks depend on the wording of the thrown messages.
                                if (err.Message.Contains("404"))
                                {//后台404错误
                                    CoreCheckNetwork.checkNetWork.ConnectionInfo = "应用服务停止运行";
                                    CoreCheckNetwork.checkNetWork.isConnection = false;
                                    cro.SetErrInfo("错误：应用服务404错误未响应，联系管理员");
                                }
                                else if (err.Message.Contains("远程服务器") || err.Message.Contains("远程主机"))
                                {//网络错误

                                    try
                                    {//触发线程检测
                                        // checkInfo receives MainUrl and this instance, and is
                                        // called while isConnection still reads true. Any
                                        // exception from it is ignored so the error below is still
                                        // recorded.
                                        CoreCheckNetwork.checkNetWork.checkInfo(this.MainUrl, this);
                                    }
                                    catch { }
                                    CoreCheckNetwork.checkNetWork.isConnection = false;
                                    cro.SetErrInfo("错误：远程服务器连接错误，联系管理员");
                                }
                                else
                                {//未知错误
                                    CoreCheckNetwork.checkNetWork.isConnection = false;
                                    CoreCheckNetwork.checkNetWork.ConnectionInfo = "网络错误";
                                    cro.SetErrInfo("错误：网络错误");
                                }
                                // The code -2 is set for every classified failure, that is, only
                                // when the connection was considered up.
                                cro.setV_errCode(-2);//网络中断
                            }
                            else
                                cro.SetErrInfo("错误：网络连接中断，请检查网络");
                        }
                        catch (Exception)
                        {

                        }
                    }
                }
            }
            return cro;
        }
        public delegate void FillData(string title, string content);
        TaskbarNotifier taskbarNotifier;
        #region 设置托盘提示
        /// <summary>
        /// 设置托盘提示
        /// </summary>
        /// <param name="title"></param>
        /// <param name="content"></param>

        public void SetTaskWnd(string title, string content)
        {
            // Shows a notification with the default images and with KeepVisibleOnMousOver off.
            SetTaskWnd(title, content, false, "", "");
        }

        public void SetTaskWnd(string title, string content, bool isKeepTaskBar, string mainPic, string closePic)
        {
            // Each call creates a new notifier and replaces the field, so only the latest one
            // stays referenced by this instance.
            taskbarNotifier = new TaskbarNotifier();
            //设置托盘通知图片
            if (CoreImageList.IL_MAINTOOL_IMAGE_LARGE.ContainsKey(mainPic))
                taskbarNotifier.SetBackgroundBitmap(new Bitmap(CoreImageList.IL_MAINTOOL_IMAGE_LARGE[mainPic])
                    , Color.FromArgb(255, 0, 255));
            else
                taskbarNotifier.SetBackgroundBitmap(new Bitmap(CoreResConfig.skin3)
                    , Color.FromArgb(255, 0, 255));
            //设置关闭按钮
            if (CoreImageList.IL_MAINTOOL_IMAGE_LARGE.ContainsKey(closePic))
                taskbarNotifier.SetCloseBitmap(new Bitmap(CoreImageList.IL_MAINTOOL_IMAGE_LARGE[closePic])
                    , Color.FromArgb(255, 0, 255), new Point(280, 57));
            else
                taskbarNotifier.SetCloseBitmap(new Bitmap(CoreResConfig.close)
                    , Color.FromArgb(255, 0, 255), new Point(280, 57));


            //参数：1.起点x坐标 2.起点Y坐标 3.宽度 4.高度
            taskbarNotifier.TitleRectangle = new Rectangle(150, 57, 125, 28);
            taskbarNotifier.ContentRectangle = new Rectangle(75, 92, 215, 55);
            //设置右下角点击按钮是否有作用
            taskbarNotifier.CloseClickable = true;
            //点击标题是否有响应
            taskbarNotifier.TitleClickable = false;
            taskbarNotifier.ContentClickable = false;
            //设置鼠标拖动图片后弹出方框
            taskbarNotifier.EnableSelectionRectangle = false;
            //设置鼠标悬停时一直显示不停止
            taskbarNotifier.KeepVisibleOnMousOver = isKeepTaskBar;
            taskbarNotifier.IsIsMouseOverPopup = isKeepTaskBar;
            taskbarNotifier.ReShowOnMouseOver = false;
            taskbarNotifier.Show(title, content, 500, 10000, 500);
        }
        #endregion



        #region 处理DataRow->Hashtable
        public DataTable ConvertToDataTable(IList list)
        {
            // Columns come from the first row. A null value gives a string column, and a nested
            // Hashtable gives the type of its value entry, which must be non-null. An empty list
            // gives a table with no columns; a null list gives an empty table.
            DataTable dtable = new DataTable();
            if (list == null)
                return dtable;
            if (list.Count > 0)
            {
                Hashtable first = (Hashtable)list[0];
                foreach (DictionaryEntry de in first)
                {
                    string str = de.Key.ToString();
                    if (de.Value == null)
                    {
                        dtable.Columns.Add(str, typeof(string));
                        continue;
                    }
                    if (de.Value != null && typeof(Hashtable).Equals(de.Value.GetType()))
                    {
                        Hashtable fk = (Hashtable)de.Value;
                        dtable.Columns.Add(str, fk["value"].GetType());
                        continue;
                    }
                    dtable.Columns.Add(str, de.Value.GetType());
                }
                for (int i = 0; i < list.Count; i++)
                {
                    Hashtable ht = (Hashtable)list[i];
                    ArrayList Value = new ArrayList();
                    // Values are matched to columns by position in each Hashtable's enumeration
                    // order, not by key, so every row must enumerate its keys in the same order as
                    // the first row. LoadDataRow with true adds a new row and accepts it.
                    foreach (DictionaryEntry de in ht)
                    {
                        if (de.Value != null && typeof(Hashtable).Equals(de.Value.GetType()))
                        {
                            Hashtable fk = (Hashtable)de.Value;
                            // A nested Hashtable contributes only its value entry; the rest of it
                            // is discarded.
                            Value.Add(fk["value"]);
                            continue;
                        }
                        Value.Add(de.Value);
                    }
                    dtable.LoadDataRow(Value.ToArray(), true);
                }
            }
            return dtable;
        }

        /// <summary>
        /// DataRow->Hashtable
        /// </summary>
        /// <param name="list"></param>
        /// <param name="colidx"></param>
        /// <returns></returns>
        public DataTable ConvertToDataTable(IList list, String[] colidx)
        {
            // Columns follow colidx order and values are looked up by key, so the key order within
            // rows does not matter. A null colidx yields a table with no columns.
            if (colidx == null)
            {
                colidx = new String[0];
            }
            DataTable dtable = new DataTable();
            if (list == null || list.Count == 0)
            {
                // With no rows, every listed column is typed string.
                foreach (string itemColIdx in colidx)
                {
                    dtable.Columns.Add(itemColIdx, typeof(string));
                }
                return dtable;
            }
            else
            {
                if (list.Count > 0)
                {
                    Hashtable first = (Hashtable)list[0];
                    foreach (string itemColIdx in colidx)
                    {
                        // A key missing from the first row reads as null from the Hashtable and
                        // also gives a string column.
                        Object obj = first[itemColIdx];
                        string str = itemColIdx;
                        if (obj == null)
                        {
                            dtable.Columns.Add(str, typeof(string));
                            continue;
                        }
                        if (obj != null && typeof(Hashtable).Equals(obj.GetType()))
                        {
                            Hashtable fk = (Hashtable)obj;
                            dtable.Columns.Add(str, fk["value"].GetType());
                            continue;
                        }
                        dtable.Columns.Add(str, obj.GetType());
                    }
                    for (int i = 0; i < list.Count; i++)
                    {
                        first = (Hashtable)list[i];

                        ArrayList Value = new ArrayList();
                        foreach (string itemColIdx in colidx)
                        {
                            // Example: colidx {B, A} and a row {A=1, B=2} load as [2, 1]. A key
                            // missing from a row loads as null.
                            Object obj = first[itemColIdx];
                            if (obj != null && typeof(Hashtable).Equals(obj.GetType()))
                            {
                                Hashtable fk = (Hashtable)obj;
                                Value.Add(fk["value"]);
                                continue;
                            }
                            Value.Add(obj);
                        }
                        dtable.LoadDataRow(Value.ToArray(), true);
                    }
                }
                return dtable;
            }
        }


        public void ConvertToGridDataSource(DataTable dtSource, IList list)
        {
            // Clear removes the rows but keeps the caller's columns, so a null list leaves an
            // empty table with its schema intact.
            dtSource.Clear();
            if (list == null)
                return;

            if (list.Count > 0)
            {
                Hashtable first = (Hashtable)list[0];
                for (int i = 0; i < list.Count; i++)
                {
                    first = (Hashtable)list[i];
                    ArrayList Value = new ArrayList();
                    // Values are taken by column name. A reply field with no matching column is
                    // dropped, and a column with no matching field gets null. Example: columns
                    // [ID, NAME] and a row {NAME=x, AGE=3} load as [null, x].
                    for (int j = 0; j < dtSource.Columns.Count; j++)
                    {
                        if (first.ContainsKey(dtSource.Columns[j].ColumnName))
                        {
                            object obj = first[dtSource.Columns[j].ColumnName];
                            if (obj != null && typeof(Hashtable).Equals(obj.GetType()))
                            {
                                Hashtable fk = (Hashtable)obj;
                                Value.Add(fk["value"]);
                                continue;
                            }
                            Value.Add(obj);
                        }
                        else
                            Value.Add(null);
                    }
                    dtSource.LoadDataRow(Value.ToArray(), true);
                }
            }
        }
        #endregion
    }
}
