using RalvoRix.SA08;
using hessiancsharp;
using hessiancsharp.client;

namespace RalvoRix.CA06
{
    /**   
     * 类相关描述：基础服务客户端接口，获取服务的句柄，客户端需要通过该句柄调用服务。 
     */
    public class OpenBaseI
    {

        public static CoreFileStorage CoreOpenBaseI(string ip, string port, string serverName)
        {
            CHessianProxyFactory factory = new CHessianProxyFactory();
            string url = "http://" + ip + ":" + port + "/" + serverName + "/remoting/HessianImageRemoting";
            return (CoreFileStorage)factory.Create(typeof(CoreFileStorage), url);
        }


    }
}
