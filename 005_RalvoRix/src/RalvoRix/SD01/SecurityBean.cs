/*
 * Serializable record of one security policy. It holds an ID, a name, a description, creation and
 * modification times, six integer settings and five flags. It only stores values through get, set
 * and is accessors; nothing here checks ranges or applies the policy.
 */
using System;

namespace RalvoRix.SD01
{
    /// <summary>
    /// 安全策略
    /// </summary>
    [Serializable]
    public class SecurityBean
    {
        private string securityID = "";
        private string securityName = "";
        private string description = "";
        /// <summary>
        /// Both times default to DateTime.MinValue and are kept exactly as given, Kind included.
        /// </summary>
        private DateTime createTime;
        private DateTime modifyTime;
        /// <summary>
        /// The integers default to 0 and the flags to false, so a fresh instance has every setting
        /// at zero or off until the setters run.
        /// </summary>
        private int passWordErrorLockCyde;
        private int passWordErrorLockLimit;
        private int passWordMinLength;
        private int passWordModifyTime;
        private int passWordSomeTimes;
        private int userNameMinLength;
        private bool passWordFirstLogin;
        private bool passWordLifeTime;
        private bool passWordNumChar;
        private bool securityEnabled;
        private bool userReLogin;

        public string getSecurityID() { return securityID; }
        public void setSecurityID(string value) { securityID = value; }
        public string getSecurityName() { return securityName; }
        public void setSecurityName(string value) { securityName = value; }
        public string getDescription() { return description; }
        public void setDescription(string value) { description = value; }
        public DateTime getCreateTime() { return createTime; }
        public void setCreateTime(DateTime value) { createTime = value; }
        public DateTime getModifyTime() { return modifyTime; }
        public void setModifyTime(DateTime value) { modifyTime = value; }
        /// <summary>
        /// The integer setters accept any value, zero and negatives included, so code that reads
        /// them decides what such values mean.
        /// </summary>
        public int getPassWordErrorLockCyde() { return passWordErrorLockCyde; }
        public void setPassWordErrorLockCyde(int value) { passWordErrorLockCyde = value; }
        public int getPassWordErrorLockLimit() { return passWordErrorLockLimit; }
        public void setPassWordErrorLockLimit(int value) { passWordErrorLockLimit = value; }
        public int getPassWordMinLength() { return passWordMinLength; }
        public void setPassWordMinLength(int value) { passWordMinLength = value; }
        public int getPassWordModifyTime() { return passWordModifyTime; }
        public void setPassWordModifyTime(int value) { passWordModifyTime = value; }
        public int getPassWordSomeTimes() { return passWordSomeTimes; }
        public void setPassWordSomeTimes(int value) { passWordSomeTimes = value; }
        public int getUserNameMinLength() { return userNameMinLength; }
        public void setUserNameMinLength(int value) { userNameMinLength = value; }
        public bool isPassWordFirstLogin() { return passWordFirstLogin; }
        public void setPassWordFirstLogin(bool value) { passWordFirstLogin = value; }
        public bool isPassWordLifeTime() { return passWordLifeTime; }
        public void setPassWordLifeTime(bool value) { passWordLifeTime = value; }
        public bool isPassWordNumChar() { return passWordNumChar; }
        public void setPassWordNumChar(bool value) { passWordNumChar = value; }
        /// <summary>
        /// securityEnabled is the only flag read through a get accessor; the other four use is.
        /// </summary>
        public bool getSecurityEnabled() { return securityEnabled; }
        public void setSecurityEnabled(bool value) { securityEnabled = value; }
        public bool isUserReLogin() { return userReLogin; }
        public void setUserReLogin(bool value) { userReLogin = value; }
    }
}
