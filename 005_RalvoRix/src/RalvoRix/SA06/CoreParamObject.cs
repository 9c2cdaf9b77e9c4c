/*
 * Serializable request record. All strings start empty, and v_reqParameters stays null until a
 * caller supplies arguments.
 */
using System;

namespace RalvoRix.SA06
{
    /// <summary>
    /// 客户端请求对象，字段名即传输名。
    /// </summary>
    [Serializable]
    public class CoreParamObject
    {
        public string v_mid = "";
        public string v_serviceName = "";
        public string v_method = "";
        public string v_id = "";
        public object[] v_reqParameters;
    }
}
