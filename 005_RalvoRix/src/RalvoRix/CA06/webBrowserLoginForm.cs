/*
 * Drives a web login page inside a WebBrowser control and fetches user credentials from a server.
 * The DocumentCompleted handlers form a chain: the first fills in the username and password fields
 * and clicks submit, then swaps itself for a second handler. The second clicks a continue button
 * if the page reports another active session, otherwise it finishes the chain. A third handler
 * finishes the chain after that continue click. The public loading flag is the shared state a
 * caller can poll, and VpnUser must be set before the first handler runs.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Text;
using System.Net;
using System.IO;
using System.Xml.Serialization;

namespace RalvoRix.CA06
{
    public class webBrowserLoginForm
    {


        private User m_VpnUser;



        /// <summary>
        /// The caller attaches this to DocumentCompleted as the first stage; it reads
        /// VpnUser.UserID and UserPWD, so VpnUser must already be set.
        /// </summary>
        public void webBrowser_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            WebBrowser browser = sender as WebBrowser;
            // DocumentCompleted can also fire while frames are still loading; this check ignores
            // every event until the whole page is complete.
            if (browser.ReadyState == WebBrowserReadyState.Complete)
            {
                {
                    //用户名 
                    string userid = "username";
                    HtmlElement txtUsername = browser.Document.GetElementById(userid);
                    // The lookup falls back from id to name, taking the first element named
                    // "username", or null when there is none.
                    if (txtUsername == null) // it didn't find one with ID, so look for name
                    {
                        HtmlElementCollection inputs = browser.Document.All.GetElementsByName(userid);
                        txtUsername = inputs.Count > 0 ? inputs[0] : null;
                    }
                    if (txtUsername != null)
                    {
                        // The field is filled by setting its value attribute directly, so no key
                        // or change events are raised on the page.
                        txtUsername.SetAttribute("value", VpnUser.UserID);
                    }

                    //密码 
                    string userpd = "password";
                    HtmlElement txtPassword = browser.Document.GetElementById(userpd);
                    if (txtPassword == null) // it didn't find one with ID, so look for name
                    {
                        HtmlElementCollection inputs = browser.Document.All.GetElementsByName(userpd);
                        txtPassword = inputs.Count > 0 ? inputs[0] : null;
                    }
                    if (txtPassword != null)
                    {
                        txtPassword.SetAttribute("value", VpnUser.UserPWD);
                    }

                    // 登录按钮 
                    string loginbtn = "btnSubmit";
                    HtmlElement loginButton = browser.Document.GetElementById(loginbtn);
                    if (loginButton == null) // it didn't find one with ID, so look for name
                    {
                        HtmlElementCollection inputs = browser.Document.All.GetElementsByName(loginbtn);
                        loginButton = inputs.Count > 0 ? inputs[0] : null;
                    }
                    if (loginButton != null)
                    {
                        // The handler is detached before the next page arrives, so the post-login
                        // page is not treated as a login form again.
                        loginButton.InvokeMember("click");
                        browser.ScriptErrorsSuppressed = true;
                        browser.DocumentCompleted -= webBrowser_DocumentCompleted;
                        browser.DocumentCompleted += webBrowser_Navigate_DocumentCompleted;
                    }
                    else
                    {
                        // With no button found, this handler stays attached and runs again on the
                        // next page load; loading stays true.
                        loading = true;
                        // 没找到登录按钮 
                    }
                }
            }
        }




        private void webBrowser_Navigate_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            WebBrowser browser = sender as WebBrowser;
            if (browser.ReadyState == WebBrowserReadyState.Complete)
            {
                // Detection depends on the returned page containing this exact phrase, which says
                // another user session is already in progress.
                if (browser.DocumentText.Contains("已经有其它用户会话正在进行中"))
                {
                    // 登录按钮 
                    string loginbtn = "btnContinue";

                    // Unlike the first stage, this button is looked up by name only, not by id.
                    HtmlElementCollection inputs = browser.Document.All.GetElementsByName(loginbtn);
                    HtmlElement loginButton = inputs.Count > 0 ? inputs[0] : null;

                    if (loginButton != null)
                    {
                        loginButton.InvokeMember("click");
                        browser.DocumentCompleted -= webBrowser_Navigate_DocumentCompleted;
                        browser.DocumentCompleted += webBrowser_Navigate_DocumentCompleted_Logined;
                    }
                }
                else
                {
                    // Any other page ends the chain: the handler is detached and loading is
                    // cleared for the caller.
                    browser.DocumentCompleted -= webBrowser_Navigate_DocumentCompleted;
                    loading = false;
                }
            }
        }

        /// <summary>
        /// Final stage, reached only after the continue button was clicked; its one job is to
        /// detach itself and clear loading.
        /// </summary>
        private void webBrowser_Navigate_DocumentCompleted_Logined(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            WebBrowser browser = sender as WebBrowser;
            if (browser.ReadyState == WebBrowserReadyState.Complete)
            {
                browser.DocumentCompleted -= webBrowser_Navigate_DocumentCompleted_Logined;
                loading = false;
            }
        }




        public User VpnUser
        {
            get { return m_VpnUser; }
            set { m_VpnUser = value; }
        }


        /// <summary>
        /// Starts true and goes false only when one of the later stages ends the chain.
        /// </summary>
        public bool loading = true;

        /// <summary>
        /// Sends the credentials to url and returns the User that the server sends back.
        /// </summary>
        public User FindVpnUser(string userID, string userPD, string url)
        {
            User res = new User();
            try
            {

                User user_Crypt = new User();
                user_Crypt.UserID = userID;
                user_Crypt.UserPWD = userPD;

                MemoryStream memStreamCrypt = new MemoryStream();
                XmlSerializer xmlSerializer_Crypt = new XmlSerializer(user_Crypt.GetType());
                xmlSerializer_Crypt.Serialize(memStreamCrypt, user_Crypt);
                // The XML goes through a UTF-8 round trip and then Base64; the resulting Base64
                // text is written as the raw request body under a form-urlencoded content type.
                string strXmlCrypt = Encoding.UTF8.GetString(memStreamCrypt.ToArray());
                byte[] bXmlCrypt = Encoding.UTF8.GetBytes(strXmlCrypt);
                string strXmlCrypt_com = Convert.ToBase64String(bXmlCrypt);
                byte[] bXmlCrypt_com = Encoding.UTF8.GetBytes(strXmlCrypt_com);

                //request
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
                request.Method = "POST";
                request.ContentType = "application/x-www-form-urlencoded";
                request.ContentLength = bXmlCrypt_com.Length;
                using (Stream newStream = request.GetRequestStream())
                {
                    newStream.Write(bXmlCrypt_com, 0, bXmlCrypt_com.Length);
                }

                using (WebResponse response = request.GetResponse())
                {
                    Stream resStream = response.GetResponseStream();
                    StreamReader reader = new StreamReader(resStream);
                    string text = reader.ReadToEnd();
                    // The reply is read as text and handed to XmlSerializer as plain User XML,
                    // with no Base64 decoding.
                    byte[] bXml = Encoding.UTF8.GetBytes(text);
                    memStreamCrypt = new MemoryStream(bXml);
                    XmlSerializer xmlSerializer_Nocrypt = new XmlSerializer(res.GetType());
                    res = (User)xmlSerializer_Nocrypt.Deserialize(memStreamCrypt);
                }
            }
            catch
            {
            }

            // Any exception, whether network, HTTP status or malformed XML, is swallowed, and the
            // caller then gets a fresh User whose ID and password are empty strings.
            return res;
        }



    }



    /// <summary>
    /// XmlSerializer reads and writes the public properties and needs the public parameterless
    /// constructor below.
    /// </summary>
    [Serializable()]
    public class User
    {
        public User()
        { }

        /// <summary>
        /// Both fields default to empty strings, so a User that was never filled returns "" rather
        /// than null.
        /// </summary>
        private string mUserID = string.Empty;
        public string UserID
        {
            get { return mUserID; }
            set { mUserID = value; }
        }

        private string mUserPWD = string.Empty;
        public string UserPWD
        {
            get { return mUserPWD; }
            set { mUserPWD = value; }
        }

    }



}
