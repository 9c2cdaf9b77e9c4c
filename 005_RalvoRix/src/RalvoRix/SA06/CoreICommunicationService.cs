/*
 * Remote service contract in which both calls send a CoreParamObject and return a
 * CoreReturnObject.
 */
using System;

namespace RalvoRix.SA06
{
    /// <summary>
    /// 通讯服务接口（Hessian），方法名即远程方法名。
    /// </summary>
    public interface CoreICommunicationService : IDisposable
    {
        CoreReturnObject runActivtity(CoreParamObject cpo);
        CoreReturnObject MethodHandler(CoreParamObject cpo);
    }
}
