// L9 ユーティリティ: Util と FormWaitMessage
using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using GeoMapLib;
using Xunit;

namespace GeoMapLib.Tests
{
    public class UtilTests
    {
        /// <summary>dialog の間に開いたメッセージボックスの文字列を text に記録し、button を押す</summary>
        private static bool Press(string button, Func<bool> dialog, out string text)
        {
            // The timer polls every 50 ms on the UI thread while dialog runs, because the message
            // box blocks the caller until a button is pressed.
            string shown = null;
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                // The box is found by its form type name, and its text is read by reflection from
                // a private field.
                var box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm");
                if (box == null) return;
                shown = (string)box.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(box);
                box.Controls.OfType<Button>().First(b => b.Text == button).PerformClick();
            };
            timer.Start();
            // The finally block stops the timer and copies the captured text out even if dialog
            // throws; text stays null if no box appeared.
            try { return dialog(); }
            finally { timer.Stop(); timer.Dispose(); text = shown; }
        }

        [Fact]
        public void ArraysGiveExtremesInsertRemoveAndDropEmptyLines()
        {
            double min = 0, max = 0;
            // The whole array is scanned, giving min -1 and max 7; the long overload works the
            // same way.
            Util.getMinMax(new[] { 3.5, -1, 7, 2 }, ref min, ref max);
            Assert.Equal(new[] { -1.0, 7 }, new[] { min, max });
            long lmin = 0, lmax = 0;
            Util.getMinMax(new long[] { 5, 9, -4 }, ref lmin, ref lmax);
            Assert.Equal(new long[] { -4, 9 }, new[] { lmin, lmax });
            Assert.Equal(long.MaxValue, Const.MAX_LONG);

            var a = new[] { "a", "b", "c" };
            // Inserting at 1 grows the array to four and shifts b and c right; the caller then
            // fills the new slot.
            Assert.Equal(0, Util.insertArray(ref a, 1));
            a[1] = "x";
            Assert.Equal(new[] { "a", "x", "b", "c" }, a);
            Assert.Equal(0, Util.removeArray(ref a, 0));
            Assert.Equal(new[] { "x", "b", "c" }, a);
            // Empty strings and null entries are both dropped, and the remaining order is kept.
            Assert.Equal(new[] { "a", "b" }, Util.removeEmptyLines(new[] { "", "a", null, "b" }));
            // Index 5 is outside the three-element array, so the call returns -1 and shows one
            // message.
            Assert.Single(Dialogs.Answer(() => Assert.Equal(-1, Util.removeArray(ref a, 5))));
        }

        [Fact]
        public void NumbersAnglesAndFullWidthTextAreConverted()
        {
            // Exponent notation is accepted.
            Assert.Equal(-12500, Util.parseDouble("-12.5e3"));
            // A trailing unit is ignored once a number has been read, while text that does not
            // start with a number yields double.MaxValue.
            Assert.Equal(12.5, Util.parseDouble("12.5m"));
            Assert.Equal(double.MaxValue, Util.parseDouble("m12"));
            // 35.681236° gives 35°, then 0.681236 × 60 = 40.87416 gives 40′, then 0.87416 × 60 =
            // 52.4496″.
            Util.deg2dms(35.681236, out int deg, out int min, out double sec);
            Assert.Equal(new[] { 35, 40 }, new[] { deg, min });
            Assert.Equal(52.4496, sec, 1e-9);
            // Full-width letters, digits and symbols become half-width; kanji and the ordinary
            // space pass through.
            Assert.Equal("ABC123-#(z) 東京", Util.getHankakuString("ＡＢＣ１２３－＃（ｚ） 東京"));
        }

