// Stand-in for the Ice runtime (ZeroC Ice 3.4), written from the callers' needs: properties, identities, Current, and the servant base ObjectImpl.
using System;
using System.Collections.Generic;
using IceInternal;

namespace Ice
{
    public enum OperationMode { Normal, Nonmutating, Idempotent }
    public enum DispatchStatus { DispatchOK, DispatchUserException, DispatchAsync }

    public class Properties
    {
        private readonly Dictionary<string, string> props_ = new Dictionary<string, string>();
        public void setProperty(string key, string value)
        {
            lock (props_) { if (string.IsNullOrEmpty(value)) props_.Remove(key); else props_[key] = value; }
        }
        public string getProperty(string key)
        {
            lock (props_) { string v; return props_.TryGetValue(key, out v) ? v : ""; }
        }
        public int getPropertyAsIntWithDefault(string key, int def)
        {
            int v; return int.TryParse(getProperty(key).Trim(), out v) ? v : def;
        }
    }

    public class InitializationData
    {
        public Properties properties;
    }

    public sealed class Util
    {
        public static Properties createProperties() { return new Properties(); }
        public static Communicator initialize() { return new Communicator(null); }
        public static Communicator initialize(InitializationData initData) { return new Communicator(initData); }

        // "name" or "category/name"; backslash escapes are not interpreted.
        public static Identity stringToIdentity(string s)
        {
            if (s == null) throw new ProxyParseException("");
            // Only the first slash splits, so "a/b/c" gets category "a" and name "b/c"; real Ice
            // rejects an identity with more than one unescaped slash.
            int slash = s.IndexOf('/');
            return slash < 0 ? new Identity(s, "") : new Identity(s.Substring(slash + 1), s.Substring(0, slash));
        }
        public static string identityToString(Identity id)
        {
            if (id == null) return "";
            return string.IsNullOrEmpty(id.category) ? id.name : id.category + "/" + id.name;
        }
    }

    public class Identity
    {
        public string name = "";
        public string category = "";
        public Identity() { }
        public Identity(string name, string category) { this.name = name ?? ""; this.category = category ?? ""; }
        public override bool Equals(object o)
        {
            Identity i = o as Identity;
            return i != null && i.name == name && i.category == category;
        }
        public override int GetHashCode() { return (name ?? "").GetHashCode() * 31 + (category ?? "").GetHashCode(); }
        public override string ToString() { return Util.identityToString(this); }
    }

    public class Current
    {
        public ObjectAdapter adapter;
        public Identity id = new Identity();
        public string facet = "";
        public string operation;
        public OperationMode mode;
        public Dictionary<string, string> ctx = new Dictionary<string, string>();
        public int requestId;
    }

    // Types only: the generated code refers to them in stream-support stubs that always throw.
    public interface OutputStream { }
    public interface InputStream { }

    public interface Object : ICloneable
    {
        bool ice_isA(string s);
        bool ice_isA(string s, Current current);
        void ice_ping();
        void ice_ping(Current current);
        string[] ice_ids();
        string[] ice_ids(Current current);
        string ice_id();
        string ice_id(Current current);
        DispatchStatus dispatch__(Incoming inc, Current current);
        DispatchStatus collocDispatch__(Direct request);
        void write__(BasicStream os);
        void read__(BasicStream istr, bool rid);
    }

    public abstract class ObjectImpl : Object
    {
        public static readonly Current defaultCurrent = new Current();
        private static readonly string[] ids__ = { "::Ice::Object" };
        private static readonly string[] all__ = { "ice_id", "ice_ids", "ice_isA", "ice_ping" };

        public object Clone() { return MemberwiseClone(); }

        public virtual bool ice_isA(string s) { return s == ids__[0]; }
        public virtual bool ice_isA(string s, Current current) { return s == ids__[0]; }
        public virtual void ice_ping() { }
        public virtual void ice_ping(Current current) { }
        public virtual string[] ice_ids() { return ids__; }
        public virtual string[] ice_ids(Current current) { return ids__; }
        public virtual string ice_id() { return ids__[0]; }
        public virtual string ice_id(Current current) { return ids__[0]; }
        public static string ice_staticId() { return ids__[0]; }

        public static void checkMode__(OperationMode expected, OperationMode received)
        {
            if (expected == received) return;
            if (expected == OperationMode.Idempotent && received == OperationMode.Nonmutating) return;
            throw new MarshalException("operation mode mismatch: expected " + expected + ", received " + received);
        }

        public static DispatchStatus ice_isA___(Object obj, Incoming inS, Current current)
        {
            BasicStream istr = inS.istr();
            istr.startReadEncaps();
            string id = istr.readString();
            istr.endReadEncaps();
            inS.ostr().writeBool(obj.ice_isA(id, current));
            return DispatchStatus.DispatchOK;
        }

        public static DispatchStatus ice_ping___(Object obj, Incoming inS, Current current)
        {
            inS.istr().skipEncaps();
            obj.ice_ping(current);
            return DispatchStatus.DispatchOK;
        }

        public static DispatchStatus ice_ids___(Object obj, Incoming inS, Current current)
        {
            inS.istr().skipEncaps();
            string[] ids = obj.ice_ids(current);
            BasicStream os = inS.ostr();
            os.writeSize(ids.Length);
            foreach (string s in ids) os.writeString(s);
            return DispatchStatus.DispatchOK;
        }

        public static DispatchStatus ice_id___(Object obj, Incoming inS, Current current)
        {
            inS.istr().skipEncaps();
            inS.ostr().writeString(obj.ice_id(current));
            return DispatchStatus.DispatchOK;
        }

        public virtual DispatchStatus dispatch__(Incoming inS, Current current)
        {
            switch (Array.BinarySearch(all__, current.operation, IceUtilInternal.StringUtil.OrdinalStringComparer))
            {
                case 0: return ice_id___(this, inS, current);
                case 1: return ice_ids___(this, inS, current);
                case 2: return ice_isA___(this, inS, current);
                case 3: return ice_ping___(this, inS, current);
                default: throw new OperationNotExistException(current.id, current.facet, current.operation);
            }
        }

        public virtual DispatchStatus collocDispatch__(Direct request) { return request.run(this); }

        public virtual void write__(BasicStream os)
        {
            os.writeTypeId(ice_staticId());
            os.startWriteSlice();
            os.writeSize(0); // no facets
            os.endWriteSlice();
        }

        public virtual void read__(BasicStream istr, bool rid)
        {
            if (rid) istr.readTypeId();
            istr.startReadSlice();
            istr.readSize();
            istr.endReadSlice();
        }

        public virtual void write__(OutputStream outS) { throw new MarshalException("streaming interface not supported"); }
        public virtual void read__(InputStream inS, bool rid) { throw new MarshalException("streaming interface not supported"); }
    }
}

namespace IceUtilInternal
{
    public sealed class StringUtil
    {
        public static readonly IComparer<string> OrdinalStringComparer = StringComparer.Ordinal;
    }
}
