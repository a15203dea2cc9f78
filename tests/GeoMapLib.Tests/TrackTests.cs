// L7 点列と GPS 軌跡: clsPoints, clsGeoLine, clsGeoLines
// 距離の期待値は GRS80 の子午線曲率半径の数値積分: 35°→35.01° 1109.4066606 m、35.01°→35.02° 1109.4084920 m
using System;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using GeoMapLib;
using Xunit;

namespace GeoMapLib.Tests
{
    public class TrackTests
    {
        internal static readonly DateTime T0 = new DateTime(2026, 12, 18, 9, 0, 0);

        /// <summary>経度 139° の子午線を北上する軌跡（1 分おき、高さ 10 m ずつ）</summary>
        internal static clsGeoLine Track(string id, DateTime start, params double[] lats)
        {
            // The attribute string gives each point a time and a height but no speed, which is why
            // storeSpeed is refused later.
            var line = new clsGeoLine(lats.Length, "time,height") { id = id };
            for (int i = 0; i < lats.Length; i++)
            {
                line.storePoint(i, 139, lats[i]);
                // Times are stored as ticks one minute apart, so point i is start plus i minutes,
                // and its height is 10 × i.
                line.storeTime(i, start.AddMinutes(i).Ticks);
                line.storeHeight(i, 10 * i);
            }
            line.calcCenterMinMax();
            return line;
        }

        [Fact]
        public void TrackLengthIsTheMeridianArcAndItsTimesSpanThePoints()
        {
            var line = Track("a", T0, 35, 35.01, 35.02);
            // The length is the sum of the two meridian arcs in the header: 1109.4066606 +
            // 1109.4084920 = 2218.8151526 m.
            Assert.Equal(2218.8151526, line.distance, 1e-4);
            Assert.Equal(0, line.getStartEndTime(out DateTime start, out DateTime end));
            Assert.Equal(T0, start);
            Assert.Equal(T0.AddMinutes(2), end);
        }

        [Fact]
        public void EditingATrackKeepsTimesAndHeightsWithTheirPoints()
        {
            var line = Track("a", T0, 35, 35.02);
            // Inserting at index 1 shifts the old second point to index 2, and its time and height
            // move with it.
            Assert.Equal(0, line.insertPoint(1, 139, 35.01));
            Assert.Equal(0, line.storeTime(1, T0.AddSeconds(30).Ticks));
            Assert.Equal(new[] { T0.Ticks, T0.AddSeconds(30).Ticks, T0.AddMinutes(1).Ticks }, line.time);
            // Heights were 0 and 10; the inserted point's height equals its successor's 10, while
            // its time was set just above.
            Assert.Equal(new[] { 0.0, 10, 10 }, line.height);
            Assert.Equal(2218.8151526, line.distance, 1e-4);

            Assert.Equal(0, line.removePoint(0));
            Assert.Equal(new[] { T0.AddSeconds(30).Ticks, T0.AddMinutes(1).Ticks }, line.time);
            // Removing the 35° point leaves only the 35.01°→35.02° arc.
            Assert.Equal(1109.4084920, line.distance, 1e-4);
            // Closing appends a copy of the first point and of its time, giving three points.
            Assert.Equal(0, line.closeLine());
            Assert.Equal(line.points[0], line.points[2]);
            Assert.Equal(line.time[0], line.time[2]);

            // With three points, index 4 is past the end and returns -1, as do index -1 and a time
            // stored at index 3.
            Assert.Equal(-1, line.insertPoint(4, 0, 0));
            Assert.Equal(-1, line.removePoint(-1));
            Assert.Equal(-1, line.storeTime(3, 0));
            // -2 differs from the range error: the line has no speed attribute.
            Assert.Equal(-2, line.storeSpeed(0, 1));

            // Two new coordinates shrink the time array to match and the distance is recomputed
            // over 35°→35.02°.
            Assert.Equal(0, line.changeCoordinates(new[] { new stXY(139, 35), new stXY(139, 35.02) }));
            Assert.Equal(2, line.time.Length);
            Assert.Equal(2218.8151526, line.distance, 1e-4);
        }

