/*
 * Projects one point to plane coordinates on the GRS80 ellipsoid and back again, requiring a zero
 * return both ways.
 */
using GeoMapLib;
using Xunit;

namespace GeoMapLib.Tests
{
    public class GaussKrugerTests
    {
        [Fact]
        public void TokyoStationInZone9MatchesExactTransverseMercator()
        {
            var gauss = new clsGaussKruger(Const.GRS80);
            // x is northing and y easting from the origin, so a point south-west of it gives both
            // negative.
            Assert.Equal(0, gauss.latlon2xy(36.0, 139.83333333333334, 0.9999, 35.681236, 139.767125, out double x, out double y));
            Assert.Equal(-35363.238, x, 3);
            Assert.Equal(-5992.920, y, 3);

            Assert.Equal(0, gauss.xy2latlon(36.0, 139.83333333333334, 0.9999, x, y, out double lat, out double lon));
            Assert.Equal(35.681236, lat, 8);
            Assert.Equal(139.767125, lon, 8);
        }
    }
}
