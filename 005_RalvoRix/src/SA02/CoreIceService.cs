/*
 * Declares the Ice contract for one remote operation that takes a byte array and returns a byte
 * array. CoreIceService is what a server object implements. The two operations interfaces split
 * the call into forms with and without Ice.Current. CoreIceServicePrx is the client proxy, with
 * synchronous and begin/end asynchronous forms.
 */
using System.Collections.Generic;

namespace SA02
{
    // Slice: module SA02 { sequence<byte> result; interface CoreIceService { result RunIceGangway(result s); }; };

    public interface CoreIceService : Ice.Object, CoreIceServiceOperations_, CoreIceServiceOperationsNC_
    {
    }

    public interface CoreIceServiceOperations_
    {
        /// <summary>
        /// Ice.Current carries the server-side details of the request being dispatched.
        /// </summary>
        byte[] RunIceGangway(byte[] s, Ice.Current current__);
    }

    public interface CoreIceServiceOperationsNC_
    {
        byte[] RunIceGangway(byte[] s);
    }

    public interface CoreIceServicePrx : Ice.ObjectPrx
    {
        byte[] RunIceGangway(byte[] s);
        /// <summary>
        /// context__ is an Ice request context sent along with this one call only.
        /// </summary>
        byte[] RunIceGangway(byte[] s, Dictionary<string, string> context__);
        Ice.AsyncResult<Callback_CoreIceService_RunIceGangway> begin_RunIceGangway(byte[] s);
        Ice.AsyncResult<Callback_CoreIceService_RunIceGangway> begin_RunIceGangway(byte[] s, Dictionary<string, string> ctx__);
        Ice.AsyncResult begin_RunIceGangway(byte[] s, Ice.AsyncCallback cb__, object cookie__);
        Ice.AsyncResult begin_RunIceGangway(byte[] s, Dictionary<string, string> ctx__, Ice.AsyncCallback cb__, object cookie__);
        /// <summary>
        /// Completes a call started by any begin_RunIceGangway overload and returns its bytes, or
        /// throws the failure of that call.
        /// </summary>
        byte[] end_RunIceGangway(Ice.AsyncResult r__);
    }

    public interface CoreIceServiceDel_ : Ice.ObjectDel_
    {
        byte[] RunIceGangway(byte[] s, Dictionary<string, string> context__);
    }

    /// <summary>
    /// Receives the returned bytes when an asynchronous call finishes.
    /// </summary>
    public delegate void Callback_CoreIceService_RunIceGangway(byte[] ret__);
}
