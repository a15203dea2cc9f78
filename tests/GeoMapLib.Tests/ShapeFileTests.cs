using System.IO;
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
            var square = new[] { new stXY(0, 0), new stXY(0, 10), new stXY(10, 10), new stXY(10, 0), new stXY(0, 0) };
            var triangle = new[] { new stXY(-5.5, 2), new stXY(3, 7.25), new stXY(1, -4), new stXY(-5.5, 2) };
            Shapes.Write(path, fields, new[] { Shapes.Polygon(square, "千代田区", "1-1"), Shapes.Polygon(triangle, "中央区", "２番地") }, null);

            clsShapeFile.clsRecord[] records = null;
            clsShapeFile.stFieldInfo[] fieldInfos = null;
            int n = clsShapeFile.readAllRecords(path, ref records, false, ref fieldInfos);

            Assert.Equal(2, n);
            Assert.Equal(new[] { "市町村名", "地番" }, new[] { fieldInfos[0].name, fieldInfos[1].name });
            Assert.Equal(20, fieldInfos[0].length);
            Assert.Equal(clsShapeFile._POLYGON, records[1].type);
            Assert.Equal(triangle, records[1].points[0].points);
            Assert.Equal(square, records[0].points[0].points);
            Assert.Equal("千代田区", records[0].Attributes[0].Trim());
            Assert.Equal("２番地", records[1].Attributes[1].Trim());
        }
    }
}
