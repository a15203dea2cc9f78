/*
 * Provides static helpers used across the library. They cover array utilities, tolerant number
 * parsing, degree and full-width text conversion, file dialogs that remember the last folder in a
 * static field, form placement, image resizing, launching documents, HTTP requests, message and
 * yes/no boxes, wait-message boxes tracked in static fields, and DES string encryption. Many
 * helpers catch exceptions themselves, show them in a message box and signal failure through a
 * return value such as -1, null, an empty string or the input unchanged. Others, such as the file
 * dialogs, parseDouble and the encryption pair, let exceptions reach the caller.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Text.RegularExpressions;
using System.Drawing;
using System.Drawing.Imaging;
using System.Diagnostics;
using System.Net;
using System.Runtime.InteropServices;
using System.Management;
using System.Security.Cryptography;

namespace GeoMapLib
{
    public static class Util
    {


        // HTTPのタイムアウト(ミリ秒)
        private static int m_httpTimeoutMilliSec = 100000;

        // 配列データ処理関数

        // 配列の最小値最大値を取得する
        public static void getMinMax(double[] array, ref double min, ref double max)
        {
            // On an empty array min and max keep the values the caller passed in, which is why
            // they are ref rather than out. The max test can be skipped when a value lowers min,
            // because anything below the current min is also below the current max. For example,
            // {3, 1, 5} gives min 1 and max 5. A null array throws before the try, so that
            // exception reaches the caller.
            int i;
            int length = array.Length;
            double d;

            try
            {
                if (length < 1)
                    return;

                min = array[0];
                max = min;

                for (i = 1; i < length; i++)
                {
                    d = array[i];
                    if (min > d)
                    {
                        min = d;
                    }
                    else if (max < d)
                    {
                        max = d;
                    }
                }
            }
            catch (Exception e)
            {
                MsgBox(e.ToString());
            }
        }

        // 配列の最小値最大値を取得する 
        public static void getMinMax(long[] array, ref long min, ref long max)
        {
            // Same algorithm as the double overload, applied to long values.
            int i;
            int length = array.Length;
            long d;

            try
            {
                if (length < 1)
                    return;

                min = array[0];
                max = min;

                for (i = 1; i < length; i++)
                {
                    d = array[i];
                    if (min > d)
                    {
                        min = d;
                    }
                    else if (max < d)
                    {
                        max = d;
                    }
                }
            }
            catch (Exception e)
            {
                MsgBox(e.ToString());
            }
        }

        // 配列の指定したインデックスの位置に要素を挿入する
        public static int insertArray<T>(ref T[] data, int index)
        {
            // Grows the array by one, then shifts the elements from index onward one place right.
            // The slot at index still holds the element that moved, not default(T), so the caller
            // must assign it: {a,b,c} with index 1 becomes {a,b,b,c}. An index equal to the old
            // length appends a default slot. A larger index throws only after the resize, so data
            // has already grown when -1 is returned.
            try
            {
                Array.Resize(ref data, data.Length + 1);
                Array.Copy(data, index, data, index + 1, data.Length - index - 1);
                return 0;
            }
            catch (Exception e)
            {
                MsgBox(e.ToString());
                return -1;
            }
        }

        // 配列の指定したインデックスの要素を削除する
        public static int removeArray<T>(ref T[] data, int index)
        {
            try
            {
                // Shifts the elements after index one place left over it, then drops the last
                // slot, so {a,b,c} with index 1 becomes {a,c}. An index outside 0..Length-1 throws
                // in Array.Copy before the resize, which leaves data unchanged and returns -1.
                Array.Copy(data, index + 1, data, index, data.Length - index - 1);
                Array.Resize(ref data, data.Length - 1);
                return 0;
            }
            catch (Exception e)
            {
                MsgBox(e.ToString());
                return -1;
            }
        }

        // 配列に入っている文字列の配列(テキストなどの行データ)
        // から文字列がnullまたはemptyの場合は取り除いた配列にして返す。
        public static string[] removeEmptyLines(string[] text)
        {
            // Kept entries are copied forward into a buffer the size of the input, then the buffer
            // is trimmed to the count kept, so order is preserved. Only null and zero-length
            // strings are removed, so whitespace-only lines stay. A null input array is caught and
            // yields null.
            try
            {
                string[] data = new string[text.Length];
                int length = text.Length;
                int j = 0;

                for (int i = 0; i < length; i++)
                {
                    if (!string.IsNullOrEmpty(text[i]))
                        data[j++] = text[i];
                }
                Array.Resize(ref data, j);

                return data;
            }
            catch (Exception e)
            {
                MsgBox(e.ToString());
                return null;
            }
        }

        public static double parseDouble(string str)
        {
            // 文字列から数値を取得する
            double d;
            // TryParse uses the current culture, so the decimal and group separators follow the
            // machine's settings.
            Boolean rt = double.TryParse(str, out d);
            if (rt == true)
            {
                return d;
            }
 
            // 先頭の数値の部分を正規表現で取り出して、再度変換する（"12.5m" なら 12.5）
            // 変換できない場合はdouble.MaxValueを返す
            Regex re = new Regex("^[\\+\\- 0-9.]+[eE]?[0-9.]*");

            // The leading run may mix signs, spaces and dots in any order. For example, "+-5"
            // matches the pattern but fails TryParse, giving double.MaxValue. A null str gets past
            // TryParse but makes Regex.Match throw, and nothing here catches it.
            Match m = re.Match(str);
            if (m.Success)
            {
                rt = double.TryParse(m.Value, out d);
                if (rt == true)
                {
                    return d;
                }
            }

            // double.MaxValue is the failure marker, so callers must test for it and cannot tell
            // it apart from text that really parses to MaxValue.
            return double.MaxValue;
        }

        // 度分秒に変換
        public static void deg2dms(double degree, out int deg, out int min, out double sec)
        {
            // The int casts truncate toward zero. 35.6825 gives 35°, 40' and about 57", while
            // -35.5 gives -35° and -30', with every part carrying the sign.
            deg = (int)degree;
            double minDouble = (degree - deg) * 60;
            min = (int)minDouble;
            sec = (minDouble - min) * 60;
        }

        public static string getHankakuString(string str)
        {
            try
            {
                // Each char is mapped independently through getHankakuChar, so the result has the
                // same length as the input. A null str is caught, reported and returned as null.
                char[] charArray = str.ToCharArray();
                int length = charArray.Length;
                char[] hankakuCharArray = new char[length];
                for (int i = 0; i < length; i++)
                {
                    hankakuCharArray[i] = getHankakuChar(charArray[i]);
                }
                return new string(hankakuCharArray);
            }
            catch (Exception e)
            {
                MsgBox(e.ToString());
                return str;
            }
        }

        // 全角文字を半角文字に変換する
        public static char getHankakuChar(char ch)
        {
            // The two strings are parallel tables: the character at position i of the full-width
            // string maps to position i of the half-width one, so both must keep the same length
            // and order. For example, 'Ａ' is found at index 32 and becomes 'A', ￥ maps to a
            // backslash, and the quotes ” ’ ‘ map to ", ' and `. Characters not in the table, such
            // as the full-width space, are returned unchanged.
            string strHankaku_YuniCode = "!\"#$%&'()*+,-./0123456789:;<=>?@ABCDEFGHIJKLMNOPQRSTUVWXYZ\\]^_`abcdefghijklmnopqrstuvwxyz{|}~";
            string strZenkaku_YuniCode = "！”＃＄％＆’（）＊＋，－．／０１２３４５６７８９：；＜＝＞？＠ＡＢＣＤＥＦＧＨＩＪＫＬＭＮＯＰＱＲＳＴＵＶＷＸＹＺ￥］＾＿‘ａｂｃｄｅｆｇｈｉｊｋｌｍｎｏｐｑｒｓｔｕｖｗｘｙｚ｛｜｝～";

            int izenkaku = strZenkaku_YuniCode.IndexOf(ch);
            if (0 <= izenkaku)
                return strHankaku_YuniCode[izenkaku];
            else
                return (ch);
        }

        // Open&SaveFileDialogのLastAccessDirctoryには最後に開いたディレクトリ名を
        // 全ての開いたファイルで参照する(ただし、アプリを消すと消える)
        private static string m_lastAccessDirectory = "";

        // SaveFileDialogで保存するファイルのパスを取得する
        public static string getSaveFilePath(string title, string initDirectory, string filter)
        {
            return getSaveFilePath(title, initDirectory, "" ,filter);
        }

        // 初期ファイル名を指定してSaveFileDialogで保存するファイルのパスを取得する
        public static string getSaveFilePath(string title, string initDirectory,
            string initFileName, string filter)
        {
            string path;
            SaveFileDialog sf = new SaveFileDialog();

            // Only an empty initDirectory triggers the fallback; a null one is handed to the
            // dialog as is. The fallback is the folder of the last file confirmed in any of the
            // three dialog helpers, otherwise c:\.
            if (initDirectory == "")
            {
                // 前回指定したDirectoryがなければ"c:\"を入れる
                if (m_lastAccessDirectory != "")
                    initDirectory = m_lastAccessDirectory;
                else
                    initDirectory = "c:\\";
            }

            sf.InitialDirectory = initDirectory;
            sf.FileName = initFileName;
            sf.Filter = filter;
            sf.FilterIndex = 1;
            sf.Title = title;
            // RestoreDirectory makes the dialog put the process's current directory back after
            // closing, so the last folder is remembered only through m_lastAccessDirectory.
            sf.RestoreDirectory = true;

            //ダイアログを表示する
            if (sf.ShowDialog() != DialogResult.OK)
                return "";

            // Cancel returns an empty string and leaves the remembered folder unchanged; only a
            // confirmed choice updates it.
            path = sf.FileName;
            m_lastAccessDirectory = Path.GetDirectoryName(path);

            return path;
        }
        
        // OpenFlieDialogで開くファイルのパスを選択する
        public static string getOpenFilePath(string title, string initDirectory,
            string initFileName, string filter, bool checkFileExists)
        {
            string path;
            OpenFileDialog of = new OpenFileDialog();

            // 第2引数で指定された初期ディレクトリのチェック
            if (initDirectory == "")
            {
                // 前回指定したDirectoryがなければ"c:\"を入れる
                if (m_lastAccessDirectory != "")
                    initDirectory = m_lastAccessDirectory;
                else
                    initDirectory = "c:\\";
            }

            of.InitialDirectory = initDirectory;
            of.FileName = initFileName;
            of.Filter = filter;
            of.FilterIndex= 1;
            of.Title = title;
            // With checkFileExists false the user may type a name that does not exist yet, and
            // that path is returned as is.
            of.CheckFileExists = checkFileExists;
            of.RestoreDirectory = true;

            //ダイアログを表示する
            if (of.ShowDialog() != DialogResult.OK)
                return "";

            path = of.FileName;
            m_lastAccessDirectory = Path.GetDirectoryName(path);
            return path;
        }


        // OpenFlieDialogで開くファイルのパスを複数選択する
        public static string[] getOpenFileNames(string title, string initDirectory,
            string initFileName, string filter, bool checkFileExists)
        {
            string[] paths;
            OpenFileDialog of = new OpenFileDialog();

            // 第2引数で指定された初期ディレクトリのチェック
            if (initDirectory == "")
            {
                // 前回指定したDirectoryがなければ"c:\"を入れる
                if (m_lastAccessDirectory != "")
                    initDirectory = m_lastAccessDirectory;
                else
                    initDirectory = "c:\\";
            }

            of.InitialDirectory = initDirectory;
            of.FileName = initFileName;
            of.Filter = filter;
            of.FilterIndex = 1;
            of.Title = title;
            of.CheckFileExists = checkFileExists;
            of.RestoreDirectory = true;

            of.Multiselect = true;

            //ダイアログを表示する
            if (of.ShowDialog() != DialogResult.OK)
                return null;

            // Cancel returns null here, unlike the single-file helpers, which return an empty
            // string. The remembered folder is taken from the first selected path only.
            paths = of.FileNames;

            if (paths.Length > 0)
                m_lastAccessDirectory = Path.GetDirectoryName(paths[0]);

            return paths;
        }


        // 指定したフォームを指定した表示位置にモードレスで表示する
        public static void showForm(Form form, int left, int top, Form owner)
        {
            showForm(form, left, top, owner, false);
        }



        // 標準的な位置にフォームを表示するために、縦横の位置を計算する
        public static void showFormDialog(Form form, Form owner, bool dialogMode)
        {
            // The form is centred on owner's bounds, or on the working area when owner is null.
            // For example, a 300-wide form over a 1000-wide owner at Left 200 gets left = 200 +
            // (1000 − 300) / 2 = 550. The form is shown modally only when dialogMode is true.
            try
            {
                Rectangle rec;
                int l; // 左の座標
                int t; // 上の座標

                if (owner == null)
                {
                    rec = SystemInformation.WorkingArea;
                    l = (rec.Width - form.Width) / 2;
                    t = (rec.Height - form.Height) / 2;
                }
                else
                {
                    l = owner.Left + (owner.Width - form.Width) / 2;
                    t = owner.Top + (owner.Height - form.Height) / 2;
                }
                showForm(form, l, t, owner, dialogMode);

            }
            catch (Exception e)
            {
                MsgBox(e.ToString());
            }
        }

        // 指定したフォームを指定した表示位置で表示する
        // dialogModeがfalseのときはフォームを表示してプロセス停止しない。
        // dialogModeがtrueのときはフォームを表示してプロセスを中断する
        // ownerにはオーナーフォームを指定する
        public static void showForm(Form form, int left, int top,
            Form owner, bool dialogMode)
        {
            try
            {
                // A null form is ignored without any message. StartPosition is set to Manual so
                // that the Location assigned next is the one used when the form appears.
                if (form == null)
                    return;

                form.StartPosition = FormStartPosition.Manual;
                form.Location = new Point(left, top);
                form.Owner = owner; // ここで指定しておくと常に指定したWindowの上になる

                if (dialogMode)
                    form.ShowDialog();
                else
                    form.Show();
            }
            catch (Exception e)
            {
                MsgBox(e.ToString());
            }

        }

        // 指定したビットマップファイルを変換し、指定したサイズにする。
        public static int changeImageSize(string sourcePath, string destPath,
            int newWidth, int newHeight)
        {
            try
            {
                // The new bitmap is scaled to exactly newWidth × newHeight, so the aspect ratio
                // changes unless the caller computes matching sizes.
                System.Drawing.Bitmap bitmap = (Bitmap)Bitmap.FromFile(sourcePath);
         
                // 新しいビットマップを作る               
                Bitmap newBitmap = new Bitmap(bitmap, newWidth, newHeight);
                bitmap.Dispose(); // 元のファイルを放す（同じパスにも保存できるように）
                // 保存形式は拡張子で選ぶ（ImageFormatを省略するとメモリ上のビットマップはPNGで保存される）
                ImageCodecInfo codec = ImageCodecInfo.GetImageEncoders().FirstOrDefault(
                    c => c.FilenameExtension.Split(';').Contains("*" + Path.GetExtension(destPath).ToUpperInvariant()));
                // Encoders are matched by extension. Path.GetExtension("out.jpg") gives ".jpg",
                // which becomes "*.JPG" and is found in the JPEG encoder's list such as
                // "*.JPG;*.JPEG;*.JPE;*.JFIF". An extension no encoder lists falls back to the
                // plain Save overload.
                if (codec == null) newBitmap.Save(destPath); else newBitmap.Save(destPath, codec, null);
                newBitmap.Dispose();
                
                return 0;
            }
            catch (Exception e)
            {
                MsgBox(e.ToString());
                return -1;
            }
        }

        public static void dispDocument(string fileName, bool waitExit)
        {
            try
            {
                Process p = new Process();

                p.StartInfo.FileName = fileName;
                p.StartInfo.CreateNoWindow = false;

                p.Start();
                // With waitExit true the calling thread blocks until the started process ends. If
                // the call is made on the UI thread, the forms stop responding in the meantime.
                if(waitExit)    p.WaitForExit();
            }
            catch (Exception e)
            {
                MsgBox(e.ToString());
            }
        }

        // HTTP接続して返信文字列を読み取る
        // postにはサーバーに送るデータを
        // "text1=テキスト1&text2=テキスト2"
        // のような形で指定して送る

        public static string httpRequest(string url)
        {
            // The overload chain fills in defaults until it reaches the full version: empty
            // postData, which means GET, no user name, a null read encoding, no cookie container
            // and no referer.
            return httpRequest(url, "", "");
        }

        public static string httpRequest(string url, Encoding readEncoding)
        {
            return httpRequest(url, "", readEncoding, "", "");
        }

        public static string httpRequest(string url, string userName, string password)
        {
            return httpRequest(url, "", userName, password);
        }

        public static string httpRequest(string url,
            string postData, string userName, string password)
        {
            return httpRequest(url, postData, null, userName, password);
        }

        public static string httpRequest(string url, string postData,
            Encoding readEncoding, string userName, string password)
        {
            return httpRequest(url, postData, readEncoding, userName, password, null);
        }

        public static string httpRequest(string url, string postData,
            Encoding readEncoding, string userName, string password, CookieContainer cookie)
        {
            return httpRequest(url, postData, readEncoding, userName, password,
               cookie, "");
        }

        public static string httpRequest(string url, string postData,
            Encoding readEncoding, string userName, string password, CookieContainer cookie,
            string referer)
        {
            HttpWebRequest req;
            byte[] postDataBytes;
            Stream reqStream;
            NetworkCredential nc;
            WebResponse res = null;
            Stream resStream;
            StreamReader sr;
            string resString;           
            string messageString;
            
            try
            {
                //WebRequestの作成
                req = (HttpWebRequest)WebRequest.Create(url);
                req.UserAgent = "Mozilla/4.0 (compatible; MSIE 7.0; Windows NT 5.1)";

                // Cookieが指定されていればREQにCookieを設定する
                if(cookie != null)
                    req.CookieContainer = cookie;

                if(!string.IsNullOrEmpty(referer))
                    req.Referer = referer;

                req.Timeout = m_httpTimeoutMilliSec;

                //POSTデータのエンコーディング
                if (!string.IsNullOrEmpty(postData))
                {
                    req.Method = "POST";
                    // ContentLength must be the UTF-8 byte count, not the character count.
                    // "text1=テキスト1" has 11 characters but 19 bytes. postData is sent as given, so
                    // any escaping of & or = inside values is up to the caller.
                    postDataBytes = Encoding.UTF8.GetBytes(postData);
                    req.ContentType = "application/x-www-form-urlencoded";
                    req.ContentLength = postDataBytes.Length;

                    // 文字列を送信するストリームを取得
                    reqStream = req.GetRequestStream();
                    reqStream.Write(postDataBytes, 0, postDataBytes.Length);
                    reqStream.Close();
                }
                if (!string.IsNullOrEmpty(userName))
                {
                    nc = new NetworkCredential(userName, password);
                    req.Credentials = nc;
                }

                // レスポンスを作る
                res = req.GetResponse();

                // With a null readEncoding, StreamReader honours a byte-order mark if one is
                // present and otherwise reads UTF-8, without looking at any charset in the
                // response headers.
                resStream = res.GetResponseStream();

                // 文字列を読むストリームを作る
                if (readEncoding == null)
                    sr = new StreamReader(resStream);
                else
                    sr = new StreamReader(resStream, readEncoding);

                resString = sr.ReadToEnd();// 読み込む文字列
                sr.Close();

                resStream.Close();

                return resString;
            }
            catch (WebException e)
            {
                // Error statuses such as 404 arrive here as a WebException that carries a
                // Response, and its body is appended to the message. Every failure path shows a
                // message box and returns an empty string, so callers cannot tell a failure from
                // an empty reply.
                messageString = e.Message + "\nServer response = ";
                if (e.Response == null)
                    messageString += "nothing";
                else
                    using (WebResponse errorResponse = e.Response) // 応答の本文を示して閉じる
                    using (StreamReader errorReader = new StreamReader(errorResponse.GetResponseStream()))
                        messageString += errorReader.ReadToEnd();

                messageString += "\nExcection status = ";

                messageString += e.Status.ToString();

                MessageBox.Show(messageString);
                return "";
            }
            catch (Exception e)
            {
                MessageBox.Show(e.ToString());
                return "";
            }
            finally
            {
                // 読み込みの途中で失敗しても応答（と接続）を閉じる
                if (res != null) res.Close();
            }
        }

        //Http通信のタイムアウトを設定する
        public static int httpSetTimeout(int millisec)
        {
            // Values below 1 are ignored, and the current timeout is returned either way, so
            // httpSetTimeout(0) reads the value without changing it.
            if (millisec >= 1)
                m_httpTimeoutMilliSec = millisec;
            return m_httpTimeoutMilliSec;
        }

        // MessageBox.Show全体をラップする
        public static void MsgBox(string message)
        {
            MessageBox.Show(message);
        }


        // Yesを押したらTrue、NoだったらFalseを返す
        public static bool dialogYes(string message)
        {
            return dialogYes(message, "");
        }

        public static bool dialogYes(string message, string dialogTitle)
        {
            DialogResult retDialog;
            retDialog = MessageBox.Show(
                message, dialogTitle, MessageBoxButtons.YesNo);
            return (retDialog == DialogResult.Yes);
        }

        public static bool dialogNo(string message)
        {
            return dialogNo(message, "");
        }
        /// <summary>
        /// Shows the same Yes/No box as dialogYes but returns true only for No.
        /// </summary>
        public static bool dialogNo(string message, string dialogTitle)
        {
            DialogResult retDialog;
            retDialog = MessageBox.Show(
                message, dialogTitle, MessageBoxButtons.YesNo);
            return (retDialog == DialogResult.No);
        }

        //待ち時間中のメッセージストリング
        private static FormWaitMessage m_waitMessageForm;
        /// <summary>
        /// m_waitMessageControl tracks the box embedded by showWaitMessage, and m_waitMessageForm
        /// tracks the separate window shown by showWaitMessageForm. Each helper replaces or reuses
        /// its own box, so at most one of each kind is shown at a time.
        /// </summary>
        private static Control m_waitMessageControl;

        //指定したパネルに待ち時間中のメッセージを表示する
        public static void showWaitMessage(string message, Form dispForm)
        {
            // The earlier box, if any, is disposed first, and an empty message then only removes
            // it. When nothing was shown before, an empty message still creates a blank box.
            // TopLevel must be false before a form can be added to another form's Controls.
            // Application.DoEvents lets the box paint while the caller keeps the UI thread busy.
            try
            {
                // 前回表示したメッセージが残っていれば廃棄する
                if (m_waitMessageControl != null)
                {
                    m_waitMessageControl.Dispose();
                    if(message == "")
                        return;
                }
                FormWaitMessage fm = new FormWaitMessage();
                fm.TopLevel = false;
                dispForm.Controls.Add(fm);
                // The box is centred using dispForm's outer size in dispForm's own coordinates,
                // not screen coordinates.
                fm.Top = dispForm.Height / 2 - fm.Height / 2;
                fm.Left = dispForm.Width / 2 - fm.Width / 2;

                fm.TextBoxMessage.Text = message;

                fm.Show();
                fm.BringToFront();
                fm.Refresh();

                m_waitMessageControl = fm;

                Application.DoEvents();
            }
            catch (Exception e)
            {
                MsgBox(e.ToString());
            }

        }

        public static void showWaitMessageForm(string message, Form dispForm)
        {
            // There are three cases. A box is showing and message is empty: close it and forget
            // it. A box is showing and message is not empty: change only its text. No box is
            // showing: create one, which happens even for an empty message.
            if (m_waitMessageForm != null)
            {
                // 前回表示したフォームがあり、かつ今回はメッセージをブランク
                // に戻す指示があれば前回表示したフォームを閉じて
                // 今回は処理終了
                if (message == "")
                {
                    m_waitMessageForm.Close();
                    m_waitMessageForm = null;
                }
                else
                {
                    // 前回表示したフォームがあり、まだ表示が必要な場合
                    // 表示するメッセージのみ変更して終了

                    m_waitMessageForm.TextBoxMessage.Text = message;
                    dispForm.Refresh();
                    m_waitMessageForm.Refresh();

                    Application.DoEvents();
                }
            }
            else
            {
                FormWaitMessage fm = new FormWaitMessage();
                fm.TextBoxMessage.Text = message;

                // 表示の座標を求める（dispForm の中央）
                Point point = new Point();
                // These are screen coordinates centred on dispForm. A dispForm at Left 100 that is
                // 800 wide and a box 320 wide give X = 100 + 400 − 160 = 340.
                point.X = dispForm.Left + dispForm.Width / 2 - fm.Width / 2;
                point.Y = dispForm.Top + dispForm.Height / 2 - fm.Height / 2;
                fm.Location = point;

                fm.Owner = dispForm;
                // Showing the box as owned keeps it above dispForm and minimises it together with
                // dispForm.
                fm.Show(dispForm);

                // 記録しておく
                m_waitMessageForm = fm;
                fm.Refresh();
            }
        }

        public static void debugPrint(string message)
        {
            System.Diagnostics.Debug.WriteLine(message);
        }

        // 文字列を指定したキーで暗号化する
        public static string EncryptString(string str, string key)
        {
            // The text is UTF-8 encoded and DES-encrypted, with the key bytes fitted to 8 bytes by
            // ResizeBytesArray and used as both key and IV. The result is returned as Base64, so
            // the same text and key always give the same string. DecryptString needs the same key
            // string to reverse it.
            byte[] encStrBytes = System.Text.Encoding.UTF8.GetBytes(str);
            DESCryptoServiceProvider des
                = new DESCryptoServiceProvider();

            // キーをバイト配列に変換
            byte[] keyBytes = System.Text.Encoding.UTF8.GetBytes(key);
            des.Key = ResizeBytesArray(keyBytes, des.Key.Length);
            des.IV = ResizeBytesArray(keyBytes, des.IV.Length);

            // 暗号化
            MemoryStream ms = new MemoryStream();

            ICryptoTransform encryptor = des.CreateEncryptor();
            CryptoStream cs = new CryptoStream(ms, encryptor, CryptoStreamMode.Write);
            cs.Write(encStrBytes, 0, encStrBytes.Length);
            // FlushFinalBlock writes the padded last block before ms is read. A 5-byte input
            // becomes one 8-byte block, which is 12 Base64 characters, and an 8-byte input becomes
            // 16 bytes.
            cs.FlushFinalBlock();

            byte[] encBytes = ms.ToArray();

            //閉じる
            cs.Close();
            ms.Close();

            return System.Convert.ToBase64String(encBytes);
        }


        // 復号する
        public static string DecryptString(string str, string key)
        {
            //DESCryptoServiceProviderオブジェクトの作成
            DESCryptoServiceProvider des
                = new DESCryptoServiceProvider();

            //共有キーと初期化ベクタを決める
            //キーは必ず8バイトなので、Encryptと同じようにbyte型配列をResizeする
            byte[] keyBytes
                = System.Text.Encoding.UTF8.GetBytes(key);
            des.Key = ResizeBytesArray(keyBytes, des.Key.Length);
            des.IV = ResizeBytesArray(keyBytes, des.IV.Length);

            //復号化
            byte[] encBytes
                = System.Convert.FromBase64String(str);
            // Text that is not valid Base64 throws in Convert. A wrong key usually makes ReadToEnd
            // throw a CryptographicException when the padding does not check out. Neither case is
            // caught here.
            MemoryStream msDec
                = new MemoryStream(encBytes);

            ICryptoTransform decryptor = des.CreateDecryptor();
            CryptoStream csDec = new CryptoStream(
                msDec, decryptor, CryptoStreamMode.Read);

            //復号
            StreamReader sr = new StreamReader(
                csDec, System.Text.Encoding.UTF8);
            string decStr = sr.ReadToEnd();

            //閉じる
            sr.Close();
            csDec.Close();
            msDec.Close();

            //復号した文字列を返す
            return decStr;
        }

        //バイト配列を指定した長さに丸める
        static byte[] ResizeBytesArray(byte[] bytes, int newSize)
        {
            // Input no longer than newSize is copied and zero-padded at the end. Longer input is
            // folded by XOR-ing byte i into position i mod newSize, so a 10-byte key with newSize
            // 8 gives newBytes[0] = b0^b8, newBytes[1] = b1^b9, and b2..b7 unchanged. Setting j to
            // -1 lets the loop's j++ wrap it back to 0.
            byte[] newBytes = new byte[newSize];

            // newSizeがbytesの長さ以上の場合
            if (bytes.Length <= newSize)
            {
                for (int i = 0; i < bytes.Length; i++)
                {
                    // bytesのすべての要素をnewBytesにコピー
                    newBytes[i] = bytes[i];
                }
            }
            // newSizeのほうがbytesより小さい場合
            else
            {
                // 排他的論理和を求めて、bytesの要素を格納することを繰り返す
                for (int i = 0, j = 0; i < bytes.Length; i++, j++)
                {
                    // 排他的論理和を求める
                    newBytes[j] ^= bytes[i];

                    // newBytesの最後まで行ったら、最初にループさせる
                    if (j == newBytes.Length - 1)
                        j = -1;
                }
            }
            return newBytes;
        }
    }
}
