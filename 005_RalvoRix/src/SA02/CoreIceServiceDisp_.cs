using System;
using System.Diagnostics;
using IceUtilInternal;

namespace SA02
{
    using System.CodeDom.Compiler;
    [System.Runtime.InteropServices.ComVisible(false)]
    [GeneratedCodeAttribute("slice2cs", "3.4.1")]
    public abstract class CoreIceServiceDisp_ : Ice.ObjectImpl, CoreIceService, System.ICloneable, CoreIceServiceOperations_, CoreIceServiceOperationsNC_
    {
        #region Slice operations

        public abstract byte[] RunIceGangway(byte[] s, Ice.Current current__);

        public byte[] RunIceGangway(byte[] s)
        {
            return RunIceGangway(s, Ice.ObjectImpl.defaultCurrent);
        }

        #endregion

        #region Slice type-related members

        public static readonly string[] ids__ =
        {
            "::Ice::Object",
            "::SA02::CoreIceService"
        };

        public override bool ice_isA(string s)
        {
            return System.Array.BinarySearch(ids__, s, StringUtil.OrdinalStringComparer) >= 0;
        }

        public override bool ice_isA(string s, Ice.Current current__)
        {
            return System.Array.BinarySearch(ids__, s, StringUtil.OrdinalStringComparer) >= 0;
        }

        public override string[] ice_ids()
        {
            return ids__;
        }

        public override string[] ice_ids(Ice.Current current__)
        {
            return ids__;
        }

        public override string ice_id()
        {
            return ids__[1];
        }

        public override string ice_id(Ice.Current current__)
        {
            return ids__[1];
        }

        public static new string ice_staticId()
        {
            return ids__[1];
        }
        #endregion

        #region Operation dispatch

        public static Ice.DispatchStatus RunIceGangway___(CoreIceService obj__, IceInternal.Incoming inS__, Ice.Current current__)
        {
            checkMode__(Ice.OperationMode.Normal, current__.mode);
            IceInternal.BasicStream is__ = inS__.istr();
            is__.startReadEncaps();
            byte[] s;
            s = is__.readByteSeq();
            is__.endReadEncaps();
            IceInternal.BasicStream os__ = inS__.ostr();
            byte[] ret__ = obj__.RunIceGangway(s, current__);
            os__.writeByteSeq(ret__);
            return Ice.DispatchStatus.DispatchOK;
        }

        private static string[] _all =
        {
            "RunIceGangway",
            "ice_id",
            "ice_ids",
            "ice_isA",
            "ice_ping"
        };

        public override Ice.DispatchStatus dispatch__(IceInternal.Incoming inS__, Ice.Current current__)
        {
            int pos = System.Array.BinarySearch(_all, current__.operation, StringUtil.OrdinalStringComparer);
            if (pos < 0)
            {
                throw new Ice.OperationNotExistException(current__.id, current__.facet, current__.operation);
            }
            int found = pos;

            switch (found)
            {
                case 0:
                {
                    return RunIceGangway___(this, inS__, current__);
                }
                case 1:
                {
                    return ice_id___(this, inS__, current__);
                }
                case 2:
                {
                    return ice_ids___(this, inS__, current__);
                }
                case 3:
                {
                    return ice_isA___(this, inS__, current__);
                }
                case 4:
                {
                    return ice_ping___(this, inS__, current__);
                }
                default:
                {
                    Debug.Assert(false);
                    throw new Ice.OperationNotExistException(current__.id, current__.facet, current__.operation);
                }
            }
        }

        #endregion

        #region Marshaling support

        public override void write__(IceInternal.BasicStream os__)
        {
            os__.writeTypeId(ice_staticId());
            os__.startWriteSlice();
            os__.endWriteSlice();
            base.write__(os__);
        }

        public override void read__(IceInternal.BasicStream is__, bool rid__)
        {
            if (rid__)
            {
                is__.readTypeId();
            }
            is__.startReadSlice();
            is__.endReadSlice();
            base.read__(is__, true);
        }

        public override void write__(Ice.OutputStream outS__)
        {
            Ice.MarshalException ex = new Ice.MarshalException();
            ex.reason = "type SA02::CoreIceService was not generated with stream support";
            throw ex;
        }

        public override void read__(Ice.InputStream inS__, bool rid__)
        {
            Ice.MarshalException ex = new Ice.MarshalException();
            ex.reason = "type SA02::CoreIceService was not generated with stream support";
            throw ex;
        }

        #endregion
    }
}
