// Stand-in for the Ice runtime (ZeroC Ice 3.4), written from the callers' needs: TCP connections, requests (Outgoing) and dispatch (Incoming).
// Frame: int32 length of the rest, then
//   request: byte 0, int32 id, identity name, category, facet, operation, byte mode, context (size + key/value pairs), params encapsulation
//   reply:   byte 1, int32 id, byte status; 0 ok / 1 user exception: result encapsulation; 2-4 not-exist: name, category, facet, operation; 5-7 unknown: text
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Runtime.ExceptionServices;
using System.Threading;

namespace IceInternal;

internal interface IReplyTarget
{
    void reply(byte status, BasicStream s);   // status 0 or 1, s positioned at the encapsulation
    void fail(Ice.LocalException ex);
}

internal static class Protocol
{
    internal const byte Request = 0, Reply = 1;
    internal const byte OK = 0, UserEx = 1, ObjectNotExist = 2, FacetNotExist = 3, OperationNotExist = 4,
        UnknownLocal = 5, UnknownUser = 6, Unknown = 7;

    internal static Ice.LocalException replyException(byte status, BasicStream s)
    {
        switch (status)
        {
            case OK: case UserEx: return null;
            case ObjectNotExist: case FacetNotExist: case OperationNotExist:
            {
                string name = s.readString(), category = s.readString(), facet = s.readString(), op = s.readString();
                Ice.Identity id = new Ice.Identity(name, category);
                if (status == ObjectNotExist) return new Ice.ObjectNotExistException(id, facet, op);
                if (status == FacetNotExist) return new Ice.FacetNotExistException(id, facet, op);
                return new Ice.OperationNotExistException(id, facet, op);
            }
            case UnknownLocal: return new Ice.UnknownLocalException(s.readString());
            case UnknownUser: return new Ice.UnknownUserException(s.readString());
            case Unknown: return new Ice.UnknownException(s.readString());
            default: return new Ice.MarshalException("unknown reply status " + status);
        }
    }

    // The user exception encapsulation holds the exception's type id.
    internal static void throwUserException(BasicStream s)
    {
        // Only the type id survives here: the stub throws UnknownUserException. Ice instead
        // unmarshals the user exception from the reply and throws it as its own generated type. So
        // callers that catch a specific UserException subclass never see it with this stub.
        string id = "user exception";
        try { s.startReadEncaps(); id = s.readTypeId(); s.endReadEncaps(); } catch (Ice.LocalException) { }
        throw new Ice.UnknownUserException(id);
    }
}

public sealed class Outgoing : IReplyTarget
{
    private readonly Reference ref_;
    private readonly string op_;
    private readonly Ice.OperationMode mode_;
    private readonly Dictionary<string, string> ctx_;
    private readonly BasicStream os_;
    private BasicStream is_;
    private bool done_;
    private byte status_;
    private Ice.LocalException ex_;

    internal Outgoing(Reference r, string op, Ice.OperationMode mode, Dictionary<string, string> ctx)
    {
        ref_ = r; op_ = op; mode_ = mode; ctx_ = ctx;
        os_ = new BasicStream(r.communicator);
        os_.startWriteEncaps();
    }

    public BasicStream ostr() { return os_; }
    public BasicStream istr() { return is_; }
    public void abort(Ice.LocalException ex) { ExceptionDispatchInfo.Capture(ex).Throw(); }

    public bool invoke()
    {
        os_.endWriteEncaps();
        Connection c = ref_.communicator.getConnection(ref_);
        int id = c.sendRequest(this, ref_, op_, mode_, ctx_, os_);
        lock (this)
        {
            DateTime deadline = DateTime.UtcNow.AddMilliseconds(ref_.timeout > 0 ? ref_.timeout : 0);
            while (!done_)
            {
                if (ref_.timeout <= 0) { Monitor.Wait(this); continue; }
                int left = (int)(deadline - DateTime.UtcNow).TotalMilliseconds;
                if (left <= 0 || !Monitor.Wait(this, left))
                {
                    if (done_) break;
                    // On timeout the stub drops only this request, and the connection stays open
                    // for later calls. Ice 3.4 instead closes the connection with a
                    // TimeoutException, which also fails every other request still waiting on it.
                    c.removePending(id);
                    throw new Ice.TimeoutException("no reply to '" + op_ + "' from " + c.desc + " within " + ref_.timeout + " ms");
                }
            }
        }
        if (ex_ != null) throw ex_;
        return status_ == Protocol.OK;
    }

