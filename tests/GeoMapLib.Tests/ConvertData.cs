// 変換ジョブのテスト入力: 平面直角座標（9系）の区画を既知の回転・平行移動で任意座標に移した Shapeファイルと住所表
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using GeoMapLib;

namespace GeoMapLib.Tests
{
    /// <summary>
    /// The constructor builds twelve zone 9 parcels, their images in a local frame, their addresses
    /// and a second ring for parcel 1; WriteShape writes the local shapes and WriteTable writes a
    /// table derived from the plane ones.
    /// </summary>
    public class ConvertData
    {
        public const int NumParcels = 12;
        public static readonly string[] Fields = { "ID", "市町村名", "大字名", "丁目名", "小字名", "地番", "支号" };
        public stXY[][] plane = new stXY[NumParcels][];  // 平面座標 (x=Y東向き, y=X北向き)
        public stXY[][] local = new stXY[NumParcels][];  // 任意座標
        public string[] addresses = new string[NumParcels];
        public stXY[] islandPlane, islandLocal;          // 1 番目の区画の飛び地（2 つ目のパート）

        public ConvertData()
        {
            // Worked example: corner (-6000, -35400) minus t is (120.5, 10.25), and rotating that
            // by -25° gives local (113.54, -41.64).
            double theta = 25 * Math.PI / 180, tx = -6120.5, ty = -35410.25;
            // plane = R·local + t の逆変換
            Func<stXY[], stXY[]> toLocal = ps => ps.Select(p => new stXY(
                Math.Cos(theta) * (p.x - tx) + Math.Sin(theta) * (p.y - ty),
                -Math.Sin(theta) * (p.x - tx) + Math.Cos(theta) * (p.y - ty))).ToArray();
            for (int i = 0; i < NumParcels; i++)
            {
                // Parcels form 4 columns spaced 45 m eastward and 3 rows spaced 38 m northward;
                // for i = 5 the start corner is (-5955, -35362).
                double x0 = -6000 + (i % 4) * 45.0, y0 = -35400 + (i / 4) * 38.0;
                // Each ring closes by repeating its first point and runs north, east, then south,
                // which is clockwise, the order shapefiles use for outer rings.
                plane[i] = new[] { new stXY(x0, y0), new stXY(x0, y0 + 25), new stXY(x0 + 35, y0 + 28), new stXY(x0 + 33, y0), new stXY(x0, y0) };
                local[i] = toLocal(plane[i]);
                addresses[i] = "千代田区丸の内一丁目" + (i + 1) + "番1";
            }
            // The island is a 10 m square lying 20 to 30 m south of parcel 1's southern edge at y
            // = -35400.
            islandPlane = new[] { new stXY(-5990, -35430), new stXY(-5990, -35420), new stXY(-5980, -35420), new stXY(-5980, -35430), new stXY(-5990, -35430) };
            islandLocal = toLocal(islandPlane);
        }

        /// <summary>入力 Shapeファイルを書く。fields の名前で属性列を作り、最後に図形の無いレコードを置く</summary>
        public void WriteShape(string path, string[] fields, string projection)
        {
            var records = Enumerable.Range(0, NumParcels).Select(i =>
                Shapes.Polygon(local[i], new[] { (i + 1).ToString(), "千代田区", "丸の内", "一丁目", "", (i + 1) + "番", "1" }))
                .Concat(new[] { Shapes.Polygon(null, "13", "千代田区", "丸の内", "一丁目", "", "13番", "1") }).ToArray();
            var island = Shapes.Polygon(islandLocal).points[0];
            var first = records[0];
            // Parcel 1 gets two parts, and its bounding box is widened so that the record's box
            // encloses the island as well as the main ring.
            first.points = new[] { first.points[0], island };
            first.numParts = 2;
            first.xMin = Math.Min(first.xMin, island.minX); first.yMin = Math.Min(first.yMin, island.minY);
            first.xMax = Math.Max(first.xMax, island.maxX); first.yMax = Math.Max(first.yMax, island.maxY);
            Shapes.Write(path, fields.Select(f => Shapes.Field(f, 20)).ToArray(), records, projection);
        }

        /// <summary>住所表（CSV）を書く。区画の頂点平均の緯度経度を、level 列は levels(i) で</summary>
        public void WriteTable(string path, Func<int, string> levels)
        {
            var gauss = new clsGaussKruger(Const.GRS80);
            var lines = Enumerable.Range(0, NumParcels).Select(i =>
            {
                // The average includes the repeated closing point, so the first corner counts
                // twice; parcel 1 gives (-5986.4, -35389.4).
                double mx = plane[i].Average(p => p.x), my = plane[i].Average(p => p.y);
                // The library's x is northing, so my goes first; 36°, 139.83333333333334 and
                // 0.9999 are the zone 9 origin and scale, as in clsHeimenChokkaku(9).
                gauss.xy2latlon(36.0, 139.83333333333334, 0.9999, my, mx, out double lat, out double lon);
                return addresses[i] + "," + lat.ToString("R", CultureInfo.InvariantCulture) + ","
                    + lon.ToString("R", CultureInfo.InvariantCulture) + "," + levels(i);
            }).ToList();
            // This address is a prefix of every parcel address, so under the geocoder's
            // longest-prefix rule an address missing from the table still matches this row, at
            // level 2.
            lines.Add("千代田区,35.69,139.75,2");
            File.WriteAllLines(path, lines, new UTF8Encoding(false));
        }
    }

    /// <summary>ジオコーダーの代役を別プロセスで起動する</summary>
    public sealed class GeocoderProcess : IDisposable
    {
        private readonly Process m_process;
        public readonly string baseUrl;

        public GeocoderProcess(string tablePath)
        {
            int port = Shapes.FreeLoopbackPort();
            string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "geocoder.exe");
            m_process = Process.Start(new ProcessStartInfo("mono", "\"" + exe + "\" " + port + " \"" + tablePath + "\"")
            { UseShellExecute = false, RedirectStandardOutput = true });
            // Blocks until the child prints its first line, which the geocoder writes only after
            // its listener has started, so requests can be sent as soon as the constructor
            // returns.
            if (!m_process.StandardOutput.ReadLine().StartsWith("listening"))
                throw new Exception("geocoder did not start");
            baseUrl = "http://127.0.0.1:" + port;
        }

        public void Dispose()
        {
            if (!m_process.HasExited) m_process.Kill();
            m_process.WaitForExit();
        }
    }
}
