// L8 属性表: clsFeatureTable, clsDispSpec, clsFieldIcons
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using GeoMapLib;
using Xunit;
using Mode = GeoMapLib.clsFeatureTable.enumSearchMode;

namespace GeoMapLib.Tests
{
    public class FeatureTableTests
    {
        /// <summary>
        /// Three cities, each with one point; their extent is (26.21, 127.68, 43.06, 141.35), which
        /// is minimum latitude and longitude (both from 那覇) followed by the maxima (both from 札幌).
        /// </summary>
        private static clsFeatureTable Cities()
        {
            var table = new clsFeatureTable(2, new[] { "名前", "人口", "コード" });
            table.add(new[] { "札幌", "1973000", "01" }, new clsGeoLines(43.06, 141.35));
            table.add(new[] { "那覇", "317000", "47" }, new clsGeoLines(26.21, 127.68));
            table.add(new[] { "仙台", "1097000", "04" }, new clsGeoLines(38.27, 140.87));
            return table;
        }

        [Fact]
        public void RecordsColumnsAttributesAndExtentOfATable()
        {
            var table = Cities();
            Assert.Equal(3, table.numRecords);
            // Records already present get "" in the new column, as the getAttributes result below
            // shows for rows 0 and 2.
            Assert.Equal(3, table.addColumn("区分"));
            // Null geometry leaves 那覇's point in place, because the extent computed next still
            // starts at its 26.21, 127.68.
            Assert.Equal(0, table.updateRecord(1, new[] { "那覇", "317000", "47", "県庁所在地" }, null));
            Assert.Equal(new[] { "", "県庁所在地", "" }, table.getAttributes("区分"));
            Assert.Null(table.getAttributes("面積"));
            table.setMinMax();
            Assert.Equal(new stGeoMinMax(26.21, 127.68, 43.06, 141.35), table.minMax);

            // deleteRecord refreshes minMax by itself, with no setMinMax call; removing 札幌 shrinks
            // the maximum to 仙台's 38.27, 140.87.
            Assert.Equal(0, table.deleteRecord(0));
            Assert.Equal(new stGeoMinMax(26.21, 127.68, 38.27, 140.87), table.minMax);
            // Only indices 0 and 1 remain, so 2 is out of range; bad indices give -1 or null.
            Assert.Equal(-1, table.deleteRecord(2));
            Assert.Equal(-1, table.updateRecord(-1, null, null));
            Assert.Null(table.getRecord(2));
            table.add(new[] { "仙台", "1097000", "04", null }, null);
            // The duplicate 仙台 appears once, and the order is not insertion order, because 仙台
            // comes before 那覇.
            Assert.Equal(new[] { "仙台", "那覇" }, table.getAttributeExistValues("名前"));

            // There is one flag per record, picking rows 0 and 2; the second 仙台 has no geometry,
            // so the extent is 那覇's point alone.
            var selected = table.getSelectedFeatureTable(new[] { true, false, true });
            Assert.Equal(new[] { "那覇", "仙台" }, selected.getAttributes("名前"));
            Assert.Equal(new stGeoMinMax(26.21, 127.68, 26.21, 127.68), selected.minMax);
            Assert.Null(table.getSelectedFeatureTable(new[] { true }));
        }

