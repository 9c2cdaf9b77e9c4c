// Stand-in for the outside library hessiancsharp, written from the callers' needs; its wire format is its own (BinaryFormatter), shared with the AppServer stand-in.
using System;
using System.IO;
using System.Net;
using System.Reflection;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters;
using System.Runtime.Serialization.Formatters.Binary;
using System.Xml;

namespace hessiancsharp.io
{
    /// <summary>BinaryFormatter cannot write null, so null travels as this marker and reads back as null.</summary>
    [Serializable]
    internal sealed class NullValue { }

    /// <summary>XmlDocument is not [Serializable]: it travels as its text and is parsed again on reading.</summary>
    internal sealed class XmlDocumentSurrogate : ISerializationSurrogate
    {
        public void GetObjectData(object obj, SerializationInfo info, StreamingContext context) { info.AddValue("xml", ((XmlDocument)obj).OuterXml); }
        public object SetObjectData(object obj, SerializationInfo info, StreamingContext context, ISurrogateSelector selector)
        {
            typeof(XmlDocument).GetConstructor(Type.EmptyTypes).Invoke(obj, null);
            ((XmlDocument)obj).LoadXml(info.GetString("xml"));
            return obj;
        }

        internal static BinaryFormatter Formatter()
        {
            SurrogateSelector selector = new SurrogateSelector();
            selector.AddSurrogate(typeof(XmlDocument), new StreamingContext(StreamingContextStates.All), new XmlDocumentSurrogate());
            return new BinaryFormatter { AssemblyFormat = FormatterAssemblyStyle.Simple, SurrogateSelector = selector };
        }
    }

    /// <summary>Writes object graphs to a stream (BinaryFormatter; the beans are [Serializable]).</summary>
    public class CHessianOutput
    {
        private readonly Stream stream;
        public CHessianOutput(Stream stream) { this.stream = stream ?? throw new ArgumentNullException(nameof(stream)); }
        public void WriteObject(object obj)
        {
            XmlDocumentSurrogate.Formatter().Serialize(stream, obj ?? new NullValue());
            stream.Flush();
        }
    }

    /// <summary>Reads what CHessianOutput wrote.</summary>
    public class CHessianInput
    {
        private readonly Stream stream;
        public CHessianInput(Stream stream) { this.stream = stream ?? throw new ArgumentNullException(nameof(stream)); }
        public object ReadObject()
        {
            object obj = XmlDocumentSurrogate.Formatter().Deserialize(stream);
            return obj is NullValue ? null : obj;
        }
    }
}

namespace hessiancsharp.client
{
    using hessiancsharp.io;

    /// <summary>Error message sent back by the server (HTTP 500 with a serialized string body).</summary>
    [Serializable]
    public class CHessianException : Exception
    {
        public CHessianException(string message) : base(message) { }
        public CHessianException(string message, Exception inner) : base(message, inner) { }
        protected CHessianException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) { }
    }

    /// <summary>
    /// Makes proxies for remote interfaces. Each call is POSTed to the url (Content-Type
    /// application/x-hessian) with body CHessianOutput(new object[] { methodName, object[] args });
    /// the 200 response body is CHessianOutput(returnValue); a 500 body is CHessianOutput(string message).
    /// </summary>
    public class CHessianProxyFactory
    {
        public object Create(Type interfaceType, string url)
        {
            if (interfaceType == null) throw new ArgumentNullException(nameof(interfaceType));
            if (!interfaceType.IsInterface) throw new ArgumentException("Not an interface: " + interfaceType.FullName, nameof(interfaceType));
            if (string.IsNullOrEmpty(url)) throw new ArgumentException("The service url is empty.", nameof(url));
            Uri uri = new Uri(url, UriKind.Absolute); // UriFormatException for relative or malformed urls
            if (uri.Scheme != Uri.UriSchemeHttp && uri.Scheme != Uri.UriSchemeHttps)
                throw new ArgumentException("Not an http url: " + url, nameof(url));
            return new HessianProxy(interfaceType, uri).GetTransparentProxy();
        }
    }

    internal sealed class HessianProxy : RealProxy, IRemotingTypeInfo
    {
        private readonly Type iface;
        private readonly Uri uri;

        public HessianProxy(Type iface, Uri uri) : base(iface) { this.iface = iface; this.uri = uri; }

        public string TypeName { get => iface.AssemblyQualifiedName; set { } }

        public bool CanCastTo(Type fromType, object o)
        {
            return fromType.IsAssignableFrom(iface) || fromType == typeof(IDisposable);
        }

        public override IMessage Invoke(IMessage msg)
        {
            IMethodCallMessage call = (IMethodCallMessage)msg;
            MethodInfo method = (MethodInfo)call.MethodBase;
            try
            {
                object result;
                if (method.DeclaringType == typeof(IDisposable)) result = null;
                else if (method.DeclaringType == typeof(object))
                {
                    switch (method.Name)
                    {
                        case "GetHashCode": result = GetHashCode(); break;
                        case "Equals": result = ReferenceEquals(GetTransparentProxy(), call.Args[0]); break;
                        default: result = "HessianProxy[" + iface.FullName + " @ " + uri + "]"; break;
                    }
                }
                else result = Convert(Send(method.Name, call.Args ?? new object[0]), method.ReturnType);
                return new ReturnMessage(result, null, 0, call.LogicalCallContext, call);
            }
            catch (Exception ex)
            {
                return new ReturnMessage(ex, call);
            }
        }

        private object Send(string methodName, object[] args)
        {
            HttpWebRequest req = (HttpWebRequest)WebRequest.Create(uri);
            req.Method = "POST";
            req.ContentType = "application/x-hessian";
            MemoryStream body = new MemoryStream();
            new CHessianOutput(body).WriteObject(new object[] { methodName, args });
            req.ContentLength = body.Length;
            using (Stream rs = req.GetRequestStream()) body.WriteTo(rs);
            try
            {
                using (WebResponse resp = req.GetResponse())
                    return ReadBody(resp);
            }
            catch (WebException ex)
            {
                HttpWebResponse resp = ex.Response as HttpWebResponse;
                if (resp == null || resp.StatusCode != HttpStatusCode.InternalServerError) throw;
                object error;
                try { using (resp) error = ReadBody(resp); }
                catch { throw ex; }
                throw new CHessianException(error as string ?? (error is Exception e ? e.Message : ex.Message));
            }
        }

        private static object ReadBody(WebResponse resp)
        {
            MemoryStream ms = new MemoryStream();
            using (Stream s = resp.GetResponseStream()) s.CopyTo(ms);
            if (ms.Length == 0) return null;
            ms.Position = 0;
            return new CHessianInput(ms).ReadObject();
        }

        private static object Convert(object value, Type type)
        {
            if (type == typeof(void)) return null;
            if (value == null) return type.IsValueType ? Activator.CreateInstance(type) : null;
            if (type.IsInstanceOfType(value)) return value;
            Type target = Nullable.GetUnderlyingType(type) ?? type;
            if (value is IConvertible && typeof(IConvertible).IsAssignableFrom(target) && !target.IsEnum)
                return System.Convert.ChangeType(value, target, System.Globalization.CultureInfo.InvariantCulture);
            if (target.IsEnum) return Enum.ToObject(target, value);
            return value; // leads to an InvalidCastException at the caller, naming both types
        }
    }
}
