/*
 * Holds per-file details for platform invoke; the two strings marshal as fixed inline character
 * buffers of 260 and 80, keeping the layout fixed-size.
 */
using System;
using System.Runtime.InteropServices; //定义平台调用
using Microsoft.Win32;

namespace RalvoRix.CD01
{
    public struct SHFILEINFO
    {
        public IntPtr hIcon;       // 图标句柄
        public int iIcon;          // 系统图标列表索引
        public uint dwAttributes;  // 文件属性
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst=260)]
        public string szDisplayName; // 文件名称
        [MarshalAs(UnmanagedType.ByValTStr,SizeConst=80)]
        public string szTypeName;  // 文件类型
    };
}
