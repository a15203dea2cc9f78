/*
 * Wraps the BASP21 COM object to receive mail from a POP server, send it through an SMTP server,
 * and pull a latitude and longitude out of a message body. Callers first set server names, ports,
 * user ID and password through the properties. Each receive method then checks those settings,
 * builds the server string and prefixed password the same way, and issues one RcvMail command. A
 * typical receive path is getNumberOfMails, then save for one message number, then read on the
 * returned file name, whose body can go to getLatLon. Methods report success as 0 and failure as
 * negative codes, and show errors in message boxes; sendMail also leaves the library's error text
 * in lastError.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using System.Management;

namespace GeoMapLib
{
    /// <summary>
    ///  mail interface class BASP21 dll is externaly required
    /// </summary>
    public class clsMail
    {
        #region int value
        /// <summary>
        /// Created once in the constructor and shared by every send, receive and read call; it
        /// stays null if creation fails, so later calls end in their exception branch and return
        /// -3.
        /// </summary>
        private BASP21Lib.Basp21 m_basp21;			// BASP21.dllのオブジェクト

        private string m_receiveServerName;		// メール受信サーバ名
        /// <summary>
        /// Any value of zero or less leaves the port off the server string that is passed to
        /// RcvMail.
        /// </summary>
        private int m_receivePort = -1;				// メール受信ポート番号
        /// <summary>
        /// 1 puts "a " before the password, 2 puts "A " before it, and any other value leaves it
        /// bare; nothing in this class changes it from 1.
        /// </summary>
        private int m_ApopMode = 1;				// APOP認証モード

        private string m_sendServerName = null;    // メール送信サーバ名
        private int m_sendPort = -1;				// メール送信ポート番号
        private int m_sendAuthType = 0;            // 送信認証タイプ(0:なし、1:Login、2:CRAM-MD5、3:Plain)

        private string m_userId = null;			// 認証用ユーザID
        private string m_password = null;			// 認証用パスワード

        /// <summary>
        /// The same folder serves as the place RcvMail saves messages and the place ReadMail writes
        /// attachments.
        /// </summary>
        private string m_saveDir = null;			// 添付・テキストファイル保存用フォルダ
        /// <summary>
        /// The receive, read and send methods clear it; only sendMail puts text into it, either the
        /// library's error string or a fixed message after an exception.
        /// </summary>
        private string m_lastError = null;			// 直前に発生したエラーをString形式で格納
        #endregion

        /// <summary>
        ///  constructor
        /// </summary>
        public clsMail()
        {
            try
            {
                m_basp21 = new BASP21Lib.Basp21Class();
                // GetTempPath ends with a separator, so this gives a mail subfolder of the temp
                // folder ending in a backslash; CreateDirectory does nothing if it already exists.
                m_saveDir = System.IO.Path.GetTempPath() + "mail" + "\\";    //設定しない場合、テンポラリ
                System.IO.Directory.CreateDirectory(m_saveDir);
            }
            catch (Exception ex)
            {
                // The failure is only shown to the user, and the object is still constructed.
                MsgBox(ex.ToString());
            }
        }

        #region parameter setting
        /// <summary>
        /// メール受信サーバ名
        /// </summary>
        public string receiveServerName
        {
            get { return m_receiveServerName; }
            set { m_receiveServerName = value; }
        }
        /// <summary>
        /// 受信ポート番号
        /// </summary>
        public int receivePort
        {
            get { return m_receivePort; }
            set { m_receivePort = value; }
        }

        /// <summary>
        /// メール送信サーバ名
        /// </summary>
        public string sendServerName
        {
            get { return m_sendServerName; }
            set { m_sendServerName = value; }
        }

        /// <summary>
        /// 送信ポート番号
        /// </summary>
        public int sendPort
        {
            get { return m_sendPort; }
            set { m_sendPort = value; }
        }

        /// <summary>
        /// 認証用ユーザID
        /// </summary>
        public string userId
        {
            get { return m_userId; }
            set { m_userId = value; }
        }

        /// <summary>
        /// SetProtokoInfo内でAPOP認証処理かけるため、ここから処理なし
        /// </summary>
        public string password
        {
            // Write-only, so the stored password cannot be read back; the receive methods add the
            // APOP prefix to a local copy when they connect.
            set { m_password = value; }
        }

        /// <summary>
        /// 添付・テキストファイル保管フォルダ
        /// </summary>
        public String mailSaveDir
        {
            get { return m_saveDir; }
            set { m_saveDir = value; }
        }

        /// <summary>
        /// last error
        /// </summary>
        public String lastError
        {
            get { return m_lastError; }
        }

        #endregion

        #region receive related
        /// <summary>
        ///  get mail number
        /// </summary>
        /// <returns></returns>
        public int getNumberOfMails()
        {
            try
            {
                m_lastError = "";
                // Returns -1 when the server, user or password is unset; checkReceiveSetting has
                // already shown which one.
                if (checkReceiveSetting() < 0)
                    return -1;
                string serverName = m_receiveServerName;
                // RcvMail takes the port after a tab, so server S with port 110 becomes S, a tab,
                // then 110.
                if (m_receivePort > 0)
                    serverName = serverName + '\t' + m_receivePort.ToString();
    
                //APOP対応
                //この処理がないと、パスワードがおかしくなる
                string pwd = m_password;
                // The prefix goes on a local copy, so m_password stays bare for the next call; in
                // mode 1 a password P is sent as "a P".
                if (m_ApopMode == 1)
                    pwd = "a " + pwd;
                if (m_ApopMode == 2)
                    pwd = "A " + pwd;

                Object rtrStat = null;
                // The STAT reply is read as an array whose first string holds the message count
                // and the total size, separated by a space.
                rtrStat = m_basp21.RcvMail(serverName, m_userId, pwd,
                     "STAT", m_saveDir);
                if (rtrStat == null)
                    return -2;
                // A non-array result is the library's error text, shown directly instead of
                // through MsgBox.
                if (!rtrStat.GetType().IsArray)
                {
                    MessageBox.Show("メール受信エラー：" + rtrStat);
                    return -1;
                };
                Object[] castStat = (Object[])rtrStat;
                string[] stat = ((string)castStat[0]).Split(' ');
                // For a STAT line "3 4520" the method returns 3.
                int rtrMailNum = int.Parse(stat[0]);
                int mailSize = int.Parse(stat[1]);
                return rtrMailNum;
            }
            catch (Exception ex)
            {
                MsgBox(ex.ToString());
                // Also covers a malformed STAT line that makes int.Parse or the indexing throw.
                return -3;
            }
        }

        /// <summary>
        /// get mail header info
        /// </summary>
        /// <param name="mailNum">mail number</param>
        /// <param name="subject">inbox subject</param>
        /// <param name="from">from </param>
        /// <param name="date">date</param>
        /// <returns></returns>
        public int getHeaders(int mailNum, out string subject, out string from, out DateTime date)
        {
            // The outputs are set before any check, so callers get empty strings and
            // DateTime.MinValue with every failure code.
            subject = "";
            from = "";
            date = new DateTime();

            try
            {
                m_lastError = "";
                if (checkReceiveSetting() < 0)
                    return -1;
                string serverName = m_receiveServerName;
                if (m_receivePort > 0)
                    serverName = serverName + '\t' + m_receivePort.ToString();
                // The reply for message n is parsed below as a tab-separated Subject, From and
                // Date line.
                string lcmd = "LIST " + mailNum.ToString();

                //APOP対応（getNumberOfMails, save と同じ）
                string pwd = m_password;
                if (m_ApopMode == 1)
                    pwd = "a " + pwd;
                if (m_ApopMode == 2)
                    pwd = "A " + pwd;

                Object rtrLc = m_basp21.RcvMail(serverName, m_userId, pwd, lcmd, m_saveDir);

                if (rtrLc == null)
                    return -2;
                // Unlike getNumberOfMails, a non-array reply is not checked here; the cast throws
                // and the method returns -3.
                Object[] castLc = (Object[])rtrLc;
                string[] lc = ((string)castLc[0]).Split('\t');
                // Each field drops its label plus one space, so "Subject: Hello" becomes "Hello";
                // a field shorter than that throws, and the method returns -3.
                subject = lc[0].Substring("Subject: ".Length);
                from = lc[1].Substring("From: ".Length);
                string rtrDate = lc[2].Substring("Date: ".Length);
                // The date text must match yyyy/MM/dd HH:mm:ss exactly, parsed with the current
                // culture; any other form throws and the method returns -3.
                date = DateTime.ParseExact(rtrDate, "yyyy/MM/dd HH:mm:ss", null);
            }
            catch (Exception ex)
            {
                MsgBox(ex.ToString());
                return -3;
            }
            return 0;
        }

        /// <summary>
        /// save mail
        /// </summary>
        /// <param name="mailNum">mail number</param>
        /// <param name="fileName">filename(output)</param>
        /// <returns></returns>
        public int save(int mailNum, out string fileName)
        {
            fileName = "";
            try
            {
                m_lastError = "";
                if (checkReceiveSetting() < 0)
                    return -1;
                string serverName = m_receiveServerName;
                if (m_receivePort > 0)
                    serverName = serverName + '\t' + m_receivePort.ToString();

                    //APOP対応
                //この処理がないと、パスワードがおかしくなる
                string pwd = m_password;
                if (m_ApopMode == 1)
                    pwd = "a " + pwd;
                if (m_ApopMode == 2)
                    pwd = "A " + pwd;

                // SAVE n stores message n under m_saveDir; the first reply element is the saved
                // file's name, which read takes as input.
                string cmd = "SAVE " + mailNum.ToString();
                Object rtrFileName = m_basp21.RcvMail(serverName, m_userId, pwd,
                    cmd, m_saveDir);  //メール受信
                if (rtrFileName == null)
                    return -2;
                Object[] castFileName = (Object[])rtrFileName;
                fileName = (string)castFileName[0];
        }
            catch (Exception ex)
            {
                MsgBox(ex.ToString());
                return -3;
            }
            return 0;
        }

        /// <summary>
        /// read mail from saved file
        /// </summary>
        /// <param name="fileName">file Name</param>
        /// <param name="subject">subject</param>
        /// <param name="from">from</param>
        /// <param name="to">to</param>
        /// <param name="date">date</param>
        /// <param name="body">main body</param>
        /// <param name="attachedFileNames">attached file name</param>
        /// <returns></returns>
        public int read(string fileName, out string subject, out string from, out string to,
                         out DateTime date, out string body, out string[] attachedFileNames)
        {
            subject = "";
            from = "";
            to = "";
            date = new DateTime();
            body = "";
            // Stays null when the message has no File: entries, so callers must check for null and
            // not for an empty array.
            attachedFileNames = null;
            m_lastError = "";
            try
            {
                // Requests these four headers; the loop below also handles Body: and File: entries
                // in the reply.
                string ritems = "subject:to:from:date:";  //ルーチン内で格納するヘッダ情報を羅列(固定)
                //データファイル出力先フォルダ
                string attachedDir = m_saveDir;
                // Attachments are written into the same folder as the saved messages.
                System.IO.Directory.CreateDirectory(attachedDir);

                //ファイル読み込み
                Object rtrMail = m_basp21.ReadMail(fileName, ritems, attachedDir);
                if (rtrMail == null)
                    return -1;
                // An array reply holds one string per item, each starting with its label; any
                // other reply is error text.
                if (rtrMail is Array)
                {
                    Object[] castRtrMail = (Object[])rtrMail;
                    int numOfItems = castRtrMail.Length;

                    int attachedNum = 0;
                    for (int i = 0; i < numOfItems; i++)
                    {
                        string items = (string)castRtrMail[i];
                        // Labels match only at the start of a string and are case-sensitive; each
                        // match strips the label plus one space.
                        if (items.IndexOf("To:") == 0)    //ヘッダ
                            to = items.Substring("To: ".Length);

                        if (items.IndexOf("From:") == 0)    //ヘッダ
                            from = items.Substring("From: ".Length);
                        if (items.IndexOf("Subject:") == 0)       //件名
                            subject = items.Substring("Subject: ".Length);
                        if (items.IndexOf("Date:") == 0)        //日時
                        {
                            items = items.Substring("Date: ".Length);
                            date = DateTime.ParseExact(items, "yyyy/MM/dd HH:mm:ss", null);
                        }
                        if (items.IndexOf("Body:") == 0)        //本文
                            body = items.Substring("Body: ".Length);
                        if (items.IndexOf("File:") == 0)        //ファイル名
                        {
                            string attachedFileName = items.Substring("File: ".Length);
                            // The array grows by one slot per attachment, so two File: entries
                            // give a two-element array in reply order.
                            Array.Resize<string>(ref attachedFileNames, attachedNum + 1);
                            attachedFileNames[attachedNum++] = attachedFileName;
                        }
                    }
                }
                else
                {
                    // The non-array reply is shown to the user and -2 is returned.
                    MsgBox(rtrMail.ToString());
                    return -2;
                }
                return 0;
            }
            catch (Exception ex)
            {
                MsgBox(ex.ToString());
                return -3;
            }
        }

        /// <summary>
        /// Get LatLon from message body
        /// </summary>
        /// <param name="body">message body</param>
        /// <param name="lat">latitude(degrees)</param>
        /// <param name="lon">longitude(dgree)</param>
        /// <returns></returns>
        public int getLatLon(string body, out double lat, out double lon)
        {
            // 91 and 191 lie outside the valid ranges, so they mark failure in the outputs; they
            // stay in place when either key is missing.
            lat = 91;
            lon = 191;
            try
            {
                // Lowercasing lets "LAT=" or "Lon=" match as well.
                body = body.ToLower();
                int latIndex = body.IndexOf("lat=");
                int lonIndex = body.IndexOf("lon=");
                if (latIndex < 0 || lonIndex < 0)
                    return -1;
                // Everything after the key is passed on; str2degree also splits at '&', so a
                // following parameter does not disturb the first four fields.
                string latStr = body.Substring(latIndex + "lat=".Length);
                string lonStr = body.Substring(lonIndex + "lon=".Length);

                // When a value starts with %, three characters are skipped (the percent sign and
                // the two after it) before parsing.
                if (latStr.IndexOf("%") == 0)
                    latStr = latStr.Substring(3);
                if (lonStr.IndexOf("%") == 0)
                    lonStr = lonStr.Substring(3);

                lat = str2degree(latStr);
                lon = str2degree(lonStr);

                // str2degree returns 1000 on bad input, and this range check turns that into -1.
                if (lat < -90 || lat > 90 || lon < -180 || lon > 180)
                    return -1;
        }
            catch (Exception ex)
            {
                MsgBox(ex.ToString());
                return -1;
            }

            return 0;
        }

        /// <summary>
        /// Change a string to double. The format should be 7.18.23.100000
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        private double str2degree(string str)
        {
            try
            {
                string[] strNums = str.Split(new char[] { '.', '&' });
                if (strNums.Length < 4)
                    return 1000;
                double value = int.Parse(strNums[0]);
                double sign = strNums[0].Trim().StartsWith("-") ? -1.0 : 1.0;  // 南緯・西経では分・秒も負の向きに足す
                value += sign * double.Parse(strNums[1]) / 60.0;
                value += sign * double.Parse(strNums[2]) / 3600.0;
                value += sign * double.Parse(strNums[3]) / 3600.0 / 1000.0;
                return value;
            }
            catch (Exception ex)
            {
                MsgBox(ex.ToString());
                // 1000 is outside both ranges, so getLatLon rejects it.
                return 1000;
            }
        }

        /// <summary>
        ///  checking receive related parameter
        /// </summary>
        /// <returns></returns>
        private int checkReceiveSetting()
        {
            m_lastError = "";
            // The checks stop at the first missing value, so the return code names it: -1 for the
            // server, -2 for the user, -3 for the password.
            if (string.IsNullOrEmpty(m_receiveServerName))
            {
                MsgBox("メール受信サーバのアドレスが設定されていません。");
                return -1;
            }
            if (string.IsNullOrEmpty(m_userId))
            {
                MsgBox("ユーザ名が設定されていません。");
                return -2;
            }

            if (string.IsNullOrEmpty(m_password))
            {
                MsgBox("パスワードが設定されていません。");
                return -3;
            }
            return 0;
        }
        #endregion

        #region mail transmission
        /// <summary>
        ///  mail transmission module
        /// </summary>
        /// <param name="addressTo">TO address</param>
        /// <param name="addressFrom">FROM address</param>
        /// <param name="subject">subject(header)</param>
        /// <param name="body">message</param>
        /// <param name="attachedFiles">attached file names</param>
        /// <param name="addressCc">CC address</param>
        /// <param name="addressBcc">BCC address</param>
        /// <param name="replyTo">reply TO address</param>
        /// <returns></returns>
        public int sendMail(string addressTo, string addressFrom,
                        string subject, string body, string[] attachedFiles,
                        string addressCc, string addressBcc, string replyTo)
        {
            try
            {
                m_lastError = "";
                if (checkSendSetting() < 0)
                    return -1;

                string serverName = m_sendServerName;
                // SendMail takes the port after a colon and defaults to 25, so a server S with no
                // port becomes "S:25".
                if (m_sendPort > 0)
                    serverName = serverName + ":" + m_sendPort.ToString();
                else
                    serverName = serverName + ":25";


                string mailTo = "";
                // Order matters: To goes first with no marker, then Cc and Bcc each after their
                // marker. To A,B and Cc C give A, tab, B, tab, cc, tab, C.
                setAddress("", addressTo, ref mailTo);
                setAddress("cc", addressCc, ref mailTo);
                setAddress("bcc", addressBcc, ref mailTo);
                // Reply-To is appended as a marker and value without the address checks that
                // setAddress applies.
                if (!string.IsNullOrEmpty(replyTo))
                    mailTo += "\treply-to\t" + replyTo;

                string mailFrom = addressFrom;
                // For types 1 to 3 the credentials follow the sender after a tab as user:password,
                // then a tab and the mechanism name; type 0 sends only the sender address.
                if (1 <= m_sendAuthType && m_sendAuthType <= 3)
                {
                    mailFrom = mailFrom + "\t" + m_userId + ":" + m_password;
                    string secklev;
                    switch (m_sendAuthType)
                    {
                        case 1:
                            secklev = "LOGIN";
                            break;
                        case 2:
                            secklev = "CRAM-MD5";
                            break;
                        case 3:
                            secklev = "PLAIN";
                            break;
                        default:
                            // Needed so that secklev is definitely assigned; the range check above
                            // means only 1 to 3 reach this switch.
                            secklev = "PLAIN";
                            break;
                    }
                    mailFrom = mailFrom + "\t" + secklev;
                }

                // Attachment paths are joined with tabs; a null or empty array gives an empty
                // string.
                string sendFiles = "";
                if (attachedFiles != null)
                {
                    int nSendFiles = attachedFiles.Length;
                    for (int i = 0; i < nSendFiles; i++)
                    {
                        if (sendFiles != "")
                            sendFiles += "\t";
                        sendFiles += attachedFiles[i];
                    }
                }

                string rtnStr;

                rtnStr = m_basp21.SendMail(serverName, mailTo, mailFrom, subject, body, sendFiles);
                // SendMail returns an empty string on success; any other text is kept in lastError
                // for the caller.
                if (rtnStr != "")
                {
                    m_lastError = rtnStr;
                    return -2;
                }
            }
            catch (Exception ex)
            {
                MsgBox(ex.ToString());
                // The exception details go only to the message box, while lastError gets a fixed
                // text.
                m_lastError = "例外エラー";
                return -3;
            }

            return 0;
        }

        /// <summary>
        /// convert multiple address to mailTo format of BASP21.dll mail module
        /// </summary>
        /// <param name="type"></param>
        /// <param name="addresses"></param>
        /// <param name="mailTo"></param>
        private void setAddress(string type, string addresses, ref string mailTo)
        {
            try
            {
                if (addresses == null)
                    return;
                if (addresses == "")
                    return;

                //convert multiple address to mailTo format
                string[] adrStrs = addresses.Split(',');
                int adrNum = adrStrs.Length;
                if (adrNum < 1)
                    return;
                string resultStr = "";
                for (int i = 0; i < adrNum; i++)
                {
                    string str = adrStrs[i].Trim();
                    // An entry with no '@', or with '@' as its first character, is skipped
                    // silently while the other entries are kept.
                    if (str.IndexOf('@') < 1)
                    {
                        //wrong email address, do nothing here
                        continue;
                    }
                    if (resultStr != "")
                        resultStr += "\t";
                    resultStr += str;
                }
                // If no entry survives, mailTo is left untouched, so no empty cc or bcc marker is
                // added.
                if (resultStr == "")
                    return;
                //store converted string
                if (type != "")
                {
                    if (mailTo != "")
                        mailTo = mailTo + "\t";
                    mailTo = mailTo + type + "\t";
                }
                mailTo = mailTo + resultStr;
            }
            catch (Exception ex)
            {
                MsgBox(ex.ToString());
                return;
            }
        }

        /// <summary>
        ///  checking send related parameter
        /// </summary>
        /// <returns></returns>
        private int checkSendSetting()
        {
            m_lastError = "";
            if (string.IsNullOrEmpty(m_sendServerName))
            {
                MsgBox("メール送信サーバのアドレスが設定されていません。");
                return -1;
            }
            // Credentials are required only when an authentication type is set.
            if (m_sendAuthType > 0)       //認証ありのとき
            {
                if (string.IsNullOrEmpty(m_userId))
                {
                    MsgBox("ユーザ名が設定されていません。");
                    return -2;
                }
                if (string.IsNullOrEmpty(m_password))
                {
                    MsgBox("パスワードが設定されていません。");
                    return -3;
                }
            }
            return 0;
        }
        #endregion

        /// <summary>
        /// MessageBox.Show wrap
        /// </summary>
        /// <param name="message"></param>
        private void MsgBox(string message)
        {
            // MessageBox.Show is modal, so every error path that calls this waits until the user
            // dismisses the box.
            MessageBox.Show(message);
        }
    }
}
