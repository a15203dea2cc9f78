// L2 平面直角座標, L3 測地系変換, L4 楕円体の長さ・距離 (GeoF)
// 期待値は独立に求めた値: 東京駅は厳密な横メルカトル (-35363.2377, -5992.9196)、
// 弧長・距離・測地系変換は曲率半径の数値積分、Krüger 級数 (n^6) と地心直交座標の反復解 (mpmath 40 桁) による。
using System;
using GeoMapLib;
using Xunit;

namespace GeoMapLib.Tests
{
    public class CoordinateTests
    {
        // 平面直角座標系 19 系の原点 (緯度, 経度 [度])
        private static readonly double[,] Origins =
        {
            { 33, 129.5 }, { 33, 131 }, { 36, 132 + 1 / 6.0 }, { 33, 133.5 }, { 36, 134 + 1 / 3.0 }, { 36, 136 },
            { 36, 137 + 1 / 6.0 }, { 36, 138.5 }, { 36, 139 + 5 / 6.0 }, { 40, 140 + 5 / 6.0 }, { 44, 140.25 },
            { 44, 142.25 }, { 44, 144.25 }, { 26, 142 }, { 26, 127.5 }, { 26, 124 }, { 26, 131 }, { 20, 136 }, { 26, 154 },
        };

        [Fact]
        public void TokyoStationInZone9ThroughBothPlaneClassesAndBack()
        {
            double x = 0, y = 0, lat = 0, lon = 0;
            var h1 = new clsHeimenChokkaku(9);
            // clsHeimenChokkaku returns a boxed object, hence the cast; x and y are both negative
            // because Tokyo Station lies south and west of the zone 9 origin at 36°N 139°50′E.
            Assert.Equal(0, (int)h1.latlon2xy(35.681236, 139.767125, ref x, ref y));
            Assert.Equal(-35363.2377, x, 1e-3);
            Assert.Equal(-5992.9196, y, 1e-3);
            Assert.Equal(0, (int)h1.xy2latlon(x, y, ref lat, ref lon));
            Assert.Equal(35.681236, lat, 1e-8);
            Assert.Equal(139.767125, lon, 1e-8);

            // clsHeimenChokkaku2 returns int through out arguments and is held to tighter bounds,
            // 1e-6 m and 1e-10°, against 1e-3 m and 1e-8° for the first class.
            var h2 = new clsHeimenChokkaku2(9);
            Assert.Equal(0, h2.latlon2xy(35.681236, 139.767125, out x, out y));
            Assert.Equal(-35363.2377449, x, 1e-6);
            Assert.Equal(-5992.9195704, y, 1e-6);
            Assert.Equal(0, h2.xy2latlon(x, y, out lat, out lon));
            Assert.Equal(35.681236, lat, 1e-10);
            Assert.Equal(139.767125, lon, 1e-10);
        }

        [Fact]
        public void EveryZoneOriginMapsToZeroAndFarPointsRoundTrip()
        {
            for (int k = 1; k <= 19; k++)
            {
                double lat0 = Origins[k - 1, 0], lon0 = Origins[k - 1, 1];
                // x and y start at 1, not 0, so a call that left them untouched would fail the
                // origin check.
                double x = 1, y = 1, lat = 0, lon = 0;
                new clsHeimenChokkaku(k).latlon2xy(lat0, lon0, ref x, ref y);
                Assert.True(Math.Abs(x) < 1e-6 && Math.Abs(y) < 1e-6, "clsHeimenChokkaku zone " + k);

                var h2 = new clsHeimenChokkaku2(k);
                h2.latlon2xy(lat0, lon0, out x, out y);
                Assert.True(Math.Abs(x) < 1e-6 && Math.Abs(y) < 1e-6, "clsHeimenChokkaku2 zone " + k);
                // A point 150 km south and 120 km east of each origin goes to latitude/longitude
                // and back, so the two directions must agree far from the origin in every zone.
                h2.xy2latlon(-150000, 120000, out lat, out lon);
                h2.latlon2xy(lat, lon, out x, out y);
                Assert.True(Math.Abs(x + 150000) < 1e-6 && Math.Abs(y - 120000) < 1e-6, "round trip zone " + k);
            }
        }

