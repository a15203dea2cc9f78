/*
 * Starts the Windows Forms message loop on an STA thread, and the conversion window Form1 is the
 * main form.
 */
using System;
using System.Windows.Forms;

namespace shapeMove
{
    internal static class Program
    {
        /// <summary>
        /// アプリケーションのメイン エントリ ポイントです。
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new Form1());
        }
    }
}
