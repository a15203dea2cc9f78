// L5 双一次変換 clsAffine, L6 平面幾何 Geometry
using System.Linq;
using GeoMapLib;
using Xunit;

namespace GeoMapLib.Tests
{
    public class GeometryTests
    {
        // 既知の双一次変換 X = 10 + 2x - y + 0.5xy, Y = -3 + x + 3y - 0.25xy
        private static stXY Bilinear(stXY p)
        {
            return new stXY(10 + 2 * p.x - p.y + 0.5 * p.x * p.y, -3 + p.x + 3 * p.y - 0.25 * p.x * p.y);
        }

        private static stXY P(double x, double y) { return new stXY(x, y); }

        /// <summary>
        /// Builds a ring from flat x,y pairs, so Ring(0,0, 2,0, 2,2) holds three points; callers
        /// repeat the first pair at the end to close it.
        /// </summary>
        private static clsPoints Ring(params double[] xy)
        {
            var ring = new clsPoints(xy.Length / 2);
            for (int i = 0; i < xy.Length / 2; i++) ring.storePoint(i, xy[2 * i], xy[2 * i + 1]);
            // Bounds are computed only after every point is stored, so they cover all vertices.
            ring.calcCenterMinMax();
            return ring;
        }

        [Fact]
        public void AffineFitRecoversABilinearMapThroughEveryConvOverload()
        {
            // A bilinear map has four coefficients per axis, so the four corners would fix it and
            // the inner fifth point is extra; the targets come from Bilinear, so the fit should
            // reproduce the map exactly.
            var from = new[] { P(0, 0), P(4, 0), P(4, 3), P(0, 3), P(2, 1) };
            var aff = new clsAffine();
            Assert.Equal(0, aff.calcCoefficient(from, from.Select(Bilinear).ToArray()));

            // The test point lies outside the fitted points, so extrapolation is checked too: X =
            // 10 + 3 + 2 - 1.5 = 13.5, Y = -3 + 1.5 - 6 + 0.75 = -6.75.
            stXY expected = Bilinear(P(1.5, -2)), p1 = P(1.5, -2), p4;
            double x2 = 1.5, y2 = -2;
            var a6 = new[] { P(1.5, -2) };
            // Each conv overload gets its own copy of the point; ref forms overwrite the input,
            // out forms fill a new variable.
            Assert.Equal(0, aff.conv(ref p1));
            Assert.Equal(0, aff.conv(ref x2, ref y2));
            Assert.Equal(0, aff.conv(1.5, -2, out double x3, out double y3));
            Assert.Equal(0, aff.conv(P(1.5, -2), out p4));
            Assert.Equal(0, aff.conv(new[] { P(1.5, -2) }, out stXY[] a5));
            Assert.Equal(0, aff.conv(ref a6));
            foreach (var p in new[] { p1, P(x2, y2), P(x3, y3), p4, a5[0], a6[0] })
            {
                Assert.Equal(expected.x, p.x, 1e-9);
                Assert.Equal(expected.y, p.y, 1e-9);
            }
        }

        [Fact]
        public void AffineRefusesFewMismatchedOrCollinearPointsAndConvBeforeAFit()
        {
            var aff = new clsAffine();
            var square = new[] { P(0, 0), P(1, 0), P(1, 1), P(0, 1) };
            // Three point pairs and four collinear pairs are both refused with -2, while arrays of
            // different lengths give -1.
            Assert.Equal(-2, aff.calcCoefficient(square.Take(3).ToArray(), square.Take(3).ToArray()));
            Assert.Equal(-1, aff.calcCoefficient(square, square.Take(3).ToArray()));
            var line = new[] { P(0, 0), P(1, 1), P(2, 2), P(3, 3) };
            Assert.Equal(-2, aff.calcCoefficient(line, line));

            stXY p = P(1, 1);
            double x = 1, y = 1;
            var points = new[] { p };
            // After only refused fits, every conv overload returns -1.
            Assert.Equal(-1, aff.conv(ref p));
            Assert.Equal(-1, aff.conv(ref x, ref y));
            Assert.Equal(-1, aff.conv(1, 1, out x, out y));
            Assert.Equal(-1, aff.conv(p, out p));
            Assert.Equal(-1, aff.conv(points, out points));
            Assert.Equal(-1, aff.conv(ref points));
        }

