namespace com.beldafen.orm.annotation
{
    /// <summary>
    /// 表单输入控件类型
    /// </summary>
    public enum EditorComponent
    {
    }
}
