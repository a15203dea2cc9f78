/*
 * Writes shape files through Shapes.Write and checks what clsShapeFile's static readers return:
 * geometry of each record type, Japanese field names and attributes, header bounds and the
 * projection name. Further tests cover selecting records by attribute or rectangle, copying a file
 * that holds a null record, appending on read, and the return codes and message boxes for absent,
 * over-long or corrupt data. Each test writes into its own temporary folder.
 */
using System;
using System.IO;
using System.Linq;
using GeoMapLib;
using Xunit;

namespace GeoMapLib.Tests
{
    public class ShapeFileTests
    {
        [Fact]
        public void WrittenPolygonsAndJapaneseAttributesReadBack()
        {
            string path = Path.Combine(Shapes.TempDir(), "区画.shp");
            var fields = new[] { Shapes.Field("市町村名", 20), Shapes.Field("地番", 10) };
            // Vertices are closed and compared in order, so the read ring must match point for
            // point.
            var square = new[] { new stXY(0, 0), new stXY(0, 10), new stXY(10, 10), new stXY(10, 0), new stXY(0, 0) };
            var triangle = new[] { new stXY(-5.5, 2), new stXY(3, 7.25), new stXY(1, -4), new stXY(-5.5, 2) };
            // A null projection leaves no .prj file.
            Shapes.Write(path, fields, new[] { Shapes.Polygon(square, "千代田区", "1-1"), Shapes.Polygon(triangle, "中央区", "２番地") }, null);

            clsShapeFile.clsRecord[] records = null;
            clsShapeFile.stFieldInfo[] fieldInfos = null;
            // With false the result holds only this file's records, unlike the appending call in
            // the last test.
            int n = clsShapeFile.readAllRecords(path, ref records, false, ref fieldInfos);

            Assert.Equal(2, n);
            Assert.Equal(new[] { "市町村名", "地番" }, new[] { fieldInfos[0].name, fieldInfos[1].name });
            Assert.Equal(20, fieldInfos[0].length);
            Assert.Equal(clsShapeFile._POLYGON, records[1].type);
            Assert.Equal(triangle, records[1].points[0].points);
            Assert.Equal(square, records[0].points[0].points);
            // Character fields come back padded to their length, so values are trimmed.
            Assert.Equal("千代田区", records[0].Attributes[0].Trim());
            Assert.Equal("２番地", records[1].Attributes[1].Trim());
        }

        private static readonly clsShapeFile.stFieldInfo[] CityFields = { Shapes.Field("市町村名", 20), Shapes.Field("番号", 6) };

        private static stXY[] Square(double x, double y, double size)
        {
            return new[] { new stXY(x, y), new stXY(x, y + size), new stXY(x + size, y + size), new stXY(x + size, y), new stXY(x, y) };
        }

        /// <summary>
        /// Builds a record of any type from one or more parts; Shapes.Polygon is reused only to get
        /// each part's clsPoints, and the box covers all parts.
        /// </summary>
        private static clsShapeFile.clsRecord Shape(int type, string attribute, params stXY[][] parts)
        {
            var record = new clsShapeFile.clsRecord { type = type, numParts = parts.Length, Attributes = new[] { attribute } };
            record.points = parts.Select(part => Shapes.Polygon(part).points[0]).ToArray();
            record.xMin = parts.SelectMany(p => p).Min(p => p.x); record.yMin = parts.SelectMany(p => p).Min(p => p.y);
            record.xMax = parts.SelectMany(p => p).Max(p => p.x); record.yMax = parts.SelectMany(p => p).Max(p => p.y);
            return record;
        }

        [Fact]
        public void HeaderFieldNamesAndProjectionNameAreReadBack()
        {
            string path = Path.Combine(Shapes.TempDir(), "zone.shp");
            var records = new[] { Shapes.Polygon(Square(0, 0, 10), "千代田区", "1"), Shapes.Polygon(Square(20, 5, 10), "中央区", "2") };
            Shapes.Write(path, CityFields, records, null);
            string projection = null;
            // With no .prj yet, the call returns -1 and shows one message box naming
            // FileNotFoundException.
            var messages = Dialogs.Answer(() => Assert.Equal(-1, clsShapeFile.getProjectionInfo(path, out projection)));
            Assert.Contains("FileNotFoundException", Assert.Single(messages));

            File.WriteAllText(Path.ChangeExtension(path, "prj"), "PROJCS[\"JGD_2000_Japan_Zone_9\",GEOGCS[\"GCS_JGD_2000\"]]");
            Assert.Equal(21, clsShapeFile.getProjectionInfo(path, out projection));
            Assert.Equal("JGD_2000_Japan_Zone_9", projection);
            // Text without PROJCS gives -2.
            File.WriteAllText(Path.ChangeExtension(path, "prj"), "GEOGCS[\"GCS_JGD_2000\"]");
            Assert.Equal(-2, clsShapeFile.getProjectionInfo(path, out projection));

            Assert.Equal(2, clsShapeFile.readHeaderInfo(path, out int type, out int n, out var infos, out double[] minMax));
            Assert.Equal(clsShapeFile._POLYGON, type);
            // Eight values: the x and y bounds of the squares (0..10, 0..10) and (20..30, 5..15),
            // then the four zeros passed to setShpHeader.
            Assert.Equal(new double[] { 0, 0, 30, 15, 0, 0, 0, 0 }, minMax);
            Assert.Equal(new[] { "市町村名", "番号" }, clsShapeFile.getFieldNames(path));
        }