        [Fact]
        public void FileDialogsReturnTheAnsweredPathsOrNothingWhenCancelled()
        {
            string dir = Shapes.TempDir(), file = Path.Combine(dir, "a.shp"), newFile = Path.Combine(dir, "b.shp");
            File.WriteAllText(file, "");
            string opened = null, saved = null, cancelled = null;
            string[] many = null, none = new string[0];
            // Each Answer call feeds its path to the dialog opened inside it, and the returned
            // value is captured for the single assert below.
            Dialogs.Answer(() => opened = Util.getOpenFilePath("開く", dir, "", "Shape|*.shp", true), file);
            Dialogs.Answer(() => saved = Util.getSaveFilePath("保存", dir, "Shape|*.shp"), newFile);
            Dialogs.Answer(() => many = Util.getOpenFileNames("開く", "", "", "Shape|*.shp", true), file);
            Dialogs.Answer(() =>
            {
                cancelled = Util.getOpenFilePath("開く", "", "", "Shape|*.shp", true);
                none = Util.getOpenFileNames("開く", "", "", "Shape|*.shp", true);
            }, null, null);
            Assert.Equal(new[] { file, newFile, file, "" }, new[] { opened, saved, many.Single(), cancelled });
            Assert.Null(none);
        }

        [Fact]
        public void ShowFormPlacesTheFormAndShowFormDialogCentresItOnTheOwner()
        {
            // The manual start position puts the owner exactly at (100, 80).
            using (var owner = new Form { StartPosition = FormStartPosition.Manual, Location = new Point(100, 80), Size = new Size(400, 300) })
            using (var form = new Form { Size = new Size(200, 100) })
            {
                owner.Show();
                // showForm shows the form modelessly at the given location and sets its owner.
                Util.showForm(form, 30, 40, owner);
                Assert.True(form.Visible);
                Assert.Equal(new Point(30, 40), form.Location);
                Assert.Same(owner, form.Owner);
                form.Hide();

                Point shown = Point.Empty;
                var timer = new Timer { Interval = 50 };
                // showFormDialog blocks, so the timer records where the dialog appeared and closes
                // it by setting DialogResult.
                timer.Tick += (s, e) => { if (form.Visible) { timer.Stop(); shown = form.Location; form.DialogResult = DialogResult.OK; } };
                timer.Start();
                Util.showFormDialog(form, owner, true);
                Assert.Equal(new Point(owner.Left + (owner.Width - 200) / 2, owner.Top + (owner.Height - 100) / 2), shown);
                // (100 + (400 − 200) / 2, 80 + (300 − 100) / 2) = (200, 180).
                Assert.Equal(new Point(200, 180), shown);
            }
        }

        [Fact]
        public void ChangeImageSizeWritesAResizedCopyAndReportsAMissingSource()
        {
            string dir = Shapes.TempDir(), source = Path.Combine(dir, "a.png"), dest = Path.Combine(dir, "b.png");
            using (var bitmap = new Bitmap(40, 20)) bitmap.Save(source, ImageFormat.Png);
            // The copy is written at the requested 10×5 pixels from a 40×20 source.
            Assert.Equal(0, Util.changeImageSize(source, dest, 10, 5));
            using (var image = Image.FromFile(dest)) Assert.Equal(new Size(10, 5), image.Size);
            // A missing source returns -1 and shows one message naming the file.
            var messages = Dialogs.Answer(() => Assert.Equal(-1, Util.changeImageSize(Path.Combine(dir, "none.png"), dest, 1, 1)));
            Assert.Contains("none.png", Assert.Single(messages));
        }

        [Fact]
        public void DispDocumentRunsTheFileAndReportsAMissingOne()
        {
            string dir = Shapes.TempDir(), script = Path.Combine(dir, "run.sh"), flag = Path.Combine(dir, "ran");
            // A shell script that creates the flag file shows the document was actually run; chmod
            // makes it executable.
            File.WriteAllText(script, "#!/bin/sh\ntouch '" + flag + "'\n");
            Process.Start("chmod", "+x " + script).WaitForExit();
            Util.dispDocument(script, true);
            // The flag is checked right after the call, so the test relies on the call with true
            // returning only after the script ends.
            Assert.True(File.Exists(flag));
            var messages = Dialogs.Answer(() => Util.dispDocument(Path.Combine(dir, "none.txt"), false));
            // Opening a missing file shows one message that mentions Win32Exception.
            Assert.Contains("Win32Exception", Assert.Single(messages));
        }

