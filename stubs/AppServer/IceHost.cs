// RalvoRix.AppServer: the application server stand-in. Ice side: the adapter on port 10001
// (identity SimplePrinter) that runs RunIceGangway through the shared dispatch, and the push to
// the clients' callback adapters (SimplePrinter on port 10005).
using System;
using System.Collections.Generic;
using System.IO;
using hessiancsharp.io;
using RalvoRix.SA06;

namespace RalvoRix.AppServer
{
    /// <summary>RunIceGangway：Hessian编码的CoreParamObject进，Hessian编码的CoreReturnObject出</summary>
    public class IceGangway : SA02.CoreIceServiceDisp_
    {
        public override byte[] RunIceGangway(byte[] s, Ice.Current current__)
        {
            CoreReturnObject cro;
            try
            {
                CoreParamObject cpo = (CoreParamObject)new CHessianInput(new MemoryStream(s)).ReadObject();
                cro = Dispatcher.Run(cpo, null);
            }
            catch (Exception ex)
            {
                cro = new CoreReturnObject();
                cro.SetErrInfo("请求无法解析：" + ex.Message);
            }
            return Encode(cro);
        }

        public static byte[] Encode(object value)
        {
            MemoryStream ms = new MemoryStream();
            new CHessianOutput(ms).WriteObject(value);
            return ms.ToArray();
        }
    }

    public static class IceHost
    {
        private static Ice.Communicator communicator;

        public static void Start(int port)
        {
            communicator = Ice.Util.initialize();
            Ice.ObjectAdapter adapter = communicator.createObjectAdapterWithEndpoints("SimplePrinterAdapter", "default -p " + port);
            adapter.add(new IceGangway(), Ice.Util.stringToIdentity("SimplePrinter"));
            adapter.activate();
        }

        public static void Stop()
        {
            if (communicator != null) communicator.destroy();
        }

        /// <summary>推送：向客户端回调适配器发送 v_formkey = formKey、结果 = text 的CoreReturnObject</summary>
        public static void Send(string address, int port, string formKey, object result)
        {
            CoreReturnObject cro = new CoreReturnObject();
            cro.setV_formkey(formKey);
            cro.setResult(result);
            Ice.Communicator ic = Ice.Util.initialize();
            try
            {
                Ice.ObjectPrx prx = ic.stringToProxy("SimplePrinter:tcp -h " + address + " -p " + port);
                SA02.CoreIceServicePrx client = SA02.CoreIceServicePrxHelper.checkedCast(prx);
                if (client == null) throw new ApplicationException("客户端回调对象无效");
                client.RunIceGangway(IceGangway.Encode(cro));
            }
            finally
            {
                ic.destroy();
            }
        }
    }

    /// <summary>CoreBpm.PushBackRegister：登记窗体键与客户端地址</summary>
    public static class Push
    {
        private static readonly Dictionary<string, string> clients = new Dictionary<string, string>();
        public static int Port = 10005;

        public static object Register(string formKey, string address)
        {
            lock (clients) clients[formKey] = string.IsNullOrEmpty(address) ? "127.0.0.1" : address;
            return null;
        }

        public static object Cancel(string formKey)
        {
            lock (clients) clients.Remove(formKey);
            return null;
        }

        public static void Send(string formKey, string text)
        {
            string address;
            lock (clients)
                if (!clients.TryGetValue(formKey, out address))
                    throw new ServiceException("窗体[" + formKey + "]未登记推送");
            IceHost.Send(address, Port, formKey, text);
        }
    }
}
