/*
 * Makes client calls to a remote Ice service. RunIceServer Hessian-encodes a CoreParamObject,
 * sends the bytes through RunIceGangway and decodes the reply as a CoreReturnObject. DoWaitHandle
 * runs that call on a delegate's background thread, and RunIceServerCallback then feeds the reply
 * into the shared CoreClientParam and refills its SourceDataTable. The fields ob, crro and cc are
 * shared by these methods, so ob and cc must be supplied through the two-argument constructor
 * before a call. StartIceServer separately hosts the ICoreIceService servant and blocks until
 * shutdown.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Data;
using hessiancsharp.io;
using SA02;
using RalvoRix.SA06;

namespace RalvoRix.CA06
{
    public class CoreIceCommunicationService
    {
        OpeBase ob = null;
        CoreReturnObject crro = new CoreReturnObject();
        CoreClientParam cc = new CoreClientParam();
        public CoreIceCommunicationService(OpeBase obe, CoreClientParam ccp)
        {
            ob = obe;
            cc = ccp; 
        }

        public CoreIceCommunicationService()
        {
        }

        /// <summary>
        /// Each call builds and destroys its own communicator, so no connection is reused between
        /// calls. iExecThread reports the id of the thread that ran the call.
        /// </summary>
        public CoreReturnObject RunIceServer(CoreParamObject cpo, out int iExecThread)
        {
            iExecThread = AppDomain.GetCurrentThreadId();
            Ice.Communicator communicator = null;
            string surl = ob.MainUrl;
            string surlEnd = surl.Substring(7);
            string surlIP = surlEnd.Split('/')[0];
            string IPOnly = surlIP.Split(':')[0];

            try
            {
                Ice.Properties prop = Ice.Util.createProperties();
                prop.setProperty("Ice.MessageSizeMax", "4048");
                Ice.InitializationData init = new Ice.InitializationData();
                init.properties = prop;
                communicator = Ice.Util.initialize(init);
                // The service is reached at that host on fixed TCP port 10001, under the identity
                // SimplePrinter.
                Ice.ObjectPrx baseProxy = communicator.stringToProxy("SimplePrinter:tcp -h " + IPOnly + " -p 10001");
                baseProxy = baseProxy.ice_twoway().ice_timeout(100000).ice_secure(false);
                CoreIceServicePrx twoway = CoreIceServicePrxHelper.checkedCast(baseProxy);
                if (twoway == null)
                {
                    throw new System.ApplicationException("Invalid proxy");
                }
                MemoryStream ms = new MemoryStream();
                CHessianOutput hout = new CHessianOutput(ms);     //hess化参数对象
                hout.WriteObject(cpo);
                byte[] hostarr = new byte[ms.Length];
                ms.Seek(0, SeekOrigin.Begin);
                ms.Read(hostarr, 0, (int)ms.Length);
                byte[] setReturnObjectServer = twoway.RunIceGangway(hostarr);  //直接runICE 调用服务端方法获取返回
                Stream stream = new MemoryStream(setReturnObjectServer);
                CHessianInput hinput = new CHessianInput(stream);     //返回
                crro = (CoreReturnObject)hinput.ReadObject();     //取出返回
            }
            catch (System.Exception ex)
            {
                // Any failure, including an unreachable server or a reply that can't be decoded,
                // is recorded on the crro field rather than thrown.
                crro.SetErrInfo("服务端断开 " + ex.Message);
            }
            finally
            {
                if (communicator != null)
                {
                    communicator.destroy();
                }
            }
            return crro;

        }
        private delegate CoreReturnObject MethodDelegate(CoreParamObject cpo, out int iExecThread);

        //非阻塞方式启动Ice服务端
        public CoreReturnObject DoWaitHandle(CoreParamObject cpo)
        {
            int iExecThread;
            MethodDelegate method = new MethodDelegate(this.RunIceServer);
            //不需要阻塞，回调方法：AsyncCallback 用来接收异步方法的返回值；
            method.BeginInvoke(cpo, out iExecThread, new AsyncCallback(RunIceServerCallback), method);

            // BeginInvoke returns at once, so this returns whatever crro holds at that moment. The
            // result of the call just started arrives later, in RunIceServerCallback.
            return crro;
        }

        //异步回调方法 获取异步执行情况
        public void RunIceServerCallback(IAsyncResult iAsyncResult)
        {
            //每次异步方法调用获得返回值都会来回调
            int iexec;
            // The delegate passed as state in DoWaitHandle is needed here to call EndInvoke.
            MethodDelegate md = (MethodDelegate)iAsyncResult.AsyncState;/*异步操作对象，以实现调用*/
            /*执行后返回结果*/
            crro = md.EndInvoke(out iexec, iAsyncResult);

            cc.SetReturnInfo(crro);
            DataTable dtresultDB = ob.ConvertToDataTable(cc.ReturnObject as ArrayList);
            // The converted table takes the target table's name so that Merge lines it up with
            // SourceDataTable. The target is cleared first so old rows don't remain, and
            // AcceptChanges leaves the merged rows marked unchanged.
            dtresultDB.TableName = cc.SourceDataTable.TableName;

            cc.SourceDataTable.Clear();
            cc.SourceDataTable.Merge(dtresultDB);
            cc.SourceDataTable.AcceptChanges();
        }


        public void StartIceServer()
        {
            Ice.Communicator communicator = null;

            try
            {
                Ice.Properties prop = Ice.Util.createProperties();
                prop.setProperty("Ice.MessageSizeMax", "2048");
                Ice.InitializationData init = new Ice.InitializationData();
                init.properties = prop;

                communicator = Ice.Util.initialize(init);
                // Listens on port 10005 on the default transport. waitForShutdown then blocks the
                // calling thread until the communicator is shut down.
                Ice.ObjectAdapter adapter = communicator.createObjectAdapterWithEndpoints("SimplePrinterAdapter", " default -p 10005");
                Ice.Object servant = new ICoreIceService();
                adapter.add(servant, Ice.Util.stringToIdentity("SimplePrinter"));
                adapter.activate();
                communicator.waitForShutdown();
            }
            catch (System.Exception ex)
            {
                System.Console.Error.WriteLine(ex);
            }
            finally
            {
                if (communicator != null)
                {
                    communicator.destroy();
                }
            }
        }


    }
}
