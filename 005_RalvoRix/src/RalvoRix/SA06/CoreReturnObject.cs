/*
 * Serializable response record with Java-style accessors. A fresh instance has error code 0, an
 * empty message, a null result and an empty form key.
 */
using System;

namespace RalvoRix.SA06
{
    /// <summary>
    /// 服务端返回对象：错误代码（小于0为错误，-2为网络中断）、错误信息、结果与推送窗体键。
    /// </summary>
    [Serializable]
    public class CoreReturnObject
    {
        private int v_errCode = 0;
        private string v_errMsg = "";
        private object result;
        private string v_formkey = "";

        public CoreReturnObject()
        {
        }

        public int getV_errCode() { return v_errCode; }
        public void setV_errCode(int code) { v_errCode = code; }
        public string getV_errMsg() { return v_errMsg; }
        /// <summary>
        /// Both message setters turn null into "", so getV_errMsg never returns null.
        /// </summary>
        public void setV_errMsg(string msg) { v_errMsg = msg ?? ""; }
        public object getResult() { return result; }
        public void setResult(object value) { result = value; }
        public string getV_formkey() { return v_formkey; }
        public void setV_formkey(string formkey) { v_formkey = formkey; }

        /// <summary>
        /// 设置错误信息，错误代码置为-1
        /// </summary>
        public void SetErrInfo(string msg)
        {
            // Only the code and message change here; any result or form key already set stays as
            // it was.
            v_errCode = -1;
            v_errMsg = msg ?? "";
        }
    }
}
