using System;

namespace SA02
{
    using System.Collections.Generic;
    using System.Runtime.InteropServices;
    using System.CodeDom.Compiler;

    [System.Runtime.InteropServices.ComVisible(false)]
    [GeneratedCodeAttribute("slice2cs", "3.4.1")]
    public sealed class CoreIceServiceDelD_ : Ice.ObjectDelD_, CoreIceServiceDel_
    {
        public byte[] RunIceGangway(byte[] s, Dictionary<string, string> context__)
        {
            Ice.Current current__ = new Ice.Current();
            initCurrent__(ref current__, "RunIceGangway", Ice.OperationMode.Normal, context__);
            byte[] result__ = null;
            IceInternal.Direct.RunDelegate run___ = delegate (Ice.Object obj__)
                {
                    CoreIceService obj;
                    try
                    {
                        obj = (CoreIceService)obj__;
                    }
                    catch (System.InvalidCastException)
                    {
                        throw new Ice.OperationNotExistException(current__.id, current__.facet, current__.operation);
                    }
                    result__ = obj.RunIceGangway(s, current__);
                    return Ice.DispatchStatus.DispatchOK;
                };
            IceInternal.Direct direct__ = null;
            try
            {
                direct__ = new IceInternal.Direct(current__, run___);
                try
                {
                    direct__.servant().collocDispatch__(direct__);
                }
                finally
                {
                    direct__.destroy();
                }
            }
            catch(Ice.SystemException)
            {
                throw;
            }
            catch(System.Exception ex)
            {
                IceInternal.LocalExceptionWrapper.throwWrapper(ex);
            }
            return result__;
        }
    }
}
