// Stand-in for the Ice runtime (ZeroC Ice 3.4), written from the callers' needs: the exception types the generated SA02 code and this stand-in raise.
using System;

namespace Ice;

public abstract class Exception : System.Exception, ICloneable
{
    internal string text__;
    protected Exception() { }
    protected Exception(System.Exception inner) : base(null, inner) { }
    internal Exception(string text, System.Exception inner) : base(null, inner) { text__ = text; }
    public virtual string ice_name() { return GetType().FullName.Replace(".", "::"); }
    protected virtual string describe__() { return text__; }
    public override string Message
    {
        get { string d = describe__(); return string.IsNullOrEmpty(d) ? ice_name() : ice_name() + ": " + d; }
    }
    public object Clone() { return MemberwiseClone(); }
}

public abstract class LocalException : Exception
{
    protected LocalException() { }
    protected LocalException(System.Exception inner) : base(inner) { }
    internal LocalException(string text, System.Exception inner = null) : base(text, inner) { }
}

public abstract class SystemException : Exception
{
    protected SystemException() { }
    protected SystemException(System.Exception inner) : base(inner) { }
}

public abstract class UserException : Exception
{
    protected UserException() { }
    protected UserException(System.Exception inner) : base(inner) { }
}

public class RequestFailedException : LocalException
{
    public Identity id; public string facet; public string operation;
    public RequestFailedException() { }
    public RequestFailedException(Identity id, string facet, string operation) { this.id = id; this.facet = facet; this.operation = operation; }
    protected virtual string what__() { return "request failed"; }
    protected override string describe__()
    {
        return what__() + " (identity '" + Util.identityToString(id) + "'"
            + (string.IsNullOrEmpty(facet) ? "" : ", facet '" + facet + "'")
            + (operation == null ? "" : ", operation '" + operation + "'") + ")";
    }
}
public class ObjectNotExistException : RequestFailedException
{
    public ObjectNotExistException() { }
    public ObjectNotExistException(Identity id, string facet, string operation) : base(id, facet, operation) { }
    protected override string what__() { return "no servant is registered for this identity"; }
}
public class FacetNotExistException : RequestFailedException
{
    public FacetNotExistException() { }
    public FacetNotExistException(Identity id, string facet, string operation) : base(id, facet, operation) { }
    protected override string what__() { return "the servant has no such facet"; }
}
public class OperationNotExistException : RequestFailedException
{
    public OperationNotExistException() { }
    public OperationNotExistException(Identity id, string facet, string operation) : base(id, facet, operation) { }
    protected override string what__() { return "the servant has no such operation"; }
}

public class UnknownException : LocalException
{
    public string unknown;
    public UnknownException() { }
    public UnknownException(string unknown, System.Exception inner = null) : base(inner) { this.unknown = unknown; }
    protected override string describe__() { return unknown; }
}
public class UnknownLocalException : UnknownException { public UnknownLocalException() { } public UnknownLocalException(string unknown, System.Exception inner = null) : base(unknown, inner) { } }
public class UnknownUserException : UnknownException { public UnknownUserException() { } public UnknownUserException(string unknown, System.Exception inner = null) : base(unknown, inner) { } }

public class MarshalException : LocalException
{
    public string reason;
    public MarshalException() { }
    public MarshalException(string reason) { this.reason = reason; }
    protected override string describe__() { return reason; }
}
public class MemoryLimitException : MarshalException { public MemoryLimitException(string reason) : base(reason) { } }

public class SocketException : LocalException { public SocketException(string text, System.Exception inner = null) : base(text, inner) { } }
public class ConnectFailedException : SocketException { public ConnectFailedException(string text, System.Exception inner = null) : base(text, inner) { } }
public class ConnectionRefusedException : ConnectFailedException { public ConnectionRefusedException(string text, System.Exception inner = null) : base(text, inner) { } }
public class ConnectionLostException : SocketException { public ConnectionLostException(string text, System.Exception inner = null) : base(text, inner) { } }
public class TimeoutException : LocalException { public TimeoutException(string text) : base(text) { } }
public class ConnectTimeoutException : TimeoutException { public ConnectTimeoutException(string text) : base(text) { } }
public class CommunicatorDestroyedException : LocalException { public CommunicatorDestroyedException() : base("the communicator has been destroyed") { } }
public class ObjectAdapterDeactivatedException : LocalException { public string name; public ObjectAdapterDeactivatedException(string name) : base("object adapter '" + name + "' is deactivated") { this.name = name; } }
public class TwowayOnlyException : LocalException { public string operation; public TwowayOnlyException(string operation) : base("operation '" + operation + "' needs a twoway proxy") { this.operation = operation; } }
public class NoEndpointException : LocalException { public string proxy; public NoEndpointException(string proxy) : base("proxy '" + proxy + "' has no endpoint") { this.proxy = proxy; } }
public class ProxyParseException : LocalException { public string str; public ProxyParseException(string str) : base("cannot parse proxy '" + str + "'") { this.str = str; } }
public class EndpointParseException : LocalException { public string str; public EndpointParseException(string str) : base("cannot parse endpoint '" + str + "'") { this.str = str; } }
public class AlreadyRegisteredException : LocalException { public string kindOfObject; public string id; public AlreadyRegisteredException(string kindOfObject, string id) : base(kindOfObject + " '" + id + "' is already registered") { this.kindOfObject = kindOfObject; this.id = id; } }
public class IllegalIdentityException : LocalException { public IllegalIdentityException() : base("identity has an empty name") { } }
