/*
 * Reads and writes key values in an INI-format settings file through the Windows private-profile
 * API, bound to one file path given at construction. The constructor stores the path and then
 * reads the whole file once, so an instance exists only for a file that is present and readable.
 * After that, getValue and setValue each hand the stored path to a native call, which opens the
 * file again on every call.
 */
using System;
using System.Text;
using System.IO;
using System.Runtime.InteropServices;

namespace GeoMapLib
{
    #pragma warning disable 1591
    
    /// <summary>
    /// ini file handling class
    /// </summary>
    public class clsInifile
    {
        /// <summary>
        /// Passed unchanged as the file name to every native call; only the constructor sets it.
        /// </summary>
        private string m_filepath;   // ini file name

        // native API's
        [DllImport("KERNEL32.DLL",
                   EntryPoint = "WritePrivateProfileStringA",
                   ExactSpelling = true,
                   CharSet = CharSet.Ansi,
                   SetLastError = true)]
        public static extern int WritePrivateProfileString(
        string lpAppName,   //セクション名
        string lpKeyName,   //キー名
        string lpString,    //設定する値 
        string lpFileName); //設定ファイル

        /// <summary>
        /// Fills the caller's StringBuilder with the value, or with lpDefault when the section or
        /// key is absent, writing at most nSize characters.
        /// </summary>
        [DllImport("KERNEL32.DLL", EntryPoint = "GetPrivateProfileString")]
        public static extern uint GetPrivateProfileString(
        string lpAppName,       //セクション名
        string lpKeyName,       //キー名
        string lpDefault,       //キー名が存在しないときに、返される初期文字列
        System.Text.StringBuilder lpReturnedString, 
        uint nSize,             //受け取るバッファのサイズ
        string lpFileName);     //設定ファイル(iniファイル)の名前

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="filepath">ini file name</param>
        public clsInifile(string filepath)
        {
            m_filepath = filepath;
            // Must run after m_filepath is set; a missing or unreadable file raises IOException
            // here, so construction itself fails.
            ReadIniFile();  // param check
        }

        /// <summary>
        /// iniファイルの値を取得する
        /// </summary>
        /// <param name="section">section</param>
        /// <param name="key">key</param>
        /// <param name="defaultStr">default value</param>
        /// <returns></returns>
        public string getValue(string section, string key, string defaultStr)
        {
            try
            {
                // The buffer's capacity is passed as the size, so values longer than 1024
                // characters come back cut short.
                System.Text.StringBuilder value = new System.Text.StringBuilder(1024);
                GetPrivateProfileString(section, key, defaultStr, value, (uint)value.Capacity, m_filepath);
                return value.ToString();
            }
            catch (Exception)
            {
                // Any managed exception around the call yields an empty string, not defaultStr.
                return "";
            }
        }

        /// <summary>
        /// iniファイルの値を設定する
        /// iniファイルがカレントディレクトリにある場合は、パスを省略可能
        /// </summary>
        /// <param name="section">section</param>
        /// <param name="key">key</param>
        /// <param name="value">value</param>
        /// <returns></returns>
        public int setValue(string section, string key, string value)
        {
            // Returns the native result directly: nonzero when the write succeeded, zero when it
            // failed.
            return WritePrivateProfileString(section, key, value, m_filepath);
        }

        /// <summary>
        /// iniファイルを読み込む
        /// </summary>
        private void ReadIniFile()
        {
            StreamReader sr = null;
            string line = null;
            try
            {
                //ファイルの存在チェック
                if (!File.Exists(m_filepath))
                {
                    // Caught by the IOException handler below and passed back up to the
                    // constructor.
                    throw new IOException("iniファイルが存在しません");
                }

                //iniファイルの読み込み準備
                sr = new StreamReader(m_filepath, Encoding.Default);

                //iniファイルの終わりまで一行ずつ読み込む
                while (true)
                {
                    // Each line is read and discarded; the loop only shows that the file can be
                    // opened and read to its end.
                    line = sr.ReadLine();
                    if (line == null)
                    {
                        break;
                    }
                }
            }
            catch (IOException ex)
            {
                throw ex;
            }
            finally
            {
                if (sr != null)
                {
                    // Runs on success and on failure, so the file handle is released before any
                    // exception leaves the method.
                    sr.Close();
                }
            }
        }
    }
}
