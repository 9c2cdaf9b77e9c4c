/*
 * Carries one contact record as plain private fields with get/set method pairs: personal details,
 * a second block of work details, and a user id. Setters store the argument as given with no
 * checks, so null, empty or duplicate values pass through, and a getter returns whatever was last
 * set. Fields never set read back as null, or DateTime.MinValue for the birthday.
 */
using System;
using RalvoRix.CA06;


namespace RalvoRix.SD01
{
    /// <summary>
    /// Declared without an access modifier, so the class is internal and usable only within its own
    /// assembly.
    /// </summary>
    class CoreAddressBookBean
    {
        /// <summary>
        /// AID is stored as a string; nothing here enforces uniqueness or format.
        /// </summary>
        private string AID;
        private string ANAME;
        private string ASEX; 
        /// <summary>
        /// The only value-type field; before setABIRTHDAY runs it holds DateTime.MinValue rather
        /// than null, so a null check cannot tell an unset birthday apart.
        /// </summary>
        private DateTime ABIRTHDAY;
        private string AMOBILE;
        private string AEMAIL;
        private string ADDRESS;
        private string ANOTES;
        private string AMOBILEBACK;
        private string AHOMETEL;
        private string ATYPE;
        private string QQ;
        private string MSN;
        /// <summary>
        /// COMPANY begins the block of work details that runs through NOTES; NOTES there is
        /// separate from the personal ANOTES.
        /// </summary>
        private string COMPANY;
        private string BUSINESS;
        private string DEPARTMENT;
        private string POSITION;
        private string BANK;
        private string ACCOUNT;
        private string CTEL;
        private string FAX;
        private string WEBSITE;
        private string CADDRESS;
        private string NOTES;

        /// <summary>
        /// Kept apart from the contact fields; it is stored and returned like the rest, with
        /// nothing here linking it to AID.
        /// </summary>
        private string USERID;

        /// <summary>
        /// Getters return the stored field directly, with no copy or default substitution.
        /// </summary>
        public string getAID()
        {
            return AID;
        }

        public void setAID(string aid)
        {
            this.AID = aid;
        }

        public string getANAME()
        {
            return ANAME;
        }

        public void setANAME(string aname)
        {
            this.ANAME = aname;
        }

        public string getASEX()
        {
            return ASEX;
        }

        public void setASEX(string asex)
        {
            this.ASEX = asex;
        }

        public DateTime getABIRTHDAY()
        {
            return ABIRTHDAY;
        }

        /// <summary>
        /// The DateTime is stored as passed, time of day and Kind included, with no range check.
        /// </summary>
        public void setABIRTHDAY(DateTime abirthday)
        {
            this.ABIRTHDAY = abirthday;
        }

        public string getAMOBILE()
        {
            return AMOBILE;
        }

        public void setAMOBILE(string amobile)
        {
            this.AMOBILE = amobile;
        }

        public string getAMOBILEBACK()
        {
            return AMOBILEBACK;
        }

        public void setAMOBILEBACK(string amobileback)
        {
            this.AMOBILEBACK = amobileback;
        }

        public string getAHOMETEL()
        {
            return AHOMETEL;
        }

        public void setAHOMETEL(string ahometel)
        {
            this.AHOMETEL = ahometel;
        }

        public string getATYPE()
        {
            return ATYPE;
        }

        public void setATYPE(string atype)
        {
            this.ATYPE = atype;
        }

        public string getQQ()
        {
            return QQ;
        }

        public void setQQ(string qq)
        {
            this.QQ = qq;
        }

        public string getMSN()
        {
            return MSN;
        }

        public void setMSN(string msn)
        {
            this.MSN = msn;
        }

        public string getAEMAIL()
        {
            return AEMAIL;
        }

        public void setAEMAIL(string aemail)
        {
            this.AEMAIL = aemail;
        }

        public string getADDRESS()
        {
            return ADDRESS;
        }

        /// <summary>
        /// Takes String, the same type as string, so it behaves like the other setters.
        /// </summary>
        public void setADDRESS(String aaddress)
        {
            this.ADDRESS = aaddress;
        }

        public string getANOTES()
        {
            return ANOTES;
        }

        public void setANOTES(string anotes)
        {
            this.ANOTES = anotes;
        }

        public string getCOMPANY()
        {
            return COMPANY;
        }

        /// <summary>
        /// The setter for COMPANY is named setCOMPANYS, not setCOMPANY, so callers must use this
        /// name.
        /// </summary>
        public void setCOMPANYS(string company)
        {
            this.COMPANY = company;
        }

        public string getBUSINESS()
        {
            return BUSINESS;
        }

        public void setBUSINESS(string business)
        {
            this.BUSINESS = business;
        }

        public string getDEPARTMENT()
        {
            return DEPARTMENT;
        }

        public void setDEPARTMENT(string department)
        {
            this.DEPARTMENT = department;
        }

        public string getPOSITION()
        {
            return POSITION;
        }

        public void setPOSITION(string position)
        {
            this.POSITION = position;
        }

        public string getBANK()
        {
            return BANK;
        }

        public void setBANK(string bank)
        {
            this.BANK = bank;
        }

        public string getACCOUNT()
        {
            return ACCOUNT;
        }

        public void setACCOUNT(string account)
        {
            this.ACCOUNT = account;
        }

        public string getCTEL()
        {
            return CTEL;
        }

        public void setCTEL(string ctel)
        {
            this.CTEL = ctel;
        }

        public string getFAX()
        {
            return FAX;
        }

        public void setFAX(string fax)
        {
            this.FAX = fax;
        }

        public string getWEBSITE()
        {
            return WEBSITE;
        }

        public void setWEBSITE(string website)
        {
            this.WEBSITE = website;
        }

        public string getCADDRESS()
        {
            return CADDRESS;
        }

        public void setCADDRESS(string caddress)
        {
            this.CADDRESS = caddress;
        }

        public string getNOTES()
        {
            return NOTES;
        }

        public void setNOTES(string notes)
        {
            this.NOTES = notes;
        }

        public string getUSERID()
        {
            return USERID;
        }

        /// <summary>
        /// Like every setter here, it overwrites the field without validation, so a later call
        /// replaces the earlier value.
        /// </summary>
        public void setUSERID(string userid)
        {
            this.USERID = userid;
        }

    }
}