        [Fact]
        public void SelectedRecordsByExactOrPartialAttributeAndByRectangle()
        {
            string path = Path.Combine(Shapes.TempDir(), "select.shp");
            Shapes.Write(path, CityFields, new[] { Shapes.Polygon(Square(0, 0, 10), "千代田区", "1"),
                Shapes.Polygon(Square(20, 5, 10), "中央区", "2"), Shapes.Polygon(Square(40, 0, 5), "千代田区", "3") }, null);

            // On field 0 with the last argument 0, only whole values match, so records 1 and 3 are
            // found and "千代田" finds none; with 1 a part anywhere matches, so "代田" finds 2 and "区"
            // all 3; with 2, "区", which only ends each value, finds none.
            Assert.Equal(2, clsShapeFile.readSelectedRecords(path, 0, "千代田区", out var records, 0));
            Assert.Equal(new[] { "1", "3" }, records.Select(r => r.Attributes[1].Trim()));
            Assert.Equal(0, clsShapeFile.readSelectedRecords(path, 0, "千代田", out records, 0));
            Assert.Equal(2, clsShapeFile.readSelectedRecords(path, 0, "代田", out records, 1));
            Assert.Equal(3, clsShapeFile.readSelectedRecords(path, 0, "区", out records, 1));
            Assert.Equal(0, clsShapeFile.readSelectedRecords(path, 0, "区", out records, 2));

            // The rectangle (12,0)-(18,20) lies in the gap between the first two squares, so none
            // match; (9,0)-(21,1) reaches the first square but stays below y = 5, where the second
            // starts, so one matches; raising the top to 6 catches the second too, while the
            // square at x 40 is never reached.
            Assert.Equal(0, clsShapeFile.readSelectedRecords(path, 12, 0, 18, 20, out records, null, null));
            Assert.Equal(1, clsShapeFile.readSelectedRecords(path, 9, 0, 21, 1, out records, null, null));
            Assert.Equal("1", records[0].Attributes[1].Trim());
            Assert.Equal(2, clsShapeFile.readSelectedRecords(path, 9, 0, 21, 6, out records, null, null));
        }

        [Fact]
        public void ShapeCopyCopiesANullRecordWithTheOthers()
        {
            string dir = Shapes.TempDir(), source = Path.Combine(dir, "src.shp"), dest = Path.Combine(dir, "dest.shp");
            Shapes.Write(source, CityFields, new[] { Shapes.Polygon(Square(0, 0, 10), "千代田区", "1"),
                Shapes.Polygon(null, "空", "2"), Shapes.Polygon(Square(20, 5, 10), "中央区", "3") }, null);

            object ret = null;
            // shapeCopy returns an object, here a boxed 0, and shows no message box.
            Assert.Empty(Dialogs.Answer(() => ret = clsShapeFile.shapeCopy(source, dest)));
            Assert.Equal(0, ret);

            clsShapeFile.clsRecord[] records = null;
            clsShapeFile.stFieldInfo[] infos = null;
            Assert.Equal(3, clsShapeFile.readAllRecords(dest, ref records, false, ref infos));
            // The null record keeps its place and its attributes.
            Assert.Equal(new[] { clsShapeFile._POLYGON, clsShapeFile._NULL_SHAPE, clsShapeFile._POLYGON }, records.Select(r => r.type));
            Assert.Equal(new[] { "1", "2", "3" }, records.Select(r => r.Attributes[1].Trim()));
            Assert.Equal("空", records[1].Attributes[0].Trim());
            Assert.Equal(Square(20, 5, 10), records[2].points[0].points);
            clsShapeFile.readHeaderInfo(dest, out int type, out int n, out infos, out double[] minMax);
            // The copied header box ignores the null record: (0,0) to (30,15).
            Assert.Equal(new double[] { 0, 0, 30, 15 }, minMax.Take(4));
        }

