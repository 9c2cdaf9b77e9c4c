/*
 * Receives pushed replies. RunIceGangway Hessian-decodes the bytes as a CoreReturnObject, looks up
 * a callback in OpeBase.BackData by the object's form key and invokes it with that object.
 */
using Ice;
using SA02;
using Current = Ice.Current;
using System;
using hessiancsharp.io;
using System.IO;
using RalvoRix.SA06;

namespace RalvoRix.CA06
{
    public class ICoreIceService : CoreIceServiceDisp_
    {
        private TrackInfoCallBackDelegate callback = null;          //回调方法		
        public override byte[] RunIceGangway(byte[] s, Current current__)
        {
            // Never assigned, so every call replies with null. Exceptions from decoding, from the
            // lookup or from the callback are discarded.
            byte[] fanhui = null;
            try
            {
                Stream stream = new MemoryStream(s);
                CHessianInput hinput = new CHessianInput(stream);   //获取信息
                CoreReturnObject crro = (CoreReturnObject)hinput.ReadObject();     //取出返回
                callback = OpeBase.BackData[crro.getV_formkey()];     //取出方法
                if (callback != null)
                {
                    callback(crro);     //异步方法传回对象
                }
            }
            catch (System.Exception)
            {
            }
            return fanhui;
        }
    }
}
