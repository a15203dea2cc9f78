/*
 * Fits a shapefile drawn in local coordinates onto one plane-grid zone. The convert handler reads
 * the records and the zone number, then samples up to 20 features and geocodes an address built
 * from each one's attributes. Each sample that both geocoders accept is projected by latlon2Heimen
 * and paired with the feature's local center. GetAffineTransformation fits a 3×3 matrix to those
 * pairs by least squares, and shapeCopy rewrites every record through that matrix. The helper
 * methods return a negative code on failure, and -100 when they caught an exception.
 */
using System;
using System.IO;
using System.Net;
using System.Windows.Forms;

using GeoMapLib;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using MathNet.Numerics.LinearAlgebra;
namespace shapeMove
{
    public partial class Form1 : Form
    {
        string yahooId = "YOUR_YAHOO_APP_ID";
        string googleId = "YOUR_GOOGLE_API_KEY";
        /// <summary>
        /// Holds one origin per zone, indexed by zoneNumber - 1, so there are 19 rows to match the
        /// 1..19 range check; latlon2Heimen passes column 1 as x0 and column 0 as y0.
        /// </summary>
        double[,] zoneOrigin = {
                { 129.5, 33.0 },
                { 131.0, 33.0 },
                { 132.16666666666666,36.0 },
                { 133.5, 33.0 },
                { 134.33333333333334,36.0 },
                { 136.0, 36.0 },
                { 137.16666666666666,36.0 },
                { 138.5, 36.0 },
                { 139.83333333333334, 36.0 },
                { 140.83333333333334, 40.0 },
                { 140.25,44.0 },
                { 142.25, 44.0},
                { 144.25,44.0 },
                { 142.0, 26.0 },
                { 127.5, 26.0 },
                { 124.0, 26.0 },
                { 131.0, 26.0 },
                { 136.0, 20.0 },
                { 154.0, 26.0 } };