        [Fact]
        public void HttpRequestGetsAndPostsAndReportsARefusedConnection()
        {
            // A free loopback port is chosen so the listener can bind.
            string url = "http://127.0.0.1:" + Shapes.FreeLoopbackPort() + "/";
            using (var listener = new HttpListener())
            {
                listener.Prefixes.Add(url);
                listener.Start();
                // The server answers exactly two requests, echoing the method, the path with query
                // and the body, so each reply shows what httpRequest sent.
                var server = Task.Run(() =>
                {
                    for (int i = 0; i < 2; i++)
                    {
                        var context = listener.GetContext();
                        string body = new StreamReader(context.Request.InputStream, Encoding.UTF8).ReadToEnd();
                        byte[] reply = Encoding.UTF8.GetBytes(context.Request.HttpMethod + " " + context.Request.Url.PathAndQuery + " " + body + " 応答");
                        context.Response.OutputStream.Write(reply, 0, reply.Length);
                        context.Response.Close();
                    }
                });
                // A GET has an empty body, hence the two spaces before the reply word.
                Assert.Equal("GET /a?q=1  応答", Util.httpRequest(url + "a?q=1", Encoding.UTF8));
                // The string argument becomes the POST body, read back by the server as UTF-8; the
                // two empty arguments are passed as they stand.
                Assert.Equal("POST /b text1=東京 応答", Util.httpRequest(url + "b", "text1=東京", "", ""));
                // This checks that the server loop finished both requests within ten seconds.
                Assert.True(server.Wait(10000));
            }
            // The listener has been disposed, so the request fails, returning an empty string and
            // showing one message.
            var messages = Dialogs.Answer(() => Assert.Equal("", Util.httpRequest(url)));
            Assert.Contains("Server response = nothing", Assert.Single(messages));
        }

        [Fact]
        public void YesNoDialogsShowTheMessageAndReportTheButtonPressed()
        {
            // dialogYes returns true only for Yes and dialogNo only for No; the title argument is
            // optional in both.
            Assert.True(Press("Yes", () => Util.dialogYes("続けますか", "確認"), out string text));
            Assert.Equal("続けますか", text);
            Assert.False(Press("No", () => Util.dialogYes("続けますか"), out text));
            Assert.True(Press("No", () => Util.dialogNo("中止しますか"), out text));
            Assert.Equal("中止しますか", text);
            Assert.False(Press("Yes", () => Util.dialogNo("中止しますか", "確認"), out text));
        }

        [Fact]
        public void WaitMessagesShowTheirTextAndGoAway()
        {
            using (var form = new Form { Size = new Size(400, 300) })
            {
                form.Show();
                // showWaitMessage adds a FormWaitMessage as a control inside the form, and an
                // empty text removes it again.
                Util.showWaitMessage("処理中です", form);
                var panel = Assert.Single(form.Controls.OfType<FormWaitMessage>());
                Assert.Equal("処理中です", panel.TextBoxMessage.Text);
                Assert.True(panel.Visible);
                Util.showWaitMessage("", form);
                Assert.Empty(form.Controls.OfType<FormWaitMessage>());

                // showWaitMessageForm instead opens it as a form owned by the given form; a second
                // call updates that same form's text, and an empty text disposes it.
                Util.showWaitMessageForm("読み込み中", form);
                var owned = Assert.Single(form.OwnedForms.OfType<FormWaitMessage>());
                Assert.Equal("読み込み中", owned.TextBoxMessage.Text);
                Assert.True(owned.Visible);
                Util.showWaitMessageForm("書き込み中", form);
                Assert.Equal("書き込み中", owned.TextBoxMessage.Text);
                Util.showWaitMessageForm("", form);
                Assert.True(owned.IsDisposed);
            }
        }

        [Fact]
        public void EncryptStringIsDesCbcKeyedByTheTextKeyAndDecryptsBack()
        {
            // 期待値は openssl enc -des-cbc、鍵 = IV = UTF-8 の鍵を 8 バイトに 0 で埋めたもの / 8 バイトを超える分を XOR で折り返したもの
            Assert.Equal("0rYQshYQdsthnyCAp0uoXQ==", Util.EncryptString("東京駅 1-9-1", "key"));
            // The ten-byte key exercises the folding case, and the three-byte key above exercises
            // the padding case.
            Assert.Equal("/ycKmMvhuwTU3/h6kSwntQ==", Util.EncryptString("東京駅 1-9-1", "0123456789"));
            // Decrypting with the same text key restores the original string.
            Assert.Equal("東京駅 1-9-1", Util.DecryptString("/ycKmMvhuwTU3/h6kSwntQ==", "0123456789"));
        }
    }
}
