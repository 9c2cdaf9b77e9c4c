// Stand-in for the Ice runtime (ZeroC Ice 3.4), written from the callers' needs: proxies ("identity [-f facet] [-t]:tcp -h host -p port [-t ms]"), the delegates the generated code uses, and the AsyncResult types.
using System;
using System.Collections.Generic;
using System.Runtime.ExceptionServices;
using IceInternal;

namespace Ice;

public interface ObjectPrx
{
    bool ice_isA(string id);
    bool ice_isA(string id, Dictionary<string, string> context);
    void ice_ping();
    ObjectPrx ice_facet(string facet);
    ObjectPrx ice_twoway();
    ObjectPrx ice_timeout(int timeout);
    ObjectPrx ice_secure(bool secure);
}

public class ObjectPrxHelperBase : ObjectPrx
{
    internal Reference ref_;
    private ObjectDel_ delegate_;
    protected static readonly Dictionary<string, string> emptyContext_ = new Dictionary<string, string>();

    public bool ice_isA(string id) { return ice_isA(id, null); }
    public bool ice_isA(string id, Dictionary<string, string> context)
    {
        BasicStream istr = invoke__("ice_isA", OperationMode.Nonmutating, context, os => os.writeString(id));
        istr.startReadEncaps();
        bool r = istr.readBool();
        istr.endReadEncaps();
        return r;
    }
    public void ice_ping() { invoke__("ice_ping", OperationMode.Nonmutating, null, null); }

    // A plain request for the built-in operations: returns the reply stream positioned at its encapsulation.
    private BasicStream invoke__(string op, OperationMode mode, Dictionary<string, string> ctx, Action<BasicStream> write)
    {
        checkTwowayOnly__(op);
        Outgoing og = new Outgoing(ref_, op, mode, ctx);
        write?.Invoke(og.ostr());
        if (!og.invoke()) og.throwUserException();
        return og.istr();
    }

    public ObjectPrx ice_facet(string facet)
    {
        Reference r = ref_.clone(); r.facet = facet ?? "";
        ObjectPrxHelperBase p = new ObjectPrxHelperBase(); p.ref_ = r; return p;
    }
    public ObjectPrx ice_twoway() { Reference r = ref_.clone(); r.twoway = true; return newInstance(r); }
    public ObjectPrx ice_timeout(int timeout)
    {
        if (timeout < 1 && timeout != -1) throw new ArgumentException("invalid value passed to ice_timeout: " + timeout);
        Reference r = ref_.clone(); r.timeout = timeout; return newInstance(r);
    }
    public ObjectPrx ice_secure(bool secure) { Reference r = ref_.clone(); r.secure = secure; return newInstance(r); }

    private ObjectPrx newInstance(Reference r)
    {
        ObjectPrxHelperBase p = (ObjectPrxHelperBase)Activator.CreateInstance(GetType());
        p.ref_ = r;
        return p;
    }

    public override string ToString() { return ref_ == null ? "" : ref_.ToString(); }
    public override bool Equals(object o) { ObjectPrxHelperBase p = o as ObjectPrxHelperBase; return p != null && ToString() == p.ToString(); }
    public override int GetHashCode() { return ToString().GetHashCode(); }

    public void checkTwowayOnly__(string name) { if (!ref_.twoway) throw new TwowayOnlyException(name); }
    public void checkAsyncTwowayOnly__(string name)
    {
        if (!ref_.twoway) throw new ArgumentException("`" + name + "' can only be called with a twoway proxy");
    }

    // Remote proxies always go through the marshalled delegate.
    public ObjectDel_ getDelegate__(bool ami)
    {
        lock (this)
        {
            if (delegate_ == null)
            {
                ObjectDelM_ d = createDelegateM__();
                d.setup(ref_);
                delegate_ = d;
            }
            return delegate_;
        }
    }

    private void clearDelegate(ObjectDel_ d) { lock (this) { if (delegate_ == d) delegate_ = null; } }

    // No retries: the failure goes to the caller.
    public void handleExceptionWrapper__(ObjectDel_ d, LocalExceptionWrapper ex)
    {
        clearDelegate(d);
        ExceptionDispatchInfo.Capture(ex.get()).Throw();
    }
    public void handleException__(ObjectDel_ d, LocalException ex, bool sleep, ref int cnt)
    {
        clearDelegate(d);
        ExceptionDispatchInfo.Capture(ex).Throw();
    }

    public void copyFrom__(ObjectPrx from)
    {
        ObjectPrxHelperBase h = (ObjectPrxHelperBase)from;
        ref_ = h.ref_;
        lock (this) delegate_ = null;
    }

    protected virtual ObjectDelM_ createDelegateM__() { return new ObjectDelM_(); }
    protected virtual ObjectDelD_ createDelegateD__() { return new ObjectDelD_(); }
}

public interface ObjectDel_ { }

public class ObjectDelM_ : ObjectDel_
{
    protected RequestHandler handler__;
    internal void setup(Reference r) { handler__ = new RequestHandler(r); }
}

// Collocated delegate: never chosen by getDelegate__; its Current has no adapter, so Direct reports ObjectNotExistException.
public class ObjectDelD_ : ObjectDel_
{
    protected void initCurrent__(ref Current current, string op, OperationMode mode, Dictionary<string, string> context)
    {
        current.operation = op;
        current.mode = mode;
        current.ctx = context ?? new Dictionary<string, string>();
    }
}

public delegate void AsyncCallback(AsyncResult r);
public delegate void ExceptionCallback(Exception ex);

public interface AsyncResult : IAsyncResult
{
    Communicator getCommunicator();
    ObjectPrx getProxy();
    string getOperation();
    bool isCompleted_();
    void waitForCompleted();
    AsyncResult whenCompleted(AsyncCallback cb);
}

public interface AsyncResult<T> : AsyncResult
{
    AsyncResult<T> whenCompleted(T response, ExceptionCallback exception);
}