        [Fact]
        public void PointMultipointAndTwoPartLineRecordsRoundTrip()
        {
            string path = Path.Combine(Shapes.TempDir(), "kinds.shp");
            var point = Shape(clsShapeFile._POINT, "点", new[] { new stXY(3, 4) });
            var multi = Shape(clsShapeFile._MULTIPOINT, "多点", new[] { new stXY(1, 1), new stXY(2, 5), new stXY(-1, 3) });
            multi.numParts = 1;
            var line = Shape(clsShapeFile._POLYLINE, "線", new[] { new stXY(0, 0), new stXY(1, 1) }, new[] { new stXY(5, 5), new stXY(6, 4), new stXY(7, 7) });
            Shapes.Write(path, new[] { Shapes.Field("種別", 6) }, new[] { point, multi, line }, null);

            clsShapeFile.clsRecord[] records = null;
            clsShapeFile.stFieldInfo[] infos = null;
            Assert.Equal(3, clsShapeFile.readAllRecords(path, ref records, false, ref infos));
            Assert.Equal(new[] { clsShapeFile._POINT, clsShapeFile._MULTIPOINT, clsShapeFile._POLYLINE }, records.Select(r => r.type));
            Assert.Equal(new[] { new stXY(3, 4) }, records[0].points[0].points);
            // A point's box collapses to the point itself.
            Assert.Equal(new[] { 3.0, 4.0, 3.0, 4.0 }, new[] { records[0].xMin, records[0].yMin, records[0].xMax, records[0].yMax });
            Assert.Equal(multi.points[0].points, records[1].points[0].points);
            // The multipoint box spans x -1..2 and y 1..5 over its three points.
            Assert.Equal(new[] { -1.0, 1.0, 2.0, 5.0 }, new[] { records[1].xMin, records[1].yMin, records[1].xMax, records[1].yMax });
            Assert.Equal(2, records[2].numParts);
            Assert.Equal(line.points[1].points, records[2].points[1].points);
            Assert.Equal("線", records[2].Attributes[0].Trim());
        }

        [Fact]
        public void ReadAllRecordsAppendsRefusesMissingOrCorruptFilesAndLongTextIsCut()
        {
            // 拡張子の無い名前で、"." を含むフォルダーの中に書いて読む
            string dir = Path.Combine(Shapes.TempDir(), "区画.2026");
            Directory.CreateDirectory(dir);
            string path = Path.Combine(dir, "rules");
            clsShapeFile.clsRecord[] records = null;
            clsShapeFile.stFieldInfo[] infos = null;
            // Nothing is written yet, so the result is -1.
            Assert.Equal(-1, clsShapeFile.readAllRecords(path, ref records, false, ref infos));

            var messages = Dialogs.Answer(() => Shapes.Write(path, new[] { Shapes.Field("名称", 8) },
                new[] { Shapes.Polygon(Square(0, 0, 1), "千代田区丸の内"), Shapes.Polygon(Square(2, 0, 1), "港区") }, null));
            // The 7-character name needs 14 bytes but the field holds 8, so one message box warns
            // and 4 characters are kept.
            Assert.StartsWith("文字列を完全には格納できません。文字列バイト数=14 格納バイト数=8", Assert.Single(messages));

            records = new[] { new clsShapeFile.clsRecord() };
            // With true, the two new records follow the one already in the array: 1 + 2 = 3.
            Assert.Equal(3, clsShapeFile.readAllRecords(path, ref records, true, ref infos));
            Assert.Equal(new[] { "千代田区", "港区" }, records.Skip(1).Select(r => r.Attributes[0].Trim()));

            // dbf の 1 行目に削除の印 (0x2a) があっても、属性はそれぞれの図形のもの
            byte[] dbf = File.ReadAllBytes(path + ".dbf");
            // Bytes 8-9 of a dBASE header hold its length, so this byte is the first row's
            // deletion flag.
            dbf[BitConverter.ToUInt16(dbf, 8)] = 0x2a;
            File.WriteAllBytes(path + ".dbf", dbf);
            Assert.Equal(2, clsShapeFile.readAllRecords(path, ref records, false, ref infos));
            Assert.Equal(new[] { "千代田区", "港区" }, records.Select(r => r.Attributes[0].Trim()));

            // 1件目の点数 (レコード内容の 40 バイト目) をレコード長に収まらない値にする
            using (var shp = new FileStream(path + ".shp", FileMode.Open, FileAccess.Write))
            {
                // Skips the 100-byte file header and the 8-byte record header; 40 bytes into a
                // polygon record, past the type, box and part count, lies the point count.
                shp.Position = 100 + 8 + 40;
                shp.Write(BitConverter.GetBytes(1000), 0, 4);
            }
            int n = 0;
            messages = Dialogs.Answer(() => n = clsShapeFile.readAllRecords(path, ref records, false, ref infos));
            Assert.Equal(-2, n);
            // The reader returns -2 and shows a single box with that code.
            Assert.Equal(new[] { "error: recordnum=-2" }, messages);
        }
    }
}