        [Fact]
        public void DatumShiftFollowsThreeParameterTransformBothWays()
        {
            // Tokyo Station on the Tokyo datum lies about 0.0032° south and 0.0032° east, and a
            // height of 0 becomes -36.6 m; the reverse call gives the opposite shift and +36.6 m.
            Assert.Equal(0, clsDatum.world2Tokyo(Const.DATUM_WORLD, 35.681236, 139.767125, 0, out double lat, out double lon, out double h));
            Assert.Equal(35.6779966498, lat, 1e-9);
            Assert.Equal(139.7703591364, lon, 1e-9);
            Assert.Equal(-36.5984, h, 1e-3);

            Assert.Equal(0, clsDatum.tokyo2World(Const.DATUM_WORLD, 35.678, 139.770, 0, out lat, out lon, out h));
            Assert.Equal(35.6812393215, lat, 1e-9);
            Assert.Equal(139.7667659124, lon, 1e-9);
            Assert.Equal(36.5999, h, 1e-3);

            // 世界測地系以外のモードは -1
            Assert.Equal(-1, clsDatum.world2Tokyo(Const.DATUM_TOKYO, 35.681236, 139.767125, 0, out lat, out lon, out h));
            Assert.Equal(-1, clsDatum.tokyo2World(Const.DATUM_TOKYO, 35.678, 139.770, 0, out lat, out lon, out h));
        }

        [Fact]
        public void EllipsoidMeridianArcAndDistancesMatchIntegratedRadii()
        {
            var grs = new clsEllipsoid(Const.GRS80);
            // getMeridianLength takes radians, hence DEG2RAD, while getDistance takes degrees; at
            // 35° a 0.01° step is 1109.41 m north and 912.88 m east.
            Assert.Equal(3985542.6703, grs.getMeridianLength(0, 36 * Const.DEG2RAD), 1e-3);
            Assert.Equal(1109.4066606, grs.getDistance(35, 139, 35.01, 139), 1e-5);
            Assert.Equal(912.8816965, grs.getDistance(35, 139, 35, 139.01), 1e-5);
        }

        [Fact]
        public void GeoFLengthsAndPolarPointsOnBesselTransverseMercator()
        {
            // GeoF は Bessel 楕円体、縮尺係数 1 の横メルカトルで計算する (逆算の収束判定 1e-10 rad ≒ 1e-8°)
            Assert.Equal(1109.2893370, GeoF.degree2Length(35, 139, 0.01, true), 1e-5);
            Assert.Equal(912.7727958, GeoF.degree2Length(35, 139, 0.01, false), 1e-5);

            Assert.Equal(0, GeoF.length2Degree(35, 139, 1000, out double dLat, out double dLon));
            Assert.Equal(0.00901478134, dLat, 1e-8);
            Assert.Equal(0.01095562881, dLon, 1e-8);

            // 角度は東から反時計回り: 30° 方向へ 1000 m
            Assert.Equal(0, GeoF.getPolarPoint(35, 139, 30, 1000, out double lat, out double lon));
            Assert.Equal(35.00450702152, lat, 1e-8);
            Assert.Equal(139.00948837323, lon, 1e-8);
            Assert.Equal(0, GeoF.getPolarAngle(35, 139, 35.00450702152, 139.00948837323, out double degree, out double distance));
            Assert.Equal(30, degree, 1e-6);
            Assert.Equal(1000, distance, 1e-4);
        }

        [Fact]
        public void PointInsideCircleByInnerBoxOuterBoxAndDistance()
        {
            // The later calls pass only a point, so they are tested against the centre and radius
            // set here.
            GeoF.setPointIsInsideCircle(35, 139, 1.0); // 半径 1 km
            // Metres per degree come from the GRS80 distances above: 1109.4067 m per 0.01° of
            // latitude and 912.8817 m per 0.01° of longitude.
            const double mLat = 1 / 110940.67, mLon = 1 / 91288.17; // 35°付近の 1 m あたりの度
            Assert.True(GeoF.pointIsInsideCircle(35 + 300 * mLat, 139 - 300 * mLon));   // 内側の箱
            Assert.False(GeoF.pointIsInsideCircle(35 - 1050 * mLat, 139));              // 外側の箱の外
            // √(900² + 300²) ≈ 948.7 m and √(900² + 600²) ≈ 1081.7 m fall on either side of the
            // 1000 m radius.
            Assert.True(GeoF.pointIsInsideCircle(35 + 900 * mLat, 139 + 300 * mLon));   // 箱の間、949 m
            Assert.False(GeoF.pointIsInsideCircle(35 + 900 * mLat, 139 + 600 * mLon));  // 箱の間、1082 m
        }
    }
}