        [Fact]
        public void SaveLoadKeepsRecordsDisplaySpecAndStartEndTimes()
        {
            var tracks = new[] { TrackTests.Track("a", TrackTests.T0.AddHours(1), 35.01, 35.02), TrackTests.Track("b", TrackTests.T0, 35, 35.01) };
            var table = new clsFeatureTable(tracks, 3, Color.Red) { tableName = "軌跡", comment = "GPS" };
            table.dispSpec.font = new Font(FontFamily.GenericSansSerif, 9);
            // startTime is T0 from track b, and endTime is T0 plus one hour and one minute, from
            // track a, which starts an hour later.
            table.setStartEndTime();
            Assert.Equal(TrackTests.T0, table.startTime);
            Assert.Equal(TrackTests.T0.AddHours(1).AddMinutes(1), table.endTime);

            // 線から作った表（属性名なし）からも選んだレコードの表ができ、範囲と時刻が付く
            clsFeatureTable one = null;
            // The list from Dialogs.Answer is expected to be empty here, and to hold a single
            // message at the failing loads below.
            Assert.Empty(Dialogs.Answer(() => one = table.getSelectedFeatureTable(new[] { false, true })));
            Assert.Equal(new clsFeatureTable(new[] { tracks[1] }, 3, Color.Red).minMax, one.minMax);
            Assert.Equal(TrackTests.T0, one.startTime);

            string dir = Shapes.TempDir(), path = Path.Combine(dir, "table.bin");
            Assert.Equal(0, table.save(path));
            var loaded = new clsFeatureTable(path);
            // A single comparison of two object arrays checks name, comment, count, extent,
            // colour, width and both times after the save and load round trip.
            Assert.Equal(new object[] { "軌跡", "GPS", 2, table.minMax, Color.Red, 3, table.startTime, table.endTime },
                new object[] { loaded.tableName, loaded.comment, loaded.numRecords, loaded.minMax, loaded.dispSpec.lineColor,
                    loaded.dispSpec.lineWidth, loaded.startTime, loaded.endTime });
            Assert.Equal(2218.8151526, loaded.records.Sum(r => r.geometry.distance), 1e-4);
            Assert.Equal(9f, loaded.dispSpec.font.Size);

            // 属性表でないファイル: 許されない型は作らずに断る
            string foreign = Path.Combine(dir, "foreign.bin");
            using (var fs = File.Create(foreign))
                new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter().Serialize(fs, new System.Collections.ArrayList { "軌跡" });
            var refused = Dialogs.Answer(() => Assert.Equal(-1, loaded.load(foreign)));
            Assert.Contains("許可されていない型です: System.Collections.ArrayList", Assert.Single(refused));

            var messages = Dialogs.Answer(() => Assert.Equal(-1, loaded.load(Path.Combine(dir, "none.bin"))));
            Assert.Contains("FileNotFoundException", Assert.Single(messages));
        }

        [Fact]
        public void SearchFindsEqualOrderedExtremeAndContainedValues()
        {
            var table = Cities(); // 札幌 1973000 01, 那覇 317000 47, 仙台 1097000 04
            Assert.Equal(new[] { 1 }, table.search(0, "那覇", Mode.Equal, false));
            // With the numeric flag set, "1097000.0" equals 1097000; compared as text, it matches
            // nothing.
            Assert.Equal(new[] { 2 }, table.search(1, "1097000.0", Mode.Equal, true));
            Assert.Empty(table.search(1, "1097000.0", Mode.Equal, false));
            // As text, only "47" is above "04" and only "01" is below it.
            Assert.Equal(new[] { 1 }, table.search(2, "04", Mode.Greater, false));
            Assert.Equal(new[] { 0 }, table.search(2, "04", Mode.Less, false));
            Assert.Equal(new[] { 0, 2 }, table.search(1, "1000000", Mode.Greater, true));
            Assert.Equal(new[] { 1 }, table.search(1, "1000000", Mode.Less, true));
            Assert.Equal(new[] { 0 }, table.search(1, null, Mode.Max, true));
            Assert.Equal(new[] { 1 }, table.search(1, null, Mode.Min, true));
            // With a null value, Max and Min on the text column pick "47" (那覇) and "01" (札幌).
            Assert.Equal(new[] { 1 }, table.search(2, null, Mode.Max, false));
            Assert.Equal(new[] { 0 }, table.search(2, null, Mode.Min, false));
            Assert.Equal(new[] { 0 }, table.search(0, "幌", Mode.Contains, false));
            Assert.Equal(new[] { 1, 2 }, table.search(0, "幌", Mode.NotContains, false));

            // Unusable input gives null rather than an empty array: column 3 does not exist, "多い"
            // is not a number, and Contains is refused when the numeric flag is set.
            Assert.Null(table.search(3, "01", Mode.Equal, false));
            Assert.Null(table.search(1, "多い", Mode.Equal, true));
            Assert.Null(table.search(1, "1", Mode.Contains, true));

            // 空のセル (null) は "" として比べる
            table.add(new[] { null, "1", "13" }, null);
            // New row 3 has a null name, which is read as "" and does not contain 幌, so it joins
            // the NotContains result.
            Assert.Empty(Dialogs.Answer(() => Assert.Equal(new[] { 1, 2, 3 }, table.search(0, "幌", Mode.NotContains, false))));
        }

