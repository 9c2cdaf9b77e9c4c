// Stand-in for the Ice runtime (ZeroC Ice 3.4), written from the callers' needs: the communicator (proxies, connection cache, shutdown) and object adapters.
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using IceInternal;

namespace Ice;

public class Communicator
{
    private readonly Properties props_;
    internal readonly int messageSizeMax;   // bytes; from Ice.MessageSizeMax (KB, default 1024)
    private readonly Dictionary<string, Connection> conns_ = new Dictionary<string, Connection>();
    private readonly List<ObjectAdapter> adapters_ = new List<ObjectAdapter>();
    private readonly ManualResetEvent shutdown_ = new ManualResetEvent(false);
    private bool destroyed_;

    internal Communicator(InitializationData initData)
    {
        props_ = initData != null && initData.properties != null ? initData.properties : new Properties();
        int kb = props_.getPropertyAsIntWithDefault("Ice.MessageSizeMax", 1024);
        messageSizeMax = kb < 1 || kb > int.MaxValue / 1024 ? int.MaxValue : kb * 1024;
    }

    public ObjectPrx stringToProxy(string s)
    {
        checkDestroyed();
        if (string.IsNullOrEmpty(s) || s.Trim().Length == 0) return null;
        ObjectPrxHelperBase p = new ObjectPrxHelperBase();
        p.ref_ = Reference.parse(this, s);
        return p;
    }

    public ObjectAdapter createObjectAdapterWithEndpoints(string name, string endpoints)
    {
        checkDestroyed();
        ObjectAdapter a = new ObjectAdapter(this, name, endpoints);
        lock (adapters_) adapters_.Add(a);
        return a;
    }

    // Deactivates every adapter and releases waitForShutdown.
    public void shutdown()
    {
        ObjectAdapter[] all;
        lock (adapters_) all = adapters_.ToArray();
        foreach (ObjectAdapter a in all) a.deactivate();
        shutdown_.Set();
    }

    /// <summary>
    /// This returns as soon as shutdown is called; in Ice, waitForShutdown on the server side also
    /// waits until the adapters' dispatches in progress have finished.
    /// </summary>
    public void waitForShutdown() { shutdown_.WaitOne(); }

    public void destroy()
    {
        lock (conns_) { if (destroyed_) return; destroyed_ = true; }
        shutdown();
        ObjectAdapter[] all;
        lock (adapters_) { all = adapters_.ToArray(); adapters_.Clear(); }
        foreach (ObjectAdapter a in all) a.destroy();
        Connection[] cs;
        lock (conns_) { cs = new Connection[conns_.Count]; conns_.Values.CopyTo(cs, 0); conns_.Clear(); }
        foreach (Connection c in cs) c.close(new CommunicatorDestroyedException());
    }

    private void checkDestroyed() { lock (conns_) if (destroyed_) throw new CommunicatorDestroyedException(); }

    // One cached connection per host:port.
    internal Connection getConnection(Reference r)
    {
        if (r.host == null) throw new NoEndpointException(r.ToString());
        string key = r.host + ":" + r.port;
        lock (conns_)
        {
            if (destroyed_) throw new CommunicatorDestroyedException();
            Connection c;
            if (conns_.TryGetValue(key, out c) && !c.isClosed()) return c;
            c = Connection.connect(this, r.host, r.port, r.timeout);
            conns_[key] = c;
            return c;
        }
    }

    internal void connectionClosed(Connection c)
    {
        lock (conns_)
        {
            foreach (KeyValuePair<string, Connection> kv in conns_)
                if (kv.Value == c) { conns_.Remove(kv.Key); break; }
        }
    }

    internal void adapterDestroyed(ObjectAdapter a) { lock (adapters_) adapters_.Remove(a); }
}

// Listens on its endpoint from creation; accepts connections and dispatches requests by identity once activated.
public class ObjectAdapter
{
    private readonly Communicator comm_;
    private readonly string name_;
    private readonly TcpListener listener_;
    private readonly string proxyHost_;
    private readonly int port_;
    private readonly Dictionary<Identity, Object> servants_ = new Dictionary<Identity, Object>();
    private readonly List<Connection> conns_ = new List<Connection>();
    private bool active_, deactivated_;

    internal ObjectAdapter(Communicator c, string name, string endpoints)
    {
        comm_ = c;
        name_ = name;
        string ep = (endpoints ?? "").Trim();
        int colon = ep.IndexOf(':');
        // Only the first endpoint of the list is kept. Ice itself listens on every endpoint given,
        // separated by ':'.
        if (colon >= 0) ep = ep.Substring(0, colon);
        string host; int port, timeout;
        if (ep.Length == 0 || !Reference.parseEndpoint(ep, out host, out port, out timeout))
            throw new EndpointParseException(endpoints);
        IPAddress addr = host == null || host == "*" ? IPAddress.Any : Connection.resolve(host);
        listener_ = new TcpListener(addr, port);
        try
        {
            listener_.Server.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
            listener_.Start();
        }
        catch (System.Net.Sockets.SocketException ex)
        {
            throw new Ice.SocketException("adapter '" + name + "' cannot listen on " + addr + ":" + port + ": " + ex.Message, ex);
        }
        port_ = ((IPEndPoint)listener_.LocalEndpoint).Port;
        proxyHost_ = addr.Equals(IPAddress.Any) ? "127.0.0.1" : addr.ToString();  // for add()'s returned proxy
    }