        [Fact]
        public void PointsGrowShrinkAndKeepTheirExtent()
        {
            var p = new clsPoints();
            p.addPoint(1, 5);
            p.addPoint(4, 1);
            p.addPoint(-2, 3);
            // Closing repeats the first point, so three added points become four.
            Assert.Equal(4, p.closeLine());
            p.calcCenterMinMax();
            // The extent runs from (-2, 1) to (4, 5); the centre is the mean of all four points
            // including the closing copy: x = (1+4−2+1)/4 = 1, y = (5+1+3+5)/4 = 3.5.
            Assert.Equal(new[] { -2.0, 1, 4, 5, 1, 3.5 }, new[] { p.minX, p.minY, p.maxX, p.maxY, p.centerX, p.centerY });

            var clone = p.getClone();
            // Editing the clone leaves the original's points unchanged.
            clone.storePoint(0, 100, 100);
            Assert.Equal(new stXY(1, 5), p.points[0]);
            Assert.Equal(0, p.insertPoint(1, 10, 10));
            Assert.Equal(new[] { new stXY(1, 5), new stXY(10, 10), new stXY(4, 1) }, p.points.Take(3));
            // Insertion updates the extent at once.
            Assert.Equal(10, p.maxX);

            // With five points, inserting at 9 and storing or removing at 5 are all out of range.
            Assert.Equal(-1, p.insertPoint(9, 0, 0));
            Assert.Equal(-1, p.storePoint(5, 0, 0));
            Assert.Equal(-1, p.removePoint(5));
            Assert.Equal(0, p.removePoint(1));
            // Removing (10, 10) shrinks maxX back to 4.
            Assert.Equal(4, p.maxX);
            while (p.numPoints > 0) p.removePoint(0);
            // Once empty, the extent falls back to zeros.
            Assert.Equal(new[] { 0.0, 0, 0, 0 }, new[] { p.minX, p.minY, p.maxX, p.maxY });
        }

        [Fact]
        public void GeoLinesSummariseTheirTracksAndSaveLoadKeepsThem()
        {
            var lines = new clsGeoLines { id = "走行", comment = "テスト" };
            // Line a starts an hour after line b, so b supplies the collection's start time and
            // a's last point its end, one hour and one minute later.
            lines.addLine(Track("a", T0.AddHours(1), 35.01, 35.02));
            lines.addLine(Track("b", T0, 35, 35.01));
            string path = Path.Combine(Shapes.TempDir(), "track.bin");
            Assert.Equal(0, lines.save(path));

            var loaded = new clsGeoLines();
            Assert.Equal(0, loaded.load(path));
            Assert.Equal(new object[] { "走行", "テスト", 2, T0, T0.AddHours(1).AddMinutes(1) },
                new object[] { loaded.id, loaded.comment, loaded.numLines, loaded.startTime, loaded.endTime });
            // The total adds a's 1109.4084920 m and b's 1109.4066606 m.
            Assert.Equal(2218.8151526, loaded.distance, 1e-4);
            double minLat = 0, minLon = 0, maxLat = 0, maxLon = 0;
            loaded.getMinMax(ref minLat, ref minLon, ref maxLat, ref maxLon);
            Assert.Equal(new[] { 35, 139, 35.02, 139 }, new[] { minLat, minLon, maxLat, maxLon });
            Assert.Equal(new[] { 35, 35.01 }, loaded.getLine("b").points.Select(p => p.y));
            Assert.Equal(T0.AddMinutes(1).Ticks, loaded.getLine("b").time[1]);

            // Removing by id returns 0 once and -1 when the id is gone; b then moves to index 0.
            Assert.Equal(0, loaded.removeLine("a"));
            Assert.Equal(-1, loaded.removeLine("a"));
            Assert.Equal("b", loaded.getLine(0).id);
            Assert.Null(loaded.getLine(1));

            // clsGeoLines 以外の型を含むファイルは読まない
            using (var stream = File.Create(path)) new BinaryFormatter().Serialize(stream, new System.Collections.Hashtable());
            // Loading a file whose serialized type is not clsGeoLines returns -1 and shows one
            // message naming the type.
            var messages = Dialogs.Answer(() => Assert.Equal(-1, loaded.load(path)));
            Assert.Contains("許可されていない型です: System.Collections.Hashtable", Assert.Single(messages));
        }
    }
}