        [Fact]
        public void DataGridViewShowsTheTableAndMakesItBack()
        {
            var table = new clsFeatureTable(2, new[] { "名前", "位置", "標高" });
            table.add(new[] { "富士山", "35.3606,138.7274", "3776.24" }, null);
            table.add(new[] { "東京駅", "", "3.5" }, null);
            using (var grid = new DataGridView())
            {
                // true adds a leading 連番 column numbered from 1; the return value counts the 2
                // records, while RowCount is 3 because the DataGridView's new-row line counts too.
                Assert.Equal(2, table.dispAttributes(grid, true));
                Assert.Equal(new[] { "連番", "名前", "位置", "標高" }, grid.Columns.Cast<DataGridViewColumn>().Select(c => c.HeaderText));
                Assert.Equal(new object[] { "2", "東京駅", "", "3.5" }, grid.Rows[1].Cells.Cast<DataGridViewCell>().Select(c => c.Value));
                Assert.Equal(3, grid.RowCount);

                // The grid is redrawn without the serial column, so its columns map back to the
                // three attribute names.
                Assert.Equal(2, table.dispAttributes(grid, false));
                var made = new clsFeatureTable(grid, false, 1);
                Assert.Equal(new[] { "名前", "位置", "標高" }, made.attributeNames);
                Assert.Equal(new[] { "富士山", "東京駅" }, made.getAttributes("名前"));
                // "35.3606,138.7274" in 位置 becomes a point with x = longitude and y = latitude;
                // the empty 位置 in row 1 gives no geometry.
                Assert.Equal(new stXY(138.7274, 35.3606), made.records[0].geometry.getLine(0).points[0]);
                Assert.Null(made.records[1].geometry);

                grid.Rows[1].Selected = true;
                Assert.Equal(new[] { "東京駅" }, new clsFeatureTable(grid, true).getAttributes("名前"));

                table.updateRecord(1, new[] { "東京駅", "", "3.456" }, null);
                // The third argument 1 rounds numbers to one decimal, so 3.456 shows as 3.5 and
                // 3776.24 as 3776.2.
                table.dispAttributes(grid, false, 1);
                Assert.Equal(new object[] { "3.5", "3776.2" }, new[] { grid.Rows[1].Cells[2].Value, grid.Rows[0].Cells[2].Value });
            }
        }

        [Fact]
        public void FieldIconsReplaceKnownValuesAndDispSpecCloneIsIndependent()
        {
            var icons = new clsFieldIcons { fieldName = "種別" };
            // add returns the entry count; a repeated value replaces its icon name without adding
            // an entry, so 駅 maps to rail and the count stays 2.
            Assert.Equal(1, icons.add("駅", "train"));
            Assert.Equal(2, icons.add("港", "ship"));
            Assert.Equal(2, icons.add("駅", "rail"));
            Assert.Equal(new[] { "rail", "ship" }, icons.iconNames);

            var spec = new clsDispSpec { lineWidth = 2, lineColor = Color.Blue, iconName = "pin", fieldIcons = icons, font = new Font(FontFamily.GenericSansSerif, 9) };
            // Clone copies fieldIcons and font instead of sharing them: changes made to icons
            // afterwards do not reach copy, and the two fonts are distinct objects.
            var copy = spec.Clone();
            icons.add("空港", "plane");
            icons.iconNames[0] = "x";
            Assert.Equal(new[] { "rail", "ship" }, copy.fieldIcons.iconNames);
            Assert.Equal(new object[] { 2, Color.Blue, "pin", 9f }, new object[] { copy.lineWidth, copy.lineColor, copy.iconName, copy.font.Size });
            Assert.NotSame(spec.font, copy.font);
        }
    }
}
