/*
 * Drive the shapeMove form end to end. One test starts the program's entry point and reads its
 * controls. The others build a temporary shapefile and reference table, point both geocoder URL
 * settings at a local process serving that table, press the convert button and answer the file
 * dialogs. Each conversion test then checks the messages shown. On success it also compares every
 * parcel's moved vertices with the expected plane coordinates to three decimals.
 */
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using GeoMapLib;
using Xunit;

namespace GeoMapLib.Tests
{
    public class ShapeMoveTests
    {
        [Fact]
        public void MainOpensFormWithExplanationAndConvertButton()
        {
            string label = null, button = null;
            // Main does not return while its form is open, so this timer, ticking on the same UI
            // thread, reads the label and button texts and then closes the form, which lets the
            // Invoke below return before the asserts run.
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                var form = Application.OpenForms.OfType<shapeMove.Form1>().FirstOrDefault();
                // Early ticks can come before the form exists or is shown; they are skipped and
                // the timer keeps polling.
                if (form == null || !form.Visible) return;
                label = form.Controls.OfType<Label>().Single().Text;
                button = form.Controls.OfType<Button>().Single().Text;
                timer.Stop();
                form.Close();
            };
            timer.Start();
            // Main is static and non-public, so it is looked up by reflection on the form's
            // assembly.
            typeof(shapeMove.Form1).Assembly.GetType("shapeMove.Program")
                .GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);

            Assert.Equal("変換", button);
            Assert.StartsWith("任意座標系のデータを地図に合わせます。", label);
        }

        /// <summary>ジオコーダーの接続先を設定し、Form1 の変換ボタンを押してダイアログに paths を答える</summary>
        private static List<string> ClickConvert(string geocoderBase, params string[] paths)
        {
            // The settings object is reached through reflection, and its indexer lets the test
            // redirect both geocoder URLs, each with the path its service expects.
            var settings = (ApplicationSettingsBase)typeof(shapeMove.Form1).Assembly.GetType("shapeMove.Properties.Settings")
                .GetProperty("Default").GetValue(null);
            settings["yahooGeocoderUrl"] = geocoderBase + "/geocode/V2/geoCoder";
            settings["googleGeocoderUrl"] = geocoderBase + "/maps/api/geocode/json";
            using (var form = new shapeMove.Form1())
            {
                form.Show();
                var button = form.Controls.OfType<Button>().Single();
                // The paths answer the dialogs opened by the click in order, a null path
                // cancelling one; the returned list holds the messages the click showed.
                return Dialogs.Answer(() => button.PerformClick(), paths);
            }
        }

        [Fact]
        public void ConvertFitsLocalShapeOntoZonePlaneCoordinates()
        {
            string dir = Shapes.TempDir();
            var data = new ConvertData();
            string input = Path.Combine(dir, "local.shp"), output = Path.Combine(dir, "moved.shp");
            data.WriteShape(input, ConvertData.Fields, "JGD_2000_Japan_Zone_9");
            // Every reference row gets match level 7, above the level 5 threshold, so every
            // reference point is usable.
            data.WriteTable(Path.Combine(dir, "table.csv"), i => "7");

            List<string> messages;
            using (var geocoder = new GeocoderProcess(Path.Combine(dir, "table.csv")))
                messages = ClickConvert(geocoder.baseUrl, input, output);

            Assert.Equal(new[] { "ファイル変換が正常に終了しました。" }, messages);
            clsShapeFile.clsRecord[] records = null;
            clsShapeFile.stFieldInfo[] fields = null;
            // The output holds one record per parcel plus a trailing null-shape record.
            Assert.Equal(ConvertData.NumParcels + 1, clsShapeFile.readAllRecords(output, ref records, false, ref fields));
            Assert.Equal(clsShapeFile._NULL_SHAPE, records[ConvertData.NumParcels].type);
            for (int i = 0; i < ConvertData.NumParcels; i++)
            {
                var points = records[i].points[0].points;
                Assert.Equal(data.plane[i].Length, points.Length);
                for (int j = 0; j < points.Length; j++)
                {
                    Assert.Equal(data.plane[i][j].x, points[j].x, 3);
                    Assert.Equal(data.plane[i][j].y, points[j].y, 3);
                }
                Assert.Equal("千代田区", records[i].Attributes[1].Trim());
            }
            // 飛び地（2 つ目のパート）も移され、レコードの範囲に入る
            var island = records[0].points[1].points;
            Assert.Equal(data.islandPlane.Length, island.Length);
            for (int j = 0; j < island.Length; j++)
            {
                Assert.Equal(data.islandPlane[j].x, island[j].x, 3);
                Assert.Equal(data.islandPlane[j].y, island[j].y, 3);
            }
            Assert.Equal(-35430, records[0].yMin, 3);
            // The projection file is copied unchanged beside the output.
            Assert.Equal(File.ReadAllText(Path.ChangeExtension(input, "prj")), File.ReadAllText(Path.ChangeExtension(output, "prj")));
        }

        [Fact]
        public void ConvertStopsWithMessageOnCancelMissingColumnZoneOrReferencePoints()
        {
            string dir = Shapes.TempDir();
            var data = new ConvertData();
            string output = Path.Combine(dir, "out.shp");

            // 入力ファイルのダイアログを取り消すと何もしない
            string good = Path.Combine(dir, "good.shp");
            data.WriteShape(good, ConvertData.Fields, "JGD_2000_Japan_Zone_9");
            Assert.Empty(ClickConvert("http://127.0.0.1:9", (string)null));

            // 市町村名のカラムが無い
            string noColumn = Path.Combine(dir, "nocolumn.shp");
            // Renaming the one required column makes the conversion stop with a single message.
            data.WriteShape(noColumn, ConvertData.Fields.Select(f => f == "市町村名" ? "市区町村" : f).ToArray(), "JGD_2000_Japan_Zone_9");
            Assert.Equal(new[] { "Shapeファイルに「市町村名」のカラムがありません。" }, ClickConvert("http://127.0.0.1:9", noColumn, output));

            // 投影法に系番号が無い
            string noZone = Path.Combine(dir, "nozone.shp");
            data.WriteShape(noZone, ConvertData.Fields, "GCS_JGD_2000");
            Assert.Equal(new[] { "Shape File：Zone リードエラー" }, ClickConvert("http://127.0.0.1:9", noZone, output));

            // 一致レベルが 5 以上の参照点が 2 点しかない
            data.WriteTable(Path.Combine(dir, "table.csv"), i => i < 2 ? "6" : "4");
            using (var geocoder = new GeocoderProcess(Path.Combine(dir, "table.csv")))
                Assert.Equal(new[] { "有効な参照点の検索ができません。" }, ClickConvert(geocoder.baseUrl, good, output));
            // None of the failed runs leaves an output file behind.
            Assert.False(File.Exists(output));
        }
    }
}