    public void throwUserException() { Protocol.throwUserException(is_); }

    void IReplyTarget.reply(byte status, BasicStream s)
    {
        lock (this) { if (done_) return; status_ = status; is_ = s; done_ = true; Monitor.PulseAll(this); }
    }
    void IReplyTarget.fail(Ice.LocalException ex)
    {
        lock (this) { if (done_) return; ex_ = ex; done_ = true; Monitor.PulseAll(this); }
    }
}

public sealed class Incoming
{
    private readonly BasicStream is_, os_;
    internal Incoming(BasicStream istr, BasicStream ostr) { is_ = istr; os_ = ostr; os_.startWriteEncaps(); }
    public BasicStream istr() { return is_; }
    public BasicStream ostr() { return os_; }
    internal BasicStream finish() { os_.endWriteEncaps(); return os_; }
}

// One TCP connection; the client side matches replies to pending requests, the server side hands requests to its adapter.
internal sealed class Connection
{
    private readonly Ice.Communicator comm_;
    private readonly Ice.ObjectAdapter adapter_;
    private readonly TcpClient tcp_;
    private readonly NetworkStream stream_;
    private readonly object writeLock_ = new object();
    private readonly Dictionary<int, IReplyTarget> pending_ = new Dictionary<int, IReplyTarget>();
    private int nextId_;
    private bool closed_;
    internal readonly string desc;

    internal Connection(Ice.Communicator c, TcpClient t, Ice.ObjectAdapter adapter, string desc)
    {
        comm_ = c; tcp_ = t; adapter_ = adapter; this.desc = desc;
        tcp_.NoDelay = true;
        stream_ = tcp_.GetStream();
        new Thread(run) { IsBackground = true, Name = "Ice connection " + desc }.Start();
    }

    internal bool isClosed() { lock (pending_) return closed_; }

    internal static IPAddress resolve(string host)
    {
        IPAddress addr;
        if (IPAddress.TryParse(host, out addr)) return addr;
        try
        {
            IPAddress[] all = Dns.GetHostAddresses(host);
            return Array.Find(all, a => a.AddressFamily == AddressFamily.InterNetwork) ?? all[0];
        }
        catch (System.Exception ex) { throw new Ice.ConnectFailedException("cannot resolve host '" + host + "': " + ex.Message, ex); }
    }

    internal static Connection connect(Ice.Communicator c, string host, int port, int timeout)
    {
        string desc = host + ":" + port;
        IPAddress addr = resolve(host);
        TcpClient t = new TcpClient(addr.AddressFamily);
        try
        {
            IAsyncResult ar = t.BeginConnect(addr, port, null, null);
            if (!ar.AsyncWaitHandle.WaitOne(timeout > 0 ? timeout : Timeout.Infinite))
            {
                t.Close();
                throw new Ice.ConnectTimeoutException("connecting to " + desc + " timed out after " + timeout + " ms");
            }
            t.EndConnect(ar);
        }
        catch (System.Net.Sockets.SocketException ex)
        {
            t.Close();
            if (ex.SocketErrorCode == SocketError.ConnectionRefused)
                throw new Ice.ConnectionRefusedException("connection refused by " + desc + " (no server listening?)", ex);
            throw new Ice.ConnectFailedException("cannot connect to " + desc + ": " + ex.Message, ex);
        }
        return new Connection(c, t, null, desc);
    }

    internal int sendRequest(IReplyTarget target, Reference r, string op, Ice.OperationMode mode,
                             Dictionary<string, string> ctx, BasicStream encaps)
    {
        int id;
        lock (pending_)
        {
            if (closed_) throw new Ice.ConnectionLostException("connection to " + desc + " is closed");
            id = ++nextId_;
            pending_[id] = target;
        }
        BasicStream f = new BasicStream(comm_);
        f.writeInt(0);
        f.writeByte(Protocol.Request);
        f.writeInt(id);
        f.writeString(r.identity.name);
        f.writeString(r.identity.category);
        f.writeString(r.facet);
        f.writeString(op);
        f.writeByte((byte)mode);
        f.writeSize(ctx == null ? 0 : ctx.Count);
        if (ctx != null) foreach (KeyValuePair<string, string> kv in ctx) { f.writeString(kv.Key); f.writeString(kv.Value); }
        f.writeBlob(encaps.buffer(), 0, encaps.size());
        try { send(f); }
        catch (Ice.LocalException) { removePending(id); throw; }
        return id;
    }

