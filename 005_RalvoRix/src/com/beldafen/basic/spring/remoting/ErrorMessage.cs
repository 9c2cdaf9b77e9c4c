/*
 * Holds the JSON error body that a service sends with a 500 status. CoreJsonService logs Detail
 * and throws a RemoteException that carries Message.
 */
using System;

namespace com.beldafen.basic.spring.remoting
{
    public class ErrorMessage
    {
        private int code;

        public int Code
        {
            get { return code; }
            set { code = value; }
        }
        private string message;

        public string Message
        {
            get { return message; }
            set { message = value; }
        }

        private string detail;

        public string Detail
        {
            get { return detail; }
            set { detail = value; }
        }
    }

    public class RemoteException : Exception
    {
        public RemoteException(String message) : base(message) { }
    }
}
