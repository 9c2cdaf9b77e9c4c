// RalvoRix.AppServer: the application server stand-in. HTTP side: …/remoting/* takes the calls
// the hessiancsharp stand-in posts (runActivtity, MethodHandler), …/service/<Class>/<method>
// takes CoreJsonService's JSON calls; both go through the shared dispatch.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text;
using System.Threading;
using hessiancsharp.io;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Serialization;
using RalvoRix.SA06;

namespace RalvoRix.AppServer
{
    public class HttpHost
    {
        private readonly HttpListener listener = new HttpListener();

        public HttpHost(string prefix)
        {
            listener.Prefixes.Add(prefix.EndsWith("/") ? prefix : prefix + "/");
        }

        public void Start()
        {
            listener.Start();
            new Thread(() =>
            {
                while (listener.IsListening)
                {
                    HttpListenerContext ctx;
                    try { ctx = listener.GetContext(); }
                    catch (Exception) { if (!listener.IsListening) return; continue; }
                    ThreadPool.QueueUserWorkItem(_ => Serve(ctx));
                }
            }) { IsBackground = true, Name = "http" }.Start();
        }

        public void Stop() { listener.Close(); }

        private static void Serve(HttpListenerContext ctx)
        {
            string path = ctx.Request.Url.AbsolutePath;
            try
            {
                if (ctx.Request.HttpMethod != "POST")
                    Reply(ctx, 200, "text/plain; charset=utf-8", Encoding.UTF8.GetBytes("RalvoRix.AppServer"));
                else if (path.Contains("/remoting/"))
                    Hessian(ctx);
                else if (path.Contains("/service/"))
                    Json(ctx, path.Substring(path.IndexOf("/service/") + 9));
                else
                    Reply(ctx, 404, "text/plain; charset=utf-8", Encoding.UTF8.GetBytes("未知路径：" + path));
            }
            catch (Exception ex)
            {
                Program.Log("请求 " + path + " 出错：" + ex);
                try { ctx.Response.Abort(); } catch { }
            }
        }

        private static void Reply(HttpListenerContext ctx, int status, string type, byte[] body)
        {
            ctx.Response.StatusCode = status;
            ctx.Response.ContentType = type;
            ctx.Response.ContentLength64 = body.Length;
            ctx.Response.OutputStream.Write(body, 0, body.Length);
            ctx.Response.OutputStream.Close();
        }

        /// <summary>Hessian：请求体为 object[] { 方法名, object[] 参数 }，应答为返回值；出错时HTTP 500，应答体为消息字符串</summary>
        private static void Hessian(HttpListenerContext ctx)
        {
            object reply;
            int status = 200;
            try
            {
                object[] call = (object[])new CHessianInput(ctx.Request.InputStream).ReadObject();
                string method = (string)call[0];
                object[] args = call.Length > 1 ? call[1] as object[] ?? new object[0] : new object[0];
                CoreParamObject cpo = args.Length > 0 ? args[0] as CoreParamObject : null;
                if (method == "runActivtity")
                    reply = Dispatcher.Run(cpo, ctx.Request.RemoteEndPoint.Address.ToString());
                else if (method == "MethodHandler")
                    reply = Dispatcher.Handle(cpo, ctx.Request.RemoteEndPoint.Address.ToString());
                else
                {
                    status = 500;
                    reply = "远程方法[" + method + "]不存在！";
                }
            }
            catch (Exception ex)
            {
                status = 500;
                reply = "请求无法解析：" + ex.Message;
            }
            Reply(ctx, status, "application/x-hessian", IceGangway.Encode(reply));
        }

        private static readonly JsonSerializerSettings settings = new JsonSerializerSettings
        {
            ContractResolver = new BeanContractResolver(),
            Converters = { new IsoDateTimeConverter { DateTimeFormat = "yyyy-MM-dd HH:mm:ss" } },
        };

        /// <summary>JSON：请求体为参数数组，应答为结果；出错时HTTP 500，应答体为 {code, message, detail}</summary>
        private static void Json(HttpListenerContext ctx, string route)
        {
            string[] parts = route.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries);
            string text;
            int status = 200;
            try
            {
                if (parts.Length < 2) throw new ServiceException("请求路径应为 service/<类名>/<方法名>");
                string body;
                using (StreamReader sr = new StreamReader(ctx.Request.InputStream, Encoding.UTF8)) body = sr.ReadToEnd();
                JArray array = body.Trim() == "" ? new JArray() : JArray.Parse(body);
                Call call = new Call { Args = array.Select(FromJson).ToArray(), ClientAddress = ctx.Request.RemoteEndPoint.Address.ToString() };
                object result = Dispatcher.Invoke(string.Join(".", parts.Take(parts.Length - 1)), parts[parts.Length - 1], call);
                text = JsonConvert.SerializeObject(result, settings);
            }
            catch (Exception ex)
            {
                status = 500;
                text = JsonConvert.SerializeObject(new { code = -1, message = Dispatcher.Message(ex), detail = ex.ToString() });
            }
            Reply(ctx, status, "application/json; charset=utf-8", Encoding.UTF8.GetBytes(text));
        }

        /// <summary>JSON值转为.NET值：数组 → ArrayList，对象 → Hashtable</summary>
        private static object FromJson(JToken t)
        {
            if (t is JArray) return new ArrayList(t.Select(FromJson).ToArray());
            if (t is JObject)
            {
                Hashtable ht = new Hashtable();
                foreach (JProperty p in ((JObject)t).Properties()) ht[p.Name] = FromJson(p.Value);
                return ht;
            }
            object v = ((JValue)t).Value;
            return v is long && (long)v >= int.MinValue && (long)v <= int.MaxValue ? (object)(int)(long)v : v;
        }

        /// <summary>camelCase属性名；Bean（只有私有字段，如CoreUserInfo）按字段输出；字典键保持原样（大写列名）</summary>
        private class BeanContractResolver : DefaultContractResolver
        {
            public BeanContractResolver()
            {
                NamingStrategy = new CamelCaseNamingStrategy { ProcessDictionaryKeys = false, OverrideSpecifiedNames = true };
            }

            protected override List<MemberInfo> GetSerializableMembers(Type objectType)
            {
                if (objectType.Namespace != null && objectType.Namespace.StartsWith("RalvoRix"))
                    return objectType.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Cast<MemberInfo>().ToList();
                return base.GetSerializableMembers(objectType);
            }

            protected override JsonProperty CreateProperty(MemberInfo member, MemberSerialization memberSerialization)
            {
                JsonProperty p = base.CreateProperty(member, memberSerialization);
                if (member is FieldInfo) { p.Readable = true; p.Writable = true; }
                return p;
            }
        }
    }
}