        [Fact]
        public void SegmentsCrossTouchMissOrRunParallel()
        {
            double s = 0, t = 0;
            stXY cross = default(stXY);
            // The diagonals meet at (1, 1), a quarter of the way along the first segment (s =
            // 0.25) and half way along the second (t = 0.5); the return is 1.
            Assert.Equal(1, Geometry.lineCrossPoint(P(0, 0), P(4, 4), P(0, 2), P(2, 0), ref s, ref t, ref cross));
            Assert.Equal(new[] { 0.25, 0.5, 1, 1 }, new[] { s, t, cross.x, cross.y });
            // Parallel segments give -1.
            Assert.Equal(-1, Geometry.lineCrossPoint(P(0, 0), P(1, 1), P(0, 1), P(1, 2), ref s, ref t, ref cross));

            Assert.True(Geometry.lineSegmentsCross(P(0, 0), P(2, 2), P(0, 2), P(2, 0)));
            Assert.True(Geometry.lineSegmentsCrossInner(P(0, 0), P(2, 2), P(0, 2), P(2, 0)));
            Assert.False(Geometry.lineSegmentsCross(P(0, 0), P(1, 1), P(0, 3), P(3, 0)));   // 延長線上で交わる
            Assert.False(Geometry.lineSegmentsCross(P(0, 0), P(1, 1), P(0, 1), P(1, 2)));   // 平行
            // A shared endpoint counts as crossing for lineSegmentsCross but not for
            // lineSegmentsCrossInner.
            Assert.True(Geometry.lineSegmentsCross(P(0, 0), P(1, 0), P(1, 0), P(1, 1)));    // 端点を共有
            Assert.False(Geometry.lineSegmentsCrossInner(P(0, 0), P(1, 0), P(1, 0), P(1, 1)));
        }

        [Fact]
        public void PointInsideConcaveRingEitherWayRoundAndPolygonsOverlap()
        {
            // U 字形（凹）: 切り欠きは x 2..4, y 2..6
            double[] u = { 0, 0, 6, 0, 6, 6, 4, 6, 4, 2, 2, 2, 2, 6, 0, 6, 0, 0 };
            var ring = Ring(u);
            // Reverses the pairs, not the single numbers, so the same U is walked the other way
            // round; the inside tests must not depend on winding.
            var reversed = Ring(Enumerable.Range(0, u.Length / 2).Reverse().SelectMany(i => new[] { u[2 * i], u[2 * i + 1] }).ToArray());
            foreach (var r in new[] { ring, reversed })
            {
                Assert.True(Geometry.pointIsInside(1, 1, r));
                Assert.True(Geometry.pointIsInside(P(5, 5), r));
                // (3, 4) lies in the notch, inside the ring's bounds but outside the ring.
                Assert.False(Geometry.pointIsInside(3, 4, r));
                Assert.False(Geometry.pointIsInside(7, 1, r));
                Assert.False(Geometry.pointIsInside(-1, 3, r));
            }

            var square = Ring(0, 0, 2, 0, 2, 2, 0, 2, 0, 0);
            Assert.True(Geometry.polygonsOverlap(square, Ring(1, 1, 3, 1, 3, 3, 1, 3, 1, 1), true));          // 辺が交わる
            var small = Ring(0.5, 0.5, 1, 0.5, 1, 1, 0.5, 0.5);
            // Containment counts as overlap whichever ring comes first, once with the third
            // argument true and once with it false.
            Assert.True(Geometry.polygonsOverlap(square, small, true));                                      // 内包される
            Assert.True(Geometry.polygonsOverlap(small, square, false));                                     // 内包する
            Assert.False(Geometry.polygonsOverlap(square, Ring(5, 5, 6, 5, 6, 6, 5, 5), true));
            Assert.False(Geometry.polygonsOverlap(square, Ring(5, 5, 6, 5, 6, 6, 5, 5), false));
            // The triangle sits inside the notch, so its bounds fall within the U's bounds, yet no
            // edges cross and neither ring contains the other.
            Assert.False(Geometry.polygonsOverlap(ring, Ring(2.5, 3, 3.5, 3, 3, 5, 2.5, 3), true));          // 切り欠きの中
            Assert.False(Geometry.polygonsOverlap(square, new clsPoints(), false));
        }

        [Fact]
        public void CheckPolygonFlagsShortOpenAndSelfCrossingRings()
        {
            Assert.Equal(0, Geometry.checkPolygon(Ring(0, 0, 2, 0, 2, 2, 0, 2, 0, 0)));
            // Three points, two distinct plus the closing one, are too few: -1.
            Assert.Equal(-1, Geometry.checkPolygon(Ring(0, 0, 1, 0, 0, 0)));
            // Four corners without the closing point give -2.
            Assert.Equal(-2, Geometry.checkPolygon(Ring(0, 0, 2, 0, 2, 2, 0, 2)));
            // Edges (0,0)-(2,2) and (2,0)-(0,2) cross, making a bow tie: -3.
            Assert.Equal(-3, Geometry.checkPolygon(Ring(0, 0, 2, 2, 2, 0, 0, 2, 0, 0)));
        }
    }
}
