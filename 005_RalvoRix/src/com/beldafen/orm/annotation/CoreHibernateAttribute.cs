using System;

namespace com.beldafen.orm.annotation
{
    /// <summary>
    /// Metadata read from entity properties to describe a column; only properties can carry it, and
    /// every setting is a plain value the reader interprets.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class ColumnAttribute : System.Attribute
    {
        public ColumnAttribute()
        {
            // Columns count as nullable unless the attribute sets Nullable = false, so a bare
            // [Column] never makes a field required.
            this.Nullable = true;
        }

        /// <summary>
        /// 标题 
        /// </summary>
        public String Caption { get; set; }

        /// <summary>
        /// 是否可以为空
        /// </summary>
        public bool Nullable { get; set; }

        /// <summary>
        /// 是否只能唯一
        /// </summary>
        public bool Unique { get; set; }

        /// <summary>
        /// 字段最大值
        /// </summary>
        public int Max { get; set; }

        /// <summary>
        /// 字段最小值
        /// </summary>
        public int Min { get; set; }

        /// <summary>
        /// 字段长度
        /// </summary>
        public int Length { get; set; }

        /// <summary>
        /// 小数点后的位数
        /// </summary>
        public int DecimalDigits { get; set; }

        /// <summary>
        /// 默认值
        /// </summary>
        public String Value { get; set; }


       
    }

    /// <summary>
    /// 表单输入相关
    /// </summary>
    public class InputAttribute : System.Attribute
    {
        /// <summary>
        /// 控件类型
        /// </summary>
        public EditorComponent EditorComponent { get; set; }

        /// <summary>
        /// 远程调用服务
        /// </summary>
        public Type RemoteService { get; set; }

        /// <summary>
        /// 调用方法名
        /// </summary>
        public String MethodName { get; set; }

        /// <summary>
        /// 调用方法参数
        /// </summary>
        public Object[] Param { get; set; }

        /// <summary>
        /// 显示字段
        /// </summary>
        public String DisplayMember { get; set; }

        /// <summary>
        /// 值类型
        /// </summary>
        public String ValueMember { get; set; }
       
    }
}
