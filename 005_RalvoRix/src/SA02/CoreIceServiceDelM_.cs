namespace SA02
{
    using System.Collections.Generic;
    using System.Runtime.InteropServices;
    using System.CodeDom.Compiler;

    [System.Runtime.InteropServices.ComVisible(false)]
    [GeneratedCodeAttribute("slice2cs", "3.4.1")]
    public sealed class CoreIceServiceDelM_ : Ice.ObjectDelM_, CoreIceServiceDel_
    {
        public byte[] RunIceGangway(byte[] s, Dictionary<string, string> context__)
        {
            IceInternal.Outgoing og__ = handler__.getOutgoing("RunIceGangway", Ice.OperationMode.Normal, context__); 
            try
            {
                try
                {
                    IceInternal.BasicStream os__ = og__.ostr();
                    os__.writeByteSeq(s);
                }
                catch (Ice.LocalException ex__)
                {
                    og__.abort(ex__);
                }
                bool ok__ = og__.invoke();
                try
                {
                    if (!ok__)
                    {
                        try
                        {
                            og__.throwUserException();
                        }
                        catch (Ice.UserException ex)
                        {
                            throw new Ice.UnknownUserException(ex.ice_name(), ex);
                        }
                    }
                    IceInternal.BasicStream is__ = og__.istr();
                    is__.startReadEncaps();
                    byte[] ret__;
                    ret__ = is__.readByteSeq();
                    is__.endReadEncaps();
                    return ret__;
                }
                catch (Ice.LocalException ex)
                {
                    throw new IceInternal.LocalExceptionWrapper(ex, false);
                }
            }
            finally
            {
                handler__.reclaimOutgoing(og__);
            }
        }
    }
}