        public Form1()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Runs the whole conversion, and every failure ends it with a message box. The output path
        /// must be chosen before any file is read. Any exception thrown inside is shown as text
        /// rather than propagated.
        /// </summary>
        private void buttonConvert_Click(object sender, EventArgs e)
        {
            clsShapeFile.stFieldInfo[] fieldInfos = null;
            try
            {
                int ret;
                string inFilePath = GeoMapLib.Util.getOpenFilePath("", @"d:", "", "*.shp|*.shp", true);
                if (inFilePath == "")
                    return;
                string folderPath = Path.GetDirectoryName(inFilePath);
                string outFilePath = GeoMapLib.Util.getSaveFilePath("", folderPath, "*.*|*.*");
                if (outFilePath == "")
                    return;
                clsShapeFile.clsRecord[] records = new clsShapeFile.clsRecord[0];
                int numRecords = clsShapeFile.readAllRecords(inFilePath, ref records, false, ref fieldInfos);
                if (numRecords < 0)
                {
                    MessageBox.Show("Shape File　リードエラー");
                    return;
                }
                string inProjectionInfo;
                ret = clsShapeFile.getProjectionInfo(inFilePath, out inProjectionInfo);
                if (ret < 0)
                {
                    MessageBox.Show("Shape File：Projection リードエラー");
                    return;
                }
                string zone = "2000_Japan_Zone";
                // The zone number is read from the projection text that follows this marker,
                // skipping the one separator character after it.
                int pos = inProjectionInfo.IndexOf(zone);
                if (pos < 0)
                {
                    MessageBox.Show("Shape File：Zone リードエラー");
                    return;
                }
                int zoneNumber = -1;
                // If TryParse fails it sets zoneNumber to 0, so unparsable text is rejected by the
                // range check that follows.
                int.TryParse(inProjectionInfo.Substring(pos + zone.Length + 1), out zoneNumber);
                if (zoneNumber < 1 || zoneNumber > 19)
                {
                    MessageBox.Show("Shape File：Zone Number リードエラー");
                    return;
                }
                int numFields = fieldInfos.Length;
                int namePos = -1;
                for (int i = 0; i < numFields; i++)
                {
                    // The address is read from this column and the five after it, so the match
                    // fixes where the address fields start.
                    if (fieldInfos[i].name == "市町村名")
                    {
                        namePos = i;
                        break;
                    }
                }

                if (namePos < 0)
                {
                    MessageBox.Show("Shapeファイルに「市町村名」のカラムがありません。");
                    return;
                }
                // Samples are spread evenly across the file, for example 95 records give space 4
                // and sample indices 0, 4, …, 76. A file with no records gets no samples and ends
                // with the reference-point message below.
                int numPoints = 20;
                if (numRecords < numPoints)
                    numPoints = numRecords;
                int space = numPoints > 0 ? numRecords / numPoints : 0;
                stXY[] srcPoint = new stXY[numPoints];
                stXY[] dstPoint = new stXY[numPoints];

                int numAccepted = 0;
                for (int i = 0; i < numPoints; i++)
                {
                    int srcP = i * space;
                    clsPoints[] points = records[srcP].points;
                    // A record without a shape (a null record) gives no sample.
                    if (points == null)
                    {
                        dstPoint[i].x = double.NaN;
                        continue;
                    }
                    // Only the first part of the record is used, and its center becomes the
                    // local-coordinate side of the pair.
                    clsPoints point0 = points[0];
                    point0.calcCenterMinMax();
                    srcPoint[i] = new stXY(point0.centerX, point0.centerY);
                    string address = "";
                    // Joins the non-blank values of six consecutive columns into one address
                    // string. A blank or missing sixth column discards the whole address even when
                    // earlier columns held text.
                    for (int j = 0; j < 6; j++)
                    {
                        string add = namePos + j < records[srcP].Attributes.Length ? records[srcP].Attributes[namePos + j].Trim() : "";
                        if (string.IsNullOrEmpty(add))
                        {
                            if (j == 5)
                            {
                                address = "";
                                break;
                            }
                            continue;
                        }
                        else
                        {
                            address = address + add;
                        }
                    }
                    if (address == "")
                    {
                        // A NaN in dstPoint[i].x marks a rejected sample, and the matrix-building
                        // loop skips those entries.
                        dstPoint[i].x = double.NaN;
                    }
                    else
                    {
                        double lat1, lon1;
                        double lat2, lon2;
                        ret = yahooGeocoder(yahooId, address, out lat1, out lon1);
                        // Levels below 5 are rejected; googleGeocoder reports 6 on any hit and
                        // -100 or 0 on failure, so for it this check only tests for a result.
                        if (ret < 5)
                        {
                            dstPoint[i].x = double.NaN;
                            continue;
                        }
                        ret = googleGeocoder(googleId, address, out lat2, out lon2);
                        if (ret < 5)
                        {
                            dstPoint[i].x = double.NaN;
                            continue;
                        }
                        // Both services must agree within 0.0001 degrees in latitude and in
                        // longitude, otherwise the sample is dropped.
                        double tolerance = 0.0001;
                        if (Math.Abs(lat2 - lat1) > tolerance || Math.Abs(lon2 - lon1) > tolerance)
                        {
                            dstPoint[i].x = double.NaN;
                            continue;
                        }
                        // The mean of the two agreeing positions is the point that gets projected.
                        double lat = (lat2 + lat1) / 2.0;
                        double lon = (lon2 + lon1) / 2.0;
                        double planeX;
                        double planeY;
                        ret = latlon2Heimen(lat, lon, zoneNumber, out planeX, out planeY);
                        if (ret < 0)
                        {
                            dstPoint[i].x = double.NaN;
                            continue;
                        }
                        // The projection outputs are stored swapped, so the fitted transform maps
                        // the source (x, y) onto (planeY, planeX).
                        dstPoint[i].x = planeY;
                        dstPoint[i].y = planeX;
                        // numAccepted counts the accepted pairs and sets the row count of the matrices
                        // built below.
                        numAccepted++;
                    }
                }
                // Fitting an affine transform needs at least three reference points.
                if (numAccepted < 3)
                {
                    MessageBox.Show("有効な参照点の検索ができません。");
                    return;
                }
                // Each accepted pair becomes one row: x holds local coordinates and y holds plane
                // coordinates, and both keep the sample order.
                Matrix<double> x = Matrix<double>.Build.Dense(numAccepted, 2);
                Matrix<double> y = Matrix<double>.Build.Dense(numAccepted, 2);
                int cnt = 0;
                for (int i = 0; i < numPoints; i++)
                {
                    if (double.IsNaN(dstPoint[i].x))
                        continue;
                    x[cnt, 0] = srcPoint[i].x;
                    x[cnt, 1] = srcPoint[i].y;

                    y[cnt, 0] = dstPoint[i].x;
                    y[cnt, 1] = dstPoint[i].y;
                    cnt++;
                }

                Matrix<double> matrix = GetAffineTransformation(x, y);
                ret = shapeCopy(inFilePath, outFilePath, matrix);
                if (ret == 0)
                {
                    MessageBox.Show("ファイル変換が正常に終了しました。");
                }
                else
                {
                    MessageBox.Show("ファイル変換に失敗しました");
                }

            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.ToString());
            }
        }
        /// <summary>
        /// Copies a shapefile and passes every vertex of each record's parts through matrix as
        /// the row vector [x y 1]. Headers are written first with the input bounds, then rewritten
        /// once all records are done. Returns 0 on success, -1 if a record read or write fails, and
        /// -100 on an exception.
        /// </summary>
        private int shapeCopy(string sourceFileName, string destFileName, Matrix<double> matrix)
        {
            int ret;
            int recordNum, dbfRecordNum, recordLength, numFields;
            double xMin, yMin, xMax, yMax;
            clsShapeFile.stFieldInfo[] fieldInfos = null;
            DateTime date;
            clsShapeFile.clsRecord record = null;
            clsShapeFile inShp = new clsShapeFile();
            clsShapeFile outShp = new clsShapeFile();
            try
            {
                inShp.open(sourceFileName, false);
                outShp.open(destFileName, true);

                inShp.getShpHeader(out _, out recordNum, out xMin, out yMin, out xMax, out yMax,
                    out double zMin, out double zMax, out double mMin, out double mMax);
                inShp.getDbfHeader(out date, out dbfRecordNum, out recordLength, out numFields, out fieldInfos);
                // These first header writes only fill the space the headers need; the closing
                // writes after the loop replace them with the new bounds.
                outShp.setShpHeader(-1, recordNum, xMin, yMin, xMax, yMax, zMin, zMax, mMin, mMax);
                outShp.setShxHeader(-1, recordNum, xMin, yMin, xMax, yMax, zMin, zMax, mMin, mMax);
                outShp.setDbfHeader(date, dbfRecordNum, numFields, fieldInfos);
                outShp.write3Headers();

                // Starting from the opposite extremes lets the first record set all four bounds.
                xMin = double.MaxValue;
                yMin = double.MaxValue;
                xMax = double.MinValue;
                yMax = double.MinValue;
                int numRecords = inShp.getShxNumRecords();
                for (int i = 0; i < numRecords; i++)
                {
                    ret = inShp.readRecord(out record);
                    if (ret < 0)
                        return (-1);

                    clsPoints[] points = record.points;
                    // Every part (an island or a hole as well as the outline) is moved, and the
                    // record's extent covers all of them.
                    for (int p = 0; p < record.numParts; p++)
                    {
                        clsPoints part = points[p];

                        for (int j = 0; j < part.numPoints; j++)
                        {
                            stXY point = part.points[j];
                            // Appending a 1 turns the point into [x y 1], so the third row of the
                            // matrix acts as the translation.
                            Matrix<double> m1 = Matrix<double>.Build.DenseOfArray(new double[,] { { point.x, point.y } });
                            Matrix<double> m1T = m1.Append(Matrix<double>.Build.Dense(m1.RowCount, 1, 1.0));
                            Matrix<double> m2 = m1T * matrix;
                            part.points[j].x = m2.At(0, 0);
                            part.points[j].y = m2.At(0, 1);

                        }
                        // The bounds are recomputed after the vertices move, because each record and
                        // the file header both store an extent.
                        part.calcCenterMinMax();
                        if (xMin > part.minX)
                            xMin = part.minX;
                        if (yMin > part.minY)
                            yMin = part.minY;
                        if (xMax < part.maxX)
                            xMax = part.maxX;
                        if (yMax < part.maxY)
                            yMax = part.maxY;
                        record.xMax = p == 0 ? part.maxX : Math.Max(record.xMax, part.maxX);
                        record.xMin = p == 0 ? part.minX : Math.Min(record.xMin, part.minX);
                        record.yMax = p == 0 ? part.maxY : Math.Max(record.yMax, part.maxY);
                        record.yMin = p == 0 ? part.minY : Math.Min(record.yMin, part.minY);
                    }

                    ret = outShp.writeRecord(ret, record);
                    if (ret < 0)
                        return (-1);
                }
                outShp.writeDbfEof();
                // The headers are rewritten with the transformed extent. The dbf record count
                // comes from the shx index.
                outShp.setShpHeader(-1, recordNum, xMin, yMin, xMax, yMax, zMin, zMax, mMin, mMax);
                outShp.setShxHeader(-1, recordNum, xMin, yMin, xMax, yMax, zMin, zMax, mMin, mMax);
                outShp.setDbfHeader(date, numRecords, numFields, fieldInfos);
                outShp.write3Headers();
                inShp.close();
                outShp.close();
                string sPrj = Path.ChangeExtension(sourceFileName, "prj");
                if (!File.Exists(sPrj))
                {
                    MessageBox.Show("投影法ファイルがありません");
                }
                string dPrj = Path.ChangeExtension(destFileName, "prj");
                // The output gets the input's projection file, because the transform maps onto the
                // same zone the input declared.
                File.Copy(sPrj, dPrj, true);
                return 0;
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.ToString());
                return -100;
            }
            finally
            {
                // A failed record or an exception must not leave either shapefile open.
                inShp.close();
                outShp.close();
            }
        }

        /// <summary>
        /// Queries the Yahoo geocoder and returns the first feature's AddressMatchingLevel. Returns
        /// 0 when there are no features, and -100 on any exception. lat and lon remain 0 unless
        /// parsing succeeds.
        /// </summary>
        private int yahooGeocoder(string apiKey, string address, out double lat, out double lon)
        {
            int matchLevel = 0;
            lat = 0.0;
            lon = 0.0;
            try
            {
                string url = Properties.Settings.Default.yahooGeocoderUrl + "?appid=" + apiKey + "&query=" + address + "&output=json";
                using (WebClient wc = new WebClient())
                {
                    // JSONデータ取得
                    string json = wc.DownloadString(url);
                    JObject jsonObj = JObject.Parse(json);
                    JArray features = (JArray)jsonObj["Feature"];

                    if (features.Count == 0)
                        return matchLevel;

                    int.TryParse((string)features[0]["Property"]["AddressMatchingLevel"], out matchLevel);
                    // Coordinates arrive as one "lon,lat" string, so index 0 is longitude and
                    // index 1 is latitude.
                    string[] geo = ((string)jsonObj["Feature"][0]["Geometry"]["Coordinates"]).Split(',');
                    double.TryParse(geo[0], out lon);
                    double.TryParse(geo[1], out lat);
                }
                return matchLevel;
            }
            catch (Exception exception)
            {
                return -100;
            }
        }

        /// <summary>
        /// Queries the Google geocoder and reads the first result's location. It has no matching
        /// level, so a fixed level of 6 is reported for any result, 0 when there are none, and -100
        /// on an exception.
        /// </summary>
        private int googleGeocoder(string apiKey, string address, out double lat, out double lon)
        {
            int matchLevel = 0;
            lat = 0.0;
            lon = 0.0;
            try
            {
                string url = Properties.Settings.Default.googleGeocoderUrl + "?key=" + apiKey + "&address=" + address;
                using (WebClient wc = new WebClient())
                {
                    // JSONデータ取得
                    string json = wc.DownloadString(url);
                    JObject jsonObj = JObject.Parse(json);
                    JArray results = (JArray)jsonObj["results"];

                    if (results.Count == 0)
                        return matchLevel;

                    string sLat = (string)results[0]["geometry"]["location"]["lat"];
                    string sLon = (string)results[0]["geometry"]["location"]["lng"];
                    double.TryParse(sLon, out lon);
                    double.TryParse(sLat, out lat);
                    matchLevel = 6;
                }
                return matchLevel;
            }
            catch (Exception exception)
            {
                return -100;
            }
        }

        /// <summary>
        /// Projects a latitude and longitude onto plane coordinates for the given zone by calling
        /// clsGaussKruger.latlon2xy with the origin from zoneOrigin. Returns -1 for a zone outside
        /// 1..19 and -100 on an exception; any other value is the code from latlon2xy.
        /// </summary>
        private int latlon2Heimen(double lat, double lon, int zoneNumber, out double x, out double y)
        {
            x = 0.0;
            y = 0.0;
            try
            {
                if (zoneNumber < 1 || zoneNumber > 19)
                    return -1;
                clsGaussKruger gaussKruger = new clsGaussKruger(0);
                double x0 = zoneOrigin[zoneNumber - 1, 1];
                double y0 = zoneOrigin[zoneNumber - 1, 0];
                return gaussKruger.latlon2xy(x0, y0, 0.9999, lat, lon, out x, out y);
            }
            catch (Exception exception)
            {
                return -100;

            }
        }

        // Affine変換行列を求める
        Matrix<double> GetAffineTransformation(Matrix<double> src, Matrix<double> dest)
        {
            // Both sides gain a column of ones, making each n×3 matrix hold rows of the form [x y
            // 1].
            Matrix<double> srcT = src.Append(Matrix<double>.Build.Dense(src.RowCount, 1, 1.0));
            Matrix<double> destT = dest.Append(Matrix<double>.Build.Dense(dest.RowCount, 1, 1.0));

            // These are the least-squares normal equations: M = (AᵀA)⁻¹AᵀB gives the 3×3 M that
            // minimises the error of A·M ≈ B. If all points lie on one line, AᵀA is singular.
            Matrix<double> en1 = srcT.Transpose() * srcT;
            Matrix<double> en2 = srcT.Transpose() * destT;

            // Example: if every destination point equals its source point plus (10, 20), M has
            // rows [1 0 0], [0 1 0] and [10 20 1], which is the form shapeCopy applies.
            return en1.Inverse() * en2;
        }

        private void buttonTest_Click(object sender, EventArgs e)
        {
        }

    }
}