    internal void sendReply(int id, byte status, BasicStream body)
    {
        BasicStream f = new BasicStream(comm_);
        f.writeInt(0);
        f.writeByte(Protocol.Reply);
        f.writeInt(id);
        f.writeByte(status);
        f.writeBlob(body.buffer(), 0, body.size());
        try { send(f); } catch (Ice.LocalException) { }
    }

    private void send(BasicStream f)
    {
        byte[] b = f.buffer();
        // The 4-byte little-endian prefix counts only the bytes after it. Ice's own protocol
        // starts every message with a 14-byte header holding magic bytes, protocol and encoding
        // versions, the message type, a compression flag and a size that includes the header. So
        // this stub cannot exchange messages with a real Ice peer.
        int len = f.size() - 4;
        b[0] = (byte)len; b[1] = (byte)(len >> 8); b[2] = (byte)(len >> 16); b[3] = (byte)(len >> 24);
        try
        {
            lock (writeLock_) stream_.Write(b, 0, f.size());
        }
        catch (System.Exception ex)
        {
            Ice.ConnectionLostException le = new Ice.ConnectionLostException("sending to " + desc + " failed: " + ex.Message, ex);
            close(le);
            throw le;
        }
    }

    internal void removePending(int id) { lock (pending_) pending_.Remove(id); }

    internal void close(Ice.LocalException reason)
    {
        List<IReplyTarget> targets;
        lock (pending_)
        {
            if (closed_) return;
            closed_ = true;
            targets = new List<IReplyTarget>(pending_.Values);
            pending_.Clear();
        }
        // The socket is dropped without first sending a close-connection message, so the peer's
        // read loop sees only a connection closed by the peer. Ice instead sends that message to
        // shut a connection down gracefully.
        try { tcp_.Close(); } catch (System.Exception) { }
        if (adapter_ != null) adapter_.connectionClosed(this); else comm_.connectionClosed(this);
        foreach (IReplyTarget t in targets) t.fail((Ice.LocalException)reason.Clone());
    }

    private bool readFully(byte[] b, int n)
    {
        for (int off = 0; off < n;)
        {
            int k = stream_.Read(b, off, n - off);
            if (k <= 0) return false;
            off += k;
        }
        return true;
    }

    private void run()
    {
        Ice.LocalException reason;
        byte[] hdr = new byte[4];
        try
        {
            while (true)
            {
                if (!readFully(hdr, 4)) { reason = new Ice.ConnectionLostException("connection to " + desc + " was closed by the peer"); break; }
                int len = hdr[0] | (hdr[1] << 8) | (hdr[2] << 16) | (hdr[3] << 24);
                if (len < 5) throw new Ice.MarshalException("invalid frame from " + desc);
                if (len > comm_.messageSizeMax)
                    throw new Ice.MemoryLimitException("message of " + len + " bytes from " + desc + " exceeds Ice.MessageSizeMax ("
                                                       + comm_.messageSizeMax / 1024 + " KB)");
                byte[] body = new byte[len];
                if (!readFully(body, len)) { reason = new Ice.ConnectionLostException("connection to " + desc + " was closed by the peer"); break; }
                BasicStream s = new BasicStream(comm_, body);
                byte type = s.readByte();
                int id = s.readInt();
                if (type == Protocol.Request && adapter_ != null)
                {
                    ThreadPool.QueueUserWorkItem(_ => adapter_.dispatch(this, id, s));
                }
                else if (type == Protocol.Reply)
                {
                    byte status = s.readByte();
                    IReplyTarget t;
                    lock (pending_) { if (pending_.TryGetValue(id, out t)) pending_.Remove(id); }
                    if (t == null) continue; // timed out meanwhile
                    Ice.LocalException err;
                    try { err = Protocol.replyException(status, s); } catch (Ice.LocalException e) { err = e; }
                    if (err != null) t.fail(err); else t.reply(status, s);
                }
                else throw new Ice.MarshalException("unexpected message type " + type + " from " + desc);
            }
        }
        catch (Ice.LocalException ex) { reason = ex; }
        catch (System.Exception ex) { reason = new Ice.ConnectionLostException("connection to " + desc + " was lost: " + ex.Message, ex); }
        close(reason);
    }
}
