using System.Data;

namespace RalvoRix.CA06
{
    /// <summary>
    /// 前台操作参数约束（参数在CoreFS项目里定义）
    /// </summary>

    internal interface CoreIClientParam
    {
        /// <summary>
        /// 调用标识
        /// </summary>
        string InvokeID { get; set; }

        /// <summary>
        /// 服务端 操作入口名称
        /// </summary>
        string ServerName { get; set; }

        /// <summary>
        /// 服务端 操作接口名称
        /// </summary>
        string MethodName { get; set; }

        /// <summary>
        /// 服务端 操作接口的参数部分
        /// </summary>
        object[] ServerParams { get; set; }


        /// <summary>
        /// 是否立刻反馈服务器端的错误信息
        /// </summary>
        bool IfShowErrMsg { get; set; }

        /// <summary>
        /// 数据集合
        /// </summary>
        DataTable SourceDataTable { get; set; }

        /// <summary>
        /// 返回操作对象
        /// </summary>
        object ReturnObject { get; set; }

        /// <summary>
        /// 返回值信息
        /// </summary>
        string ReturnInfo { get; set; }

        /// <summary>
        /// 返回值代码
        /// </summary>
        int ReturnCode { get; set; }

    }
}
