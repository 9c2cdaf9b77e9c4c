/*
 * Runs a DataSet-returning delegate IM on a background thread and passes its result to OM when the
 * worker completes. A static list ar holds one key per pending run, built from IM's Target string
 * and method name, so Run starts nothing while that key is still pending. Run hooks DoWork and
 * RunWorkerCompleted and starts the worker. DoWork stores IM's result in e.Result. The completion
 * handler unhooks both handlers, calls OM, then removes the key. IM and OM must be set before Run.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.ComponentModel;
using System.Collections;
using System.Net;
using System.Net.Sockets;
using RalvoRix.SA06;
namespace RalvoRix.CA06
{
    public class BKGW : BackgroundWorker
    {
        public delegate DataSet   InvokeMethod();
        public InvokeMethod IM;
        public delegate void ReturnMethod(DataSet ds);
        public ReturnMethod OM;

        public BKGW()
        {
        }

        /// <summary>
        /// Empties the shared key list, so any delegate can be started again even while an earlier
        /// run of it is unfinished.
        /// </summary>
        public static void ClearAr()
        {
            ar.Clear();
        }

        public void Run()
        {
            // Target.ToString() is the type name unless overridden, so two instances of one class
            // share a key. A static method has a null Target, and this line throws.
            string ks = this.IM.Target.ToString() + this.IM.Method.Name.ToString();
            if (!ar.Contains(ks))
            {
                ar.Add(ks);
                DoWork += new DoWorkEventHandler(BKGW_DoWork);
                RunWorkerCompleted += new RunWorkerCompletedEventHandler(BKGW_RunWorkerCompleted);
                RunWorkerAsync();
            }
        }

        public void BKGW_DoWork(object sender, DoWorkEventArgs e)
        {
            DateTime dt = System.DateTime.Now;
            try
            {
                DataSet ds = this.IM.Invoke();

                e.Result = ds;
            }
            catch
            { }

            try
            {
                PostMessage(ar.Count + "%" + (DateTime.Now - dt) + "           %" + this.IM.Target.ToString() + this.IM.Method.Name.ToString());
            }
            catch
            { }
        }

        private void GetPostMessageAim()
        {
            
        }

        private void PostMessage(string message)
        {

        }

        public void BKGW_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            DateTime dt = System.DateTime.Now;
            try
            {
                // Unhooking before OM runs means a reused instance has each handler attached
                // exactly once per Run.
                DoWork -= BKGW_DoWork;
                RunWorkerCompleted -= BKGW_RunWorkerCompleted;
                // If IM threw, e.Result was never set and OM receives null.
                this.OM((DataSet)e.Result);
            }
            catch
            { }
            try
            {
                ar.Remove(this.IM.Target.ToString() + this.IM.Method.Name.ToString());
            }
            catch
            { }

            try
            {
                PostMessage(ar.Count + "%" + (DateTime.Now - dt) + "           %" + this.OM.Target.ToString() + this.OM.Method.Name.ToString());
            }
            catch
            { }
        }

        private void GetLocalIP()
        {
            try
            {
                LocalIP = Dns.GetHostAddresses(System.Environment.MachineName)[0].ToString();
            }
            catch
            { 
            
            }
        }

        private static ArrayList ar = new ArrayList();
        private static string LocalIP = "";
        private static string PostIP = "";
        private static int i = 6;
    }
}
