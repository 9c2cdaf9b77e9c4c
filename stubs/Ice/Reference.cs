// Stand-in for the Ice runtime (ZeroC Ice 3.4), written from the callers' needs: request handler, collocated Direct, exception wrapper, and the parsed proxy Reference.
using System;
using System.Collections.Generic;
using System.Text;

namespace IceInternal;

// Carries a LocalException out of a delegate; the proxy helper unwraps it.
public class LocalExceptionWrapper : System.Exception
{
    private readonly Ice.LocalException ex_;
    private readonly bool retry_;
    public LocalExceptionWrapper(Ice.LocalException ex, bool retry) : base(ex.Message, ex) { ex_ = ex; retry_ = retry; }
    public Ice.LocalException get() { return ex_; }
    public bool retry() { return retry_; }

    public static void throwWrapper(System.Exception ex)
    {
        if (ex is Ice.UserException ue) throw new LocalExceptionWrapper(new Ice.UnknownUserException(ue.ice_name(), ex), false);
        if (ex is Ice.LocalException le) throw new LocalExceptionWrapper(new Ice.UnknownLocalException(le.Message, ex), false);
        throw new LocalExceptionWrapper(new Ice.UnknownException(ex.GetType().FullName + ": " + ex.Message, ex), false);
    }
}

public sealed class RequestHandler
{
    private readonly Reference ref_;
    internal RequestHandler(Reference r) { ref_ = r; }
    public Outgoing getOutgoing(string operation, Ice.OperationMode mode, Dictionary<string, string> context)
    {
        return new Outgoing(ref_, operation, mode, context);
    }
    public void reclaimOutgoing(Outgoing og) { }
}

public sealed class Direct
{
    public delegate Ice.DispatchStatus RunDelegate(Ice.Object target);
    private readonly RunDelegate run_;
    private readonly Ice.Object servant_;

    public Direct(Ice.Current current, RunDelegate run)
    {
        run_ = run;
        servant_ = current.adapter == null ? null : current.adapter.find(current.id);
        if (servant_ == null) throw new Ice.ObjectNotExistException(current.id, current.facet, current.operation);
        // Any non-empty facet throws here, even one the servant has; Ice looks the facet up and
        // dispatches to it.
        if (!string.IsNullOrEmpty(current.facet)) throw new Ice.FacetNotExistException(current.id, current.facet, current.operation);
    }
    public Ice.Object servant() { return servant_; }
    public Ice.DispatchStatus run(Ice.Object target) { return run_(target); }
    public void destroy() { }
}

internal sealed class Reference
{
    internal Ice.Communicator communicator;
    internal Ice.Identity identity;
    internal string facet = "";
    internal bool twoway = true, secure;
    internal string host;   // null: no endpoint
    internal int port, timeout = -1;

    internal Reference clone() { return (Reference)MemberwiseClone(); }

    public override string ToString()
    {
        StringBuilder b = new StringBuilder(Ice.Util.identityToString(identity));
        if (facet.Length > 0) b.Append(" -f ").Append(facet);
        b.Append(twoway ? " -t" : " -o").Append(secure ? " -s" : "");
        if (host != null) b.Append(":tcp -h ").Append(host).Append(" -p ").Append(port).Append(timeout > 0 ? " -t " + timeout : "");
        return b.ToString();
    }

    private static string[] words(string s) { return s.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries); }

    // "tcp|default [-h host] [-p port] [-t timeout]"; other protocols give false.
    internal static bool parseEndpoint(string s, out string host, out int port, out int timeout)
    {
        string[] t = words(s);
        host = null; port = 0; timeout = -1;
        if (t.Length == 0) throw new Ice.EndpointParseException(s);
        if (t[0] != "tcp" && t[0] != "default") return false;
        for (int i = 1; i < t.Length; i++)
        {
            // -z is skipped, so compression is never recorded; in Ice it turns compression on for
            // the endpoint.
            if (t[i] == "-z") continue;
            if (i + 1 >= t.Length) throw new Ice.EndpointParseException(s);
            string opt = t[i], arg = t[++i];
            bool ok = opt == "-h" ? (host = arg) != null
                    : opt == "-p" ? int.TryParse(arg, out port) && port >= 0 && port <= 65535
                    : opt == "-t" && int.TryParse(arg, out timeout);
            if (!ok) throw new Ice.EndpointParseException(s);
        }
        return true;
    }

    // "identity [-f facet] [-t|-o|-s]" followed by ":endpoint" parts; the first tcp endpoint is used.
    internal static Reference parse(Ice.Communicator c, string s)
    {
        string[] parts = s.Split(':');
        string[] t = words(parts[0]);
        if (t.Length == 0) throw new Ice.ProxyParseException(s);
        Reference r = new Reference { communicator = c, identity = Ice.Util.stringToIdentity(t[0]) };
        for (int i = 1; i < t.Length; i++)
        {
            if (t[i] == "-f" && i + 1 < t.Length) r.facet = t[++i];
            else if (t[i] == "-t") r.twoway = true;
            else if (t[i] == "-o" || t[i] == "-O" || t[i] == "-d" || t[i] == "-D") r.twoway = false;
            else if (t[i] == "-s") r.secure = true;
            else throw new Ice.ProxyParseException(s);
        }
        // Only the first tcp or default endpoint is kept and udp or other endpoints are dropped,
        // whereas Ice keeps every endpoint of the proxy.
        for (int i = 1; i < parts.Length && r.host == null; i++)
        {
            string host; int port, timeout;
            if (!parseEndpoint(parts[i], out host, out port, out timeout)) continue;
            r.host = host ?? "127.0.0.1";
            r.port = port;
            r.timeout = timeout;
        }
        return r;
    }
}
