// Stand-in for the Ice runtime (ZeroC Ice 3.4), written from the callers' needs: begin_/end_ invocations (AsyncResult, OutgoingAsync); callbacks run on the .NET thread pool.
using System;
using System.Collections.Generic;
using System.Threading;

namespace IceInternal;

public delegate void ProxyTwowayCallback<T>(Ice.AsyncResult result, T response, Ice.ExceptionCallback exception);

public abstract class OutgoingAsyncBase
{
    public static void check__(OutgoingAsync r, Ice.ObjectPrx prx, string operation)
    {
        if (r == null) throw new ArgumentNullException("r");
        if (!ReferenceEquals(r.getProxy(), prx) && !Equals(r.getProxy(), prx))
            throw new ArgumentException("end_" + operation + " called on a different proxy than begin_" + operation);
        if (r.getOperation() != operation)
            throw new ArgumentException("end_" + operation + " called for a result of begin_" + r.getOperation());
    }
}

public class OutgoingAsync : OutgoingAsyncBase, Ice.AsyncResult, IReplyTarget
{
    private readonly Ice.ObjectPrxHelperBase proxy_;
    private readonly string op_;
    private readonly object cookie_;
    private Ice.OperationMode mode_;
    private Dictionary<string, string> ctx_;
    public BasicStream ostr__;
    public BasicStream istr__;

    private readonly object lock_ = new object();
    private readonly ManualResetEvent done_ = new ManualResetEvent(false);
    private bool completed_;
    private byte status_;
    private Ice.Exception ex_;
    private List<Ice.AsyncCallback> callbacks_ = new List<Ice.AsyncCallback>();
    private Timer timer_;

    public OutgoingAsync(Ice.ObjectPrx prx, string operation, object cookie)
    {
        proxy_ = (Ice.ObjectPrxHelperBase)prx;
        op_ = operation;
        cookie_ = cookie;
    }

    public void prepare__(string operation, Ice.OperationMode mode, Dictionary<string, string> context, bool explicitContext)
    {
        mode_ = mode;
        ctx_ = explicitContext && context == null ? new Dictionary<string, string>() : context;
        ostr__ = new BasicStream(proxy_.ref_.communicator);
        ostr__.startWriteEncaps();
    }

    // The caller has ended the encapsulation; connects if needed and sends.
    public bool send__(bool synchronous)
    {
        Reference r = proxy_.ref_;
        Connection c = r.communicator.getConnection(r);
        int id = c.sendRequest(this, r, op_, mode_, ctx_, ostr__);
        lock (lock_)
        {
            if (!completed_ && r.timeout > 0)
                timer_ = new Timer(_ =>
                {
                    // On timeout only this request fails and the connection stays open; in Ice 3.4
                    // a timeout closes the whole connection and fails every request still pending
                    // on it.
                    c.removePending(id);
                    complete(0, new Ice.TimeoutException("no reply to '" + op_ + "' from " + c.desc + " within " + r.timeout + " ms"));
                }, null, r.timeout, Timeout.Infinite);
        }
        return true;
    }

    public void exceptionAsync__(Ice.Exception ex) { complete(0, ex); }

    public bool wait__()
    {
        done_.WaitOne();
        if (ex_ != null) throw ex_;
        return status_ == Protocol.OK;
    }

    public void throwUserException__() { Protocol.throwUserException(istr__); }

    void IReplyTarget.reply(byte status, BasicStream s) { istr__ = s; complete(status, null); }
    void IReplyTarget.fail(Ice.LocalException ex) { complete(0, ex); }

    private void complete(byte status, Ice.Exception ex)
    {
        List<Ice.AsyncCallback> cbs;
        lock (lock_)
        {
            if (completed_) return;
            completed_ = true;
            status_ = status;
            ex_ = ex;
            cbs = callbacks_;
            callbacks_ = null;
            if (timer_ != null) timer_.Dispose();
        }
        done_.Set();
        if (cbs.Count > 0) ThreadPool.QueueUserWorkItem(_ => { foreach (Ice.AsyncCallback cb in cbs) run(cb); });
    }

    private void run(Ice.AsyncCallback cb)
    {
        try { cb(this); }
        catch (System.Exception e) { Console.Error.WriteLine("Ice: exception raised by an AMI callback:\n" + e); }
    }

    protected void addCallback(Ice.AsyncCallback cb)
    {
        lock (lock_) { if (!completed_) { callbacks_.Add(cb); return; } }
        ThreadPool.QueueUserWorkItem(_ => run(cb));
    }

    public void whenCompletedWithAsyncCallback(Ice.AsyncCallback cb) { addCallback(cb); }
    public Ice.AsyncResult whenCompleted(Ice.AsyncCallback cb) { addCallback(cb); return this; }

    public Ice.Communicator getCommunicator() { return proxy_.ref_.communicator; }
    public Ice.ObjectPrx getProxy() { return proxy_; }
    public string getOperation() { return op_; }
    public bool isCompleted_() { lock (lock_) return completed_; }
    public void waitForCompleted() { done_.WaitOne(); }

    public object AsyncState { get { return cookie_; } }
    public WaitHandle AsyncWaitHandle { get { return done_; } }
    public bool CompletedSynchronously { get { return false; } }
    public bool IsCompleted { get { return isCompleted_(); } }
}

public class TwowayOutgoingAsync<T> : OutgoingAsync, Ice.AsyncResult<T>
{
    private readonly ProxyTwowayCallback<T> cb_;

    public TwowayOutgoingAsync(Ice.ObjectPrx prx, string operation, ProxyTwowayCallback<T> cb, object cookie)
        : base(prx, operation, cookie)
    {
        cb_ = cb;
    }

    public Ice.AsyncResult<T> whenCompleted(T response, Ice.ExceptionCallback exception)
    {
        addCallback(r => cb_(r, response, exception));
        return this;
    }
}