    public ObjectPrx add(Object servant, Identity id)
    {
        if (id == null || string.IsNullOrEmpty(id.name)) throw new IllegalIdentityException();
        if (servant == null) throw new ArgumentNullException("servant");
        lock (servants_)
        {
            if (servants_.ContainsKey(id)) throw new AlreadyRegisteredException("servant", id.ToString());
            servants_[new Identity(id.name, id.category)] = servant;
        }
        return createProxy(id);
    }

    public Object find(Identity id)
    {
        if (id == null) return null;
        lock (servants_) { Object o; return servants_.TryGetValue(id, out o) ? o : null; }
    }

    public ObjectPrx createProxy(Identity id)
    {
        Reference r = new Reference { communicator = comm_, identity = new Identity(id.name, id.category), host = proxyHost_, port = port_ };
        ObjectPrxHelperBase p = new ObjectPrxHelperBase();
        p.ref_ = r;
        return p;
    }

    public void activate()
    {
        // Calling activate after deactivate returns silently here. Ice throws
        // ObjectAdapterDeactivatedException in that case.
        lock (conns_) { if (active_ || deactivated_) return; active_ = true; }
        new Thread(acceptLoop) { IsBackground = true, Name = "Ice adapter " + name_ }.Start();
    }

    private void acceptLoop()
    {
        while (true)
        {
            TcpClient t;
            try { t = listener_.AcceptTcpClient(); }
            catch (System.Exception) { return; }
            lock (conns_)
            {
                if (deactivated_) { t.Close(); return; }
                string peer;
                try { peer = t.Client.RemoteEndPoint.ToString(); } catch (System.Exception) { peer = "?"; }
                try { conns_.Add(new Connection(comm_, t, this, peer)); } catch (System.Exception) { t.Close(); }
            }
        }
    }

    public void deactivate()
    {
        Connection[] cs;
        lock (conns_) { if (deactivated_) return; deactivated_ = true; cs = conns_.ToArray(); conns_.Clear(); }
        try { listener_.Stop(); } catch (System.Exception) { }
        foreach (Connection c in cs) c.close(new ObjectAdapterDeactivatedException(name_));
    }

    public void destroy()
    {
        deactivate();
        lock (servants_) servants_.Clear();
        comm_.adapterDestroyed(this);
    }

    internal void connectionClosed(Connection c) { lock (conns_) conns_.Remove(c); }

    // Runs one request from s (positioned after the request id) and sends the reply.
    internal void dispatch(Connection c, int requestId, BasicStream s)
    {
        Current cur = new Current { adapter = this, requestId = requestId };
        byte status = Protocol.OK;
        BasicStream body = new BasicStream(comm_);
        try
        {
            string name = s.readString(), category = s.readString();
            cur.id = new Identity(name, category);
            cur.facet = s.readString();
            cur.operation = s.readString();
            cur.mode = (OperationMode)s.readByte();
            for (int n = s.readSize(); n > 0; n--) { string k = s.readString(); cur.ctx[k] = s.readString(); }
            Incoming inc = new Incoming(s, new BasicStream(comm_));
            Object servant = find(cur.id);
            if (servant == null) throw new ObjectNotExistException(cur.id, cur.facet, cur.operation);
            // Any non-empty facet is rejected, because servants are kept only under the default
            // facet. Ice also dispatches to servants added under a facet.
            if (cur.facet.Length > 0) throw new FacetNotExistException(cur.id, cur.facet, cur.operation);
            DispatchStatus ds = servant.dispatch__(inc, cur);
            body = inc.finish();
            status = ds == DispatchStatus.DispatchUserException ? Protocol.UserEx : Protocol.OK;
        }
        catch (System.Exception ex)
        {
            body = new BasicStream(comm_);
            RequestFailedException rf = ex as RequestFailedException;
            if (rf != null)
            {
                status = ex is FacetNotExistException ? Protocol.FacetNotExist
                       : ex is OperationNotExistException ? Protocol.OperationNotExist : Protocol.ObjectNotExist;
                Identity id = rf.id ?? cur.id;
                body.writeString(id.name);
                body.writeString(id.category);
                body.writeString(rf.facet ?? cur.facet);
                body.writeString(rf.operation ?? cur.operation);
            }
            else
            {
                string text;
                if (ex is UnknownException) { status = ex is UnknownLocalException ? Protocol.UnknownLocal : ex is UnknownUserException ? Protocol.UnknownUser : Protocol.Unknown; text = ((UnknownException)ex).unknown; }
                else if (ex is LocalException) { status = Protocol.UnknownLocal; text = ex.Message; }
                else if (ex is UserException) { status = Protocol.UnknownUser; text = ((UserException)ex).ice_name(); }
                else { status = Protocol.Unknown; text = ex.GetType().FullName + ": " + ex.Message; }
                body.writeString(text);
            }
        }
        c.sendReply(requestId, status, body);
    }
}
