// テスト用の補助: Mono のメッセージボックスとファイルダイアログに答える、Shapeファイルを書く
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Windows.Forms;
using GeoMapLib;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace GeoMapLib.Tests
{
    /// <summary>
    /// Answers modal dialogs from a WinForms Timer: a modal dialog runs its own message loop on the
    /// same thread, so Tick keeps firing while action is blocked inside the dialog.
    /// </summary>
    public static class Dialogs
    {
        /// <summary>
        /// action を実行し、その間に開いたメッセージボックスの文字列を記録して閉じる。
        /// ファイルダイアログには paths を順に入力して「Open」「Save」を押す（null はキャンセル）。
        /// </summary>
        public static List<string> Answer(Action action, params string[] paths)
        {
            var messages = new List<string>();
            var queue = new Queue<string>(paths);
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                // OpenForms is copied first because closing a form changes that collection during
                // the loop.
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                {
                    string typeName = f.GetType().FullName;
                    // These form types and the msgbox_text field are internal to the WinForms
                    // implementation in use, so they are matched by name and read through
                    // reflection.
                    if (typeName == "System.Windows.Forms.MessageBox+MessageBoxForm")
                    {
                        var field = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                        messages.Add((string)field.GetValue(f));
                        f.Close();
                    }
                    else if (typeName == "System.Windows.Forms.CommonDialog+DialogForm" && f.Visible)
                    {
                        // Only visible dialogs reach here, so one still being set up waits for a
                        // later tick; when the paths run out the dialog is cancelled, the same as
                        // for a null entry.
                        string path = queue.Count > 0 ? queue.Dequeue() : null;
                        var controls = All(f).ToList();
                        if (path == null)
                        {
                            controls.OfType<Button>().First(b => b.Text == "Cancel").PerformClick();
                            continue;
                        }
                        // The path goes into the second ComboBox in depth-first order.
                        controls.Where(c => c.GetType() == typeof(ComboBox)).ElementAt(1).Text = path;
                        controls.OfType<Button>().First(b => b.Text == "Open" || b.Text == "Save").PerformClick();
                    }
                }
            };
            timer.Start();
            try
            {
                action();
            }
            finally
            {
                // The timer is stopped even when action throws, for example on a failed assertion,
                // so it cannot answer dialogs in later tests.
                timer.Stop();
                timer.Dispose();
            }
            // Messages are in the order their boxes were closed.
            return messages;
        }

        /// <summary>
        /// Yields every nested control depth-first, each parent before its children.
        /// </summary>
        private static IEnumerable<Control> All(Control parent)
        {
            foreach (Control c in parent.Controls)
            {
                yield return c;
                foreach (Control d in All(c)) yield return d;
            }
        }
    }

    public static class Shapes
    {
        /// <summary>このマシンのループバックで空いているポート番号</summary>
        public static int FreeLoopbackPort()
        {
            // Port 0 lets the system pick a free port; the listener is stopped before returning,
            // so the port is free at that moment but not reserved.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        public static string TempDir()
        {
            // A GUID in N format makes each folder unique; nothing here deletes it.
            string dir = Path.Combine(Path.GetTempPath(), "geomaplib-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        public static clsShapeFile.stFieldInfo Field(string name, int length)
        {
            return new clsShapeFile.stFieldInfo { name = name, type = clsShapeFile._CHARACTER, length = length };
        }

        /// <summary>多角形（閉じた頂点列）と属性からレコードを作る。頂点が null ならヌル図形</summary>
        public static clsShapeFile.clsRecord Polygon(stXY[] vertices, params string[] attributes)
        {
            // Attributes are set first so a null shape still carries its attribute values.
            var record = new clsShapeFile.clsRecord { Attributes = attributes };
            if (vertices == null)
            {
                record.type = clsShapeFile._NULL_SHAPE;
                return record;
            }
            var points = new clsPoints(vertices.Length);
            for (int i = 0; i < vertices.Length; i++) points.storePoint(i, vertices[i].x, vertices[i].y);
            // The box comes from calcCenterMinMax and is copied into the record.
            points.calcCenterMinMax();
            record.type = clsShapeFile._POLYGON;
            record.numParts = 1;
            record.points = new[] { points };
            record.xMin = points.minX; record.yMin = points.minY;
            record.xMax = points.maxX; record.yMax = points.maxY;
            return record;
        }

        /// <summary>clsShapeFile の書き込み呼び出しで Shapeファイル（と必要なら .prj）を書く</summary>
        public static void Write(string path, clsShapeFile.stFieldInfo[] fields, clsShapeFile.clsRecord[] records, string projection)
        {
            // Bounds start inverted so the first non-null record replaces them; with only null
            // shapes they stay at these values.
            double minX = double.MaxValue, minY = double.MaxValue, maxX = double.MinValue, maxY = double.MinValue;
            foreach (var r in records.Where(r => r.type != clsShapeFile._NULL_SHAPE))
            {
                minX = Math.Min(minX, r.xMin); minY = Math.Min(minY, r.yMin);
                maxX = Math.Max(maxX, r.xMax); maxY = Math.Max(maxY, r.yMax);
            }
            var shp = new clsShapeFile();
            Assert.Equal(0, shp.open(path, true));
            // Headers are written before the records and again after them with the same arguments,
            // so the second write3Headers runs once the records are in the files; the second pass
            // breaks before any record is written again.
            for (int pass = 0; pass < 2; pass++)
            {
                shp.setShpHeader(-1, clsShapeFile._POLYGON, minX, minY, maxX, maxY, 0, 0, 0, 0);
                shp.setShxHeader(-1, clsShapeFile._POLYGON, minX, minY, maxX, maxY, 0, 0, 0, 0);
                shp.setDbfHeader(new DateTime(2026, 12, 18), records.Length, fields.Length, fields);
                Assert.Equal(0, shp.write3Headers());
                if (pass == 1) break;
                for (int i = 0; i < records.Length; i++)
                    Assert.Equal(0, shp.writeRecord(i + 1, records[i]));
                shp.writeDbfEof();
            }
            shp.close();
            // The .prj is written only when a projection name is given; that name goes into PROJCS
            // and the geographic part is fixed.
            if (projection != null)
                File.WriteAllText(Path.ChangeExtension(path, "prj"),
                    "PROJCS[\"" + projection + "\",GEOGCS[\"GCS_JGD_2000\",DATUM[\"D_JGD_2000\",SPHEROID[\"GRS_1980\",6378137.0,298.257222101]]]]");
        }
    }
}
