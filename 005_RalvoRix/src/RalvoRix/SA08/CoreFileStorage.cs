using System;

namespace RalvoRix.SA08
{
    /// <summary>
    /// 文件存储服务接口（Hessian）
    /// </summary>
    public interface CoreFileStorage : IDisposable
    {
    }
}
