/*
 * Calls remote services by HTTP POST with JSON bodies, and turns a service error into an
 * exception. Each call joins the base URL and a path, or a class and method name. It serializes
 * the arguments into a JSON array and posts it. Typed calls read the response body and deserialize
 * it, while void calls only look at the status. On a 500 response the body is parsed as an
 * ErrorMessage, its Detail is logged and a RemoteException is thrown with its Message. The
 * serializer settings, date converter and logger are built once in the constructor and shared by
 * every call.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Net;
using System.IO;


using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using com.beldafen.basic.spring.remoting;
namespace RalvoRix.CA06
{
    public class CoreJsonService
    {
        /// <summary>
        /// Paths are appended after a "/" with no trimming, so a base URL that already ends in "/"
        /// produces a double slash.
        /// </summary>
        private String serviceUrl;
        /// <summary>
        /// Used only when writing arguments; responses are read with timeFormat alone, not with
        /// these settings.
        /// </summary>
        private JsonSerializerSettings jsonSetting;
        private IsoDateTimeConverter timeFormat;
        private CoreWriteLogFile logger;

        public CoreJsonService(string serviceUrl)
        {
            this.serviceUrl = serviceUrl;
            timeFormat = new IsoDateTimeConverter();
            timeFormat.DateTimeFormat = "yyyy-MM-dd HH:mm:ss";
            jsonSetting = new JsonSerializerSettings();

            // Outgoing property names are camel-cased, so a property OrderId is sent as "orderId".
            jsonSetting.ContractResolver = new Newtonsoft.Json.Serialization.CamelCasePropertyNamesContractResolver();

            List<JsonConverter> timeConverter = new List<JsonConverter>();
            timeConverter.Add(timeFormat);

            jsonSetting.Converters = timeConverter;
            logger = new CoreWriteLogFile();
        }

        public string ServiceUrl
        {
            get { return serviceUrl; }
        }

        public T execute<T>(string path, object[] param)
        {
            String url = ServiceUrl + "/" + path;
            StringBuilder paramBuffer = new StringBuilder();
            paramBuffer.Append("[");

            // A null param array throws here; an empty one yields the body "[]".
            foreach (Object o in param)
            {
                // Each argument is serialized on its own and followed by a comma; a null argument
                // becomes null. For arguments 1 and "a" the buffer reads [1,"a", at this point.
                paramBuffer.Append(JsonConvert.SerializeObject(o, jsonSetting)).Append(",");
            }
            // A length above 1 means at least one argument was written, so there is a trailing
            // comma to drop: [1,"a", becomes [1,"a" before the closing bracket.
            if (paramBuffer.Length > 1)
            {
                //去掉最后出的逗号
                paramBuffer.Remove(paramBuffer.ToString().LastIndexOf(","), 1);
            }
            paramBuffer.Append("]");

            
            String result = GetPostData(url, paramBuffer.ToString());
            // An empty JSON array or object counts as no result and gives default(T); a failed
            // call throws instead.
            if (result.Equals("[]") || result.Equals("{}"))
            {
                return default(T);
            }
            else
            {
                // Dates in the response are parsed with the same "yyyy-MM-dd HH:mm:ss" format that
                // was used for the arguments.
                return JsonConvert.DeserializeObject<T>(result, timeFormat);
            }
        }

        /// <summary>
        /// 只用于保存、修改、删除操作
        /// </summary>
        /// <param name="path"></param>
        /// <param name="param"></param>
        public void execute(string path, object[] param)
        {
            String url = ServiceUrl + "/" + path;
            StringBuilder paramBuffer = new StringBuilder();
            paramBuffer.Append("[");

            foreach (Object o in param)
            {
                paramBuffer.Append(JsonConvert.SerializeObject(o, jsonSetting)).Append(",");
            }
            if (paramBuffer.Length > 1)
            {
                //去掉最后出的逗号
                paramBuffer.Remove(paramBuffer.ToString().LastIndexOf(","), 1);
            }

            paramBuffer.Append("]");

            // Any response body is ignored unless the status is 500.
            SendPostData(url, paramBuffer.ToString());

          
           
        }

        public T execute<T>(String className, String methodName, Object[] param)
        {
            // For class "UserService" and method "find", the call goes to ServiceUrl +
            // "/UserService/find".
            return execute<T>(className + "/" + methodName, param);
        }

        public void execute(String className, String methodName, Object[] param)
        {
            execute(className + "/" + methodName, param);
        }

        /// <summary>
        /// 返回具体内容
        /// </summary>
        /// <param name="url"></param>
        /// <param name="param"></param>
        /// <returns></returns>
        private String GetPostData(String url, String param)
        {
            String re = String.Empty;
            
            try
            {
                // Each call creates a fresh request, and no state carries over between calls.
                HttpWebRequest req = (HttpWebRequest)WebRequest.Create(url);
                req.Method = "POST";
                // ReadWriteTimeout bounds stream reads and writes at 180 seconds, and Timeout
                // bounds getting the request stream and the response at 60 seconds.
                req.ReadWriteTimeout = 180 * 1000;
                req.Timeout = 60 * 1000;
                // With KeepAlive off, every call opens its own connection.
                req.KeepAlive = false;
                req.ContentType = "application/json";
                byte[] bodyData = Encoding.UTF8.GetBytes(param);


                // The length is the number of UTF-8 bytes, not characters, so a Chinese character
                // counts as 3.
                req.ContentLength = bodyData.Length;
                using (Stream s = req.GetRequestStream())
                {
                    s.Write(bodyData, 0, bodyData.Length);
                    s.Close();
                }


                HttpWebResponse res = null;

                try
                {
                    res = req.GetResponse() as HttpWebResponse;
                }
                catch (WebException ex)
                {
                    // Error statuses raise WebException; the attached response is kept so a 500
                    // body can still be read. Without a response the error goes to the caller.
                    res = ex.Response as HttpWebResponse;
                    if (res == null) throw;
                };


                String cs = res.ContentEncoding;
                // When the header is missing or empty, the body is decoded as UTF-8.
                if (cs == null || cs.Length < 1)
                {
                    cs = "UTF-8";
                }
                StreamReader sr = new StreamReader(res.GetResponseStream(), Encoding.GetEncoding(cs));

                re = sr.ReadToEnd();

                // Only a 500 is turned into an exception; other error statuses that carry a body,
                // such as a 404 page, are returned as if they were the result.
                if (res.StatusCode == HttpStatusCode.InternalServerError)
                {
                    ErrorMessage msg = JsonConvert.DeserializeObject<ErrorMessage>(re, timeFormat);
                    logger.WriteLog("远程异常:\r\n" + msg.Detail, LogInfoLevel.Error);
                    throw new RemoteException(msg.Message);
                }



                sr.Close();

                req.Abort();
                res.Close();

                

            }
            catch (RemoteException)
            {
                // RemoteException is rethrown unchanged, and other exceptions also leave the
                // method because there is no other catch.
                throw;
            }
           
            
            return re;
        }


        /// <summary>
        /// 发送数据，没有返回任何数据
        /// </summary>
        /// <param name="url"></param>
        /// <param name="param"></param>
        private void SendPostData(String url, String param)
        {

            try
            {

                HttpWebRequest req = (HttpWebRequest)WebRequest.Create(url);
                req.Method = "POST";
                req.ReadWriteTimeout = 180 * 1000;
                req.Timeout = 60 * 1000;
                req.KeepAlive = false;
                req.ContentType = "application/json";
                byte[] bodyData = Encoding.UTF8.GetBytes(param);


                req.ContentLength = bodyData.Length;
                using (Stream s = req.GetRequestStream())
                {
                    s.Write(bodyData, 0, bodyData.Length);
                    s.Close();
                }


                HttpWebResponse res = null;

                try
                {
                    res = (HttpWebResponse)req.GetResponse();
                }
                catch (WebException ex)
                {
                    res =  ex.Response as HttpWebResponse;
                    if (res == null) throw;
                };

                // Here the body is read only for a 500; any other status ends the call without
                // reading it.
                if (res.StatusCode == HttpStatusCode.InternalServerError)
                {
                    String cs = res.ContentEncoding;
                    if (cs == null || cs.Length < 1)
                    {
                        cs = "UTF-8";
                    }
                    StreamReader sr = new StreamReader(res.GetResponseStream(), Encoding.GetEncoding(cs));

                    String result = sr.ReadToEnd();

                    ErrorMessage msg = JsonConvert.DeserializeObject<ErrorMessage>(result, timeFormat);

                    logger.WriteLog("远程异常:\r\n" + msg.Detail, LogInfoLevel.Error);
                    throw new RemoteException(msg.Message);
                }
                req.Abort();
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

       
    }
}
