namespace RalvoRix.CA06
{
    /// <summary>
    /// 控件分组显示枚举
    /// </summary>
    public enum EnumShowGroup
    {
        /// <summary>
        /// 默认
        /// </summary>
        Default = 0,

        /// <summary>
        /// 显示
        /// </summary>
        Show = 1,

        /// <summary>
        /// 隐藏
        /// </summary>
        Hide = 2
    }


    /// <summary>
    /// 基础的控件类型
    /// </summary>
    public enum ControlTypeBase
    {

        /// <summary>
        /// RalvoRix.ControlHelper.CoreLable
        /// </summary>
        LabelTool = 0,

        /// <summary>
        /// RalvoRix.ControlHelper.CoreTextBox
        /// </summary>
        TextBoxTool = 1,

        /// <summary>
        /// RalvoRix.ControlHelper.CoreComboBox
        /// </summary>
        ComboBoxTool = 2,

        /// <summary>
        /// 选中按钮
        /// </summary>
        StateButtonTool = 3
    }





    /// <summary>
    /// 关闭COMBOBOX的弹出窗体
    /// </summary>
    public delegate void CloseComboHandler();



    /// <summary>
    /// 分页查询数据变化的委托
    /// </summary>
    /// <param name="e"></param>
    /// <returns></returns>
    public delegate int EventPagingHandler(EventPagingArg e);

}
