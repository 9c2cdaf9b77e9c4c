/*
 * Serializable data holder for one feedback record: ten text fields and four timestamps, reached
 * through Java-style get and set methods rather than properties. Values are only stored and
 * returned, with no checks or conversion, so any validation has to happen where the record is
 * filled or read.
 */
using System;

namespace RalvoRix.SD01
{
    /// <summary>
    /// 问题反馈（CORE_APP_FeedBack）
    /// </summary>
    [Serializable]
    public class CoreFeedBackBean
    {
        /// <summary>
        /// Text fields stay null until their setter runs, and the setters accept null and empty
        /// strings alike.
        /// </summary>
        private string fid, fsubject, fname, ftype, fcontent, fstate, fdealname, furgency, fdealnotes, fsolvetime;
        /// <summary>
        /// DateTime is a value type, so a date that was never set reads back as DateTime.MinValue,
        /// not null.
        /// </summary>
        private DateTime fdate, fupdate, fdealdate, fsdate;

        public string getFID() { return fid; }
        public void setFID(string value) { fid = value; }
        public string getFSUBJECT() { return fsubject; }
        public void setFSUBJECT(string value) { fsubject = value; }
        public string getFNAME() { return fname; }
        public void setFNAME(string value) { fname = value; }
        public string getFTYPE() { return ftype; }
        public void setFTYPE(string value) { ftype = value; }
        public DateTime getFDATE() { return fdate; }
        public void setFDATE(DateTime value) { fdate = value; }
        public DateTime getFUPDATE() { return fupdate; }
        public void setFUPDATE(DateTime value) { fupdate = value; }
        public string getFCONTENT() { return fcontent; }
        public void setFCONTENT(string value) { fcontent = value; }
        public string getFSTATE() { return fstate; }
        public void setFSTATE(string value) { fstate = value; }
        public string getFDEALNAME() { return fdealname; }
        public void setFDEALNAME(string value) { fdealname = value; }
        public DateTime getFDEALDATE() { return fdealdate; }
        public void setFDEALDATE(DateTime value) { fdealdate = value; }
        public DateTime getFSDATE() { return fsdate; }
        public void setFSDATE(DateTime value) { fsdate = value; }
        public string getFURGENCY() { return furgency; }
        public void setFURGENCY(string value) { furgency = value; }
        public void setFDEALNOTES(string value) { fdealnotes = value; }
        public string getFSOLVETIME() { return fsolvetime; }
        public void setFSOLVETIME(string value) { fsolvetime = value; }
    }
}
