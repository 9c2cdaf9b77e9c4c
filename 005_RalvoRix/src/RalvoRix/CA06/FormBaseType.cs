namespace RalvoRix.CA06
{
    /// <summary>
    /// 窗体标记
    /// </summary>
    public enum FormBaseType
    {
        /// <summary>
        /// RalvoRix.Core.UltraBaseForm
        /// </summary>
        FrmBase = 0,

        /// <summary>
        /// RalvoRix.Core.FrmBaseTemplate1：两个TAB页 主子结构
        /// </summary>
        FrmBaseTemplate1 = 1

    }


    /// <summary>
    /// 值获得方式
    /// </summary>
    public enum CoreInvokeType
    {
        /// <summary>
        /// 内部调用
        /// </summary>
        Internal = 1,
        /// <summary>
        /// 外部调用(桌面插件）
        /// </summary>
        External = 2,
        /// <summary>
        /// ICE调用
        /// </summary>
        IceMode = 3
    }


    /// <summary>
    /// 操作类型
    /// </summary>
    public enum CoreOpeType
    {
        /// <summary>
        /// 增加
        /// </summary>
        Add = 0,
        /// <summary>
        /// 修改
        /// </summary>
        Update = 1,
        /// <summary>
        /// 删除
        /// </summary>
        Delete = 2,
        /// <summary>
        /// 查询
        /// </summary>
        Query = 3
    }
}
