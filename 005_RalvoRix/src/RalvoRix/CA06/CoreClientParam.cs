/*
 * Carries one remote call's request fields (target, method, arguments, table to fill) and its
 * outcome. SetReturnInfo turns a CoreReturnObject reply into ReturnCode, ReturnInfo and
 * ReturnObject. A negative ReturnCode means failure, and it brings up an error popup unless
 * IfShowErrMsg is false or the reply carried code -2.
 */
using System.Data;
using RalvoRix.SA06;

namespace RalvoRix.CA06
{
    public interface CoreIClientParam
    {
        //调用的ID
        string InvokeID
        {
            get;
            set;
        }
        //服务器名称
        string ServerName
        {
            get;
            set;
        }
        //方法名
        string MethodName
        {
            get;
            set;
        }
        //方法参数
        object[] ServerParams
        {
            get;
            set;
        }
        //是否显示异常
        bool IfShowErrMsg
        {
            get;
            set;
        }
        //查询的时候，将返回的值传给数据表
        DataTable SourceDataTable
        {
            get;
            set;
        }
        //返回结果
        object ReturnObject
        {
            get;
            set;
        }
        //返回信息
        string ReturnInfo
        {
            get;
            set;
        }
        //返回代码
        int ReturnCode
        {
            get;
            set;
        }
    }
    /// <summary>
    /// Each property only reads or writes its backing field. The strings default to empty,
    /// IfShowErrMsg defaults to true, and the rest default to null or zero.
    /// </summary>
    public class CoreClientParam : CoreIClientParam
    {
        private object[] serverParams;
        private DataTable sourceDataTable;
        private object returnObject;
        //返回代码
        private int returnCode;

        private string invokeID = "";
        //服务器名称
        private string serverName = "";
        //方法名
        private string methodName = "";
        //是否显示异常
        private bool ifShowErrMsg = true;
        //返回信息
        private string returnInfo = "";

        #region CoreIClientParam 成员
        //调用的ID
        public string InvokeID
        {
            get { return invokeID; }
            set { invokeID = value; }
        }
        //服务器名称
        public string ServerName
        {
            get { return serverName; }
            set { serverName = value; }
        }
        //方法名
        public string MethodName
        {
            get { return methodName; }
            set { methodName = value; }
        }
        //方法参数
        public object[] ServerParams
        {
            get { return serverParams; }
            set { serverParams = value; }
        }
        //是否显示异常
        public bool IfShowErrMsg
        {
            get { return ifShowErrMsg; }
            set { ifShowErrMsg = value; }
        }
        //查询的时候，将返回的值传给数据表
        public DataTable SourceDataTable
        {
            get { return sourceDataTable; }
            set { sourceDataTable = value; }
        }
        //返回结果
        public object ReturnObject
        {
            get { return returnObject; }
            set { returnObject = value; }
        }
        //返回信息
        public string ReturnInfo
        {
            get { return returnInfo; }
            set { returnInfo = value; }
        }
        //返回代码
        public int ReturnCode
        {
            get { return returnCode; }
            set { returnCode = value; }
        }
        #endregion

        /// <summary>
        /// Returns true when the resulting ReturnCode is zero or more. Example: a reply with code
        /// -2 sets IfShowErrMsg to false and ReturnCode to -1, so it returns false with no popup.
        /// IfShowErrMsg then stays false for later calls on this object.
        /// </summary>
        public bool SetReturnInfo(CoreReturnObject cro)
        {
            // A null reply counts as failure: code -1, a fixed message and no result.
            if (cro == null)
            {
                ReturnCode = -1;
                ReturnInfo = "未返回正确类型！";
                ReturnObject = null;
            }
            else
            {
                // Code -2 becomes the ordinary failure code -1 but silences the popup; any other
                // code is copied as it is.
                if (cro.getV_errCode() == -2) //不弹出异常信息
                {
                    IfShowErrMsg = false;
                    ReturnCode = -1;
                }
                else
                {
                    ReturnCode = cro.getV_errCode();
                }
                ReturnInfo = cro.getV_errMsg();
                ReturnObject = cro.getResult();
            }
            // The popup fires only for failures, and only while IfShowErrMsg is still true after
            // the -2 check above.
            if (ReturnCode < 0 && IfShowErrMsg)
            {
                ClsMsgHelper.ShowErrorInfo(ReturnInfo, 10d);
            }
            if (ReturnCode < 0)
            {
                return false;
            }
            else
            {
                return true;
            }
        }
    }
}
