using System.Collections.Generic;

namespace SA02
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.1")]
    [System.Runtime.InteropServices.ComVisible(false)]
    public sealed class CoreIceServicePrxHelper : Ice.ObjectPrxHelperBase, CoreIceServicePrx
    {
        private const string __RunIceGangway_name = "RunIceGangway";

        #region Synchronous operations

        public byte[] RunIceGangway(byte[] s)
        {
            return RunIceGangway(s, null, false);
        }

        public byte[] RunIceGangway(byte[] s, Dictionary<string, string> context__)
        {
            return RunIceGangway(s, context__, true);
        }

        private byte[] RunIceGangway(byte[] s, Dictionary<string, string> context__, bool explicitContext__)
        {
            if (explicitContext__ && context__ == null)
            {
                context__ = emptyContext_;
            }
            int cnt__ = 0;
            while (true)
            {
                Ice.ObjectDel_ delBase__ = null;
                try
                {
                    checkTwowayOnly__(__RunIceGangway_name);
                    delBase__ = getDelegate__(false);
                    CoreIceServiceDel_ del__ = (CoreIceServiceDel_)delBase__;
                    return del__.RunIceGangway(s, context__);
                }
                catch (IceInternal.LocalExceptionWrapper ex__)
                {
                    handleExceptionWrapper__(delBase__, ex__);
                }
                catch (Ice.LocalException ex__)
                {
                    handleException__(delBase__, ex__, true, ref cnt__);
                }
            }
        }

        #endregion

        #region Asynchronous operations

        public Ice.AsyncResult<Callback_CoreIceService_RunIceGangway> begin_RunIceGangway(byte[] s)
        {
            return begin_RunIceGangway(s, null, false, null, null);
        }

        public Ice.AsyncResult<Callback_CoreIceService_RunIceGangway> begin_RunIceGangway(byte[] s, Dictionary<string, string> ctx__)
        {
            return begin_RunIceGangway(s, ctx__, true, null, null);
        }

        public Ice.AsyncResult begin_RunIceGangway(byte[] s, Ice.AsyncCallback cb__, object cookie__)
        {
            return begin_RunIceGangway(s, null, false, cb__, cookie__);
        }

        public Ice.AsyncResult begin_RunIceGangway(byte[] s, Dictionary<string, string> ctx__, Ice.AsyncCallback cb__, object cookie__)
        {
            return begin_RunIceGangway(s, ctx__, true, cb__, cookie__);
        }

        public byte[] end_RunIceGangway(Ice.AsyncResult r__)
        {
            IceInternal.OutgoingAsync outAsync__ = (IceInternal.OutgoingAsync)r__;
            IceInternal.OutgoingAsyncBase.check__(outAsync__, this, __RunIceGangway_name);
            if (!outAsync__.wait__())
            {
                try
                {
                    outAsync__.throwUserException__();
                }
                catch (Ice.UserException ex__)
                {
                    throw new Ice.UnknownUserException(ex__.ice_name(), ex__);
                }
            }
            byte[] ret__;
            IceInternal.BasicStream is__ = outAsync__.istr__;
            is__.startReadEncaps();
            ret__ = is__.readByteSeq();
            is__.endReadEncaps();
            return ret__;
        }

        private Ice.AsyncResult<Callback_CoreIceService_RunIceGangway> begin_RunIceGangway(byte[] s, Dictionary<string, string> ctx__, bool explicitContext__, Ice.AsyncCallback cb__, object cookie__)
        {
            checkAsyncTwowayOnly__(__RunIceGangway_name);
            IceInternal.TwowayOutgoingAsync<Callback_CoreIceService_RunIceGangway> result__ =
                new IceInternal.TwowayOutgoingAsync<Callback_CoreIceService_RunIceGangway>(this, __RunIceGangway_name,
                    new IceInternal.ProxyTwowayCallback<Callback_CoreIceService_RunIceGangway>(RunIceGangway_completed__), cookie__);
            if (cb__ != null)
            {
                result__.whenCompletedWithAsyncCallback(cb__);
            }
            try
            {
                result__.prepare__(__RunIceGangway_name, Ice.OperationMode.Normal, ctx__, explicitContext__);
                IceInternal.BasicStream os__ = result__.ostr__;
                os__.writeByteSeq(s);
                os__.endWriteEncaps();
                result__.send__(true);
            }
            catch (Ice.LocalException ex__)
            {
                result__.exceptionAsync__(ex__);
            }
            return result__;
        }

        private void RunIceGangway_completed__(Ice.AsyncResult r__, Callback_CoreIceService_RunIceGangway cb__, Ice.ExceptionCallback excb__)
        {
            byte[] ret__;
            try
            {
                ret__ = end_RunIceGangway(r__);
            }
            catch (Ice.Exception ex__)
            {
                if (excb__ != null)
                {
                    excb__(ex__);
                }
                return;
            }
            if (cb__ != null)
            {
                cb__(ret__);
            }
        }

        #endregion

        #region Checked and unchecked cast operations

        public static CoreIceServicePrx checkedCast(Ice.ObjectPrx b)
        {
            if (b == null)
            {
                return null;
            }
            CoreIceServicePrx r = b as CoreIceServicePrx;
            if ((r == null) && b.ice_isA("::SA02::CoreIceService"))
            {
                CoreIceServicePrxHelper h = new CoreIceServicePrxHelper();
                h.copyFrom__(b);
                r = h;
            }
            return r;
        }

        public static CoreIceServicePrx checkedCast(Ice.ObjectPrx b, Dictionary<string, string> ctx)
        {
            if (b == null)
            {
                return null;
            }
            CoreIceServicePrx r = b as CoreIceServicePrx;
            if ((r == null) && b.ice_isA("::SA02::CoreIceService", ctx))
            {
                CoreIceServicePrxHelper h = new CoreIceServicePrxHelper();
                h.copyFrom__(b);
                r = h;
            }
            return r;
        }

        public static CoreIceServicePrx checkedCast(Ice.ObjectPrx b, string f)
        {
            if (b == null)
            {
                return null;
            }
            Ice.ObjectPrx bb = b.ice_facet(f);
            try
            {
                if (bb.ice_isA("::SA02::CoreIceService"))
                {
                    CoreIceServicePrxHelper h = new CoreIceServicePrxHelper();
                    h.copyFrom__(bb);
                    return h;
                }
            }
            catch (Ice.FacetNotExistException)
            {
            }
            return null;
        }

        public static CoreIceServicePrx checkedCast(Ice.ObjectPrx b, string f, Dictionary<string, string> ctx)
        {
            if (b == null)
            {
                return null;
            }
            Ice.ObjectPrx bb = b.ice_facet(f);
            try
            {
                if (bb.ice_isA("::SA02::CoreIceService", ctx))
                {
                    CoreIceServicePrxHelper h = new CoreIceServicePrxHelper();
                    h.copyFrom__(bb);
                    return h;
                }
            }
            catch (Ice.FacetNotExistException)
            {
            }
            return null;
        }

        public static CoreIceServicePrx uncheckedCast(Ice.ObjectPrx b)
        {
            if (b == null)
            {
                return null;
            }
            CoreIceServicePrx r = b as CoreIceServicePrx;
            if (r == null)
            {
                CoreIceServicePrxHelper h = new CoreIceServicePrxHelper();
                h.copyFrom__(b);
                r = h;
            }
            return r;
        }

        public static CoreIceServicePrx uncheckedCast(Ice.ObjectPrx b, string f)
        {
            if (b == null)
            {
                return null;
            }
            Ice.ObjectPrx bb = b.ice_facet(f);
            CoreIceServicePrxHelper h = new CoreIceServicePrxHelper();
            h.copyFrom__(bb);
            return h;
        }

        #endregion

        #region Marshaling support

        protected override Ice.ObjectDelM_ createDelegateM__()
        {
            return new CoreIceServiceDelM_();
        }

        protected override Ice.ObjectDelD_ createDelegateD__()
        {
            return new CoreIceServiceDelD_();
        }

        public static void write__(IceInternal.BasicStream os__, CoreIceServicePrx v__)
        {
            os__.writeProxy(v__);
        }

        public static CoreIceServicePrx read__(IceInternal.BasicStream is__)
        {
            Ice.ObjectPrx proxy = is__.readProxy();
            if (proxy != null)
            {
                CoreIceServicePrxHelper result = new CoreIceServicePrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }

        #endregion
    }
}
