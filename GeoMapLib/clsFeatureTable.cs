/*
 * Holds a table of map features in memory. Each record pairs a string array of attribute values
 * with an optional clsGeoLines geometry, and the table keeps attribute names, a bounding box, a
 * time span and display settings alongside. A table is built from a point list, an array of lines,
 * a DataGridView or a saved file, or it is filled record by record through add; setMinMax or
 * finalize then brings the derived bounds and times up to date. The records array is a growable
 * buffer whose live part is the first m_numRecords slots, so record loops stop at that count and
 * not at the array length. Most methods catch any exception, show it through Util.MsgBox and
 * return -1 or null instead of throwing.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Drawing;

namespace GeoMapLib
{
    /// <summary>
    /// Marked serializable because save and load write and read the whole object graph with
    /// BinaryFormatter, so every type reachable from its fields must also be serializable.
    /// </summary>
    [Serializable]
    public class clsFeatureTable
    {
        /// <summary>
        /// One row of the table. It is serializable for the same BinaryFormatter round-trip, and it
        /// is a reference type, so tables that copy records share them.
        /// </summary>
        [Serializable]
        public class clsRecord
        {
            /// <summary>
            /// Values are indexed by attribute column. A null element is an empty cell, which
            /// getAttributes and search treat as "". The whole array is null for tables built from
            /// bare lines.
            /// </summary>
            public string[] attributes;
            public clsGeoLines geometry;
            /// <summary>
            /// Every constructor call in this class passes 0 here.
            /// </summary>
            public int aux;

            public clsRecord(string[] attributes, clsGeoLines geometry, int aux)
            {
                this.attributes = attributes;
                this.geometry = geometry;
                this.aux = aux;
            }

        }

        public enum Kind
        {
            NotSpecified,
            SearchedRoute,
            GpsData,
            Statistics,
            Voronoi
        }

        public enum GeometryType
        {
            NotSpecified,
            Point,
            Line,
            Polygon,
            PointLine
        }

        /// <summary>
        /// Comparison chosen in search. Max and Min ignore the search value, and Contains and
        /// NotContains work on text only.
        /// </summary>
        public enum enumSearchMode
        {
            Equal,
            Greater,
            Less,
            Max,
            Min,
            Contains,
            NotContains
        }

        private string m_tableName;
        private Kind m_tableKind;
        /// <summary>
        /// Count of live records. It can be smaller than m_records.Length, which is the allocated
        /// capacity, because add grows the array in steps of 100.
        /// </summary>
        private int m_numRecords;
        /// <summary>
        /// Normally equals m_attributeNames.Length. addColumn and finalize keep the two in step.
        /// </summary>
        private int m_numAttributes;
        private string[] m_attributeNames;
        private clsRecord[] m_records;
        private GeometryType m_geometryType;
        /// <summary>
        /// Derived from record geometries by setMinMax, so it goes stale when geometry changes
        /// unless that method is called again.
        /// </summary>
        private stGeoMinMax m_minMax;
        /// <summary>
        /// The default DateTime (year 1) means no time span. getSelectedFeatureTable checks Year
        /// &gt; 1 to decide whether to carry times over.
        /// </summary>
        private DateTime m_startTime;
        private DateTime m_endTime;
        private string m_labelAttributeName;
        private clsDispSpec m_dispSpec;
        private string[] m_parameters;
        private string m_comment;

        public string tableName { get { return m_tableName; } set { m_tableName = value; } }
        public Kind tableKind { get { return m_tableKind; } set { m_tableKind = value; } }
        public int numRecords { get { return m_numRecords; } set { m_numRecords = value; } }
        public int numAttributes { get { return m_numAttributes; } set { m_numAttributes = value; } }
        public string[] attributeNames { get { return m_attributeNames; } set { m_attributeNames = value; } }
        public clsRecord[] records { get { return m_records; } set { m_records = value; } }
        public GeometryType geomType { get { return m_geometryType; } set { m_geometryType = value; } }
        public stGeoMinMax minMax { get { return m_minMax; } set { m_minMax = value; } }
        public DateTime startTime { get { return m_startTime; } set { m_startTime = value; } }
        public DateTime endTime { get { return m_endTime; } set { m_endTime = value; } }
        public string labelAttributeName { get { return m_labelAttributeName; } set { m_labelAttributeName = value; } }
        public clsDispSpec dispSpec { get { return m_dispSpec; } set { m_dispSpec = value; } }
        public string[] parameters { get { return m_parameters; } set { m_parameters = value; } }
        public string comment { get { return m_comment; } set { m_comment = value; } }


        /// <summary>
        /// Empty table with zero capacity. The first add grows the array to 100 slots.
        /// </summary>
        public clsFeatureTable()
        {
            m_records = new clsRecord[0];
            m_numRecords = 0;
        }

        /// <summary>
        /// Preallocates capacity only; the record count starts at 0 and grows through add. A
        /// requested size below 1 falls back to 100, so numRecords 0 gives a 100-slot buffer.
        /// </summary>
        public clsFeatureTable(int numRecords, string[] attributeNames)
        {
            int n = (numRecords >= 1 ? numRecords : 100);
            m_records = new clsRecord[n];
            m_attributeNames = attributeNames;
            m_numRecords = 0;
            // A null name list is kept as null and counts as zero attributes.
            m_numAttributes = (attributeNames == null ? 0 : attributeNames.Length);
        }

        /// <summary>
        /// Builds a one-record line table whose single attribute column "name" holds the given name
        /// and whose geometry is one line made from the points. The label attribute is set to that
        /// column so the name is what gets shown.
        /// </summary>
        public clsFeatureTable(string tableName, string name, clsPoints points)
        {
            try
            {
                clsGeoLines geom = new clsGeoLines();
                clsGeoLine line = new clsGeoLine();
                // setNumPoints sizes the line before loadPoints copies the points into it.
                int n = points.numPoints;
                line.setNumPoints(n);
                line.loadPoints(points);
                geom.addLine(line);

                string[] attributes = new string[] { name };
                clsRecord rec = new clsRecord(attributes, geom, 0);
                m_tableName = tableName;
                m_numRecords = 1;
                m_numAttributes = 1;
                m_attributeNames = new string[1] { "name" };
                m_records = new clsRecord[1] { rec };
                m_labelAttributeName = m_attributeNames[0];
                m_dispSpec = null;
                m_comment = "";
                m_geometryType = GeometryType.Line;
                // Computes the bounding box from the single line just added.
                setMinMax();
            }
            catch (Exception ex)
            {
                // On failure the message is shown and the table keeps whatever fields were already
                // set.
                Util.MsgBox(ex.ToString());
            }
        }

        /// <summary>
        /// Chaining to the parameterless constructor first gives an empty, usable table, so a
        /// failed load leaves zero records rather than null arrays.
        /// </summary>
        public clsFeatureTable(string filePath) : this()   // 読めなければ空の表
        {
            load(filePath);
        }

        /// <summary>
        /// Makes one record per line with no attributes at all (attributes and attributeNames are
        /// null), and stores the given width and color in a new display spec.
        /// </summary>
        public clsFeatureTable(clsGeoLine[] lines, int lineWidth, Color lineColor)
        {
            try
            {
                int n = lines.Length;
                m_records = new clsRecord[n];
                for (int i = 0; i < n; i++)
                {
                    // Each line gets its own clsGeoLines wrapper, so records can be updated or
                    // deleted one at a time.
                    clsGeoLines gls = new clsGeoLines(lines[i]);
                    m_records[i] = new clsRecord(null, gls, 0);
                }

                m_numRecords = n;
                m_numAttributes = 0;
                m_attributeNames = null;
                m_labelAttributeName = "";
                m_dispSpec = new clsDispSpec();
                m_dispSpec.lineColor = lineColor;
                m_dispSpec.lineWidth = lineWidth;
                m_comment = "";
                m_geometryType = GeometryType.Line;
                setMinMax();
            }
            catch (Exception ex)
            {
                Util.MsgBox(ex.ToString());
            }
        }

        /// <summary>
        /// Attribute-only table: -1 as latlonIndex means no column is read as coordinates and every
        /// geometry stays null.
        /// </summary>
        public clsFeatureTable(DataGridView dgView, bool selectedOnly)
        {
            makeFeatureTable(dgView, selectedOnly, -1);
        }
        
        public clsFeatureTable(DataGridView dgView, bool selectedOnly, int latlonIndex)
        {
            makeFeatureTable(dgView, selectedOnly, latlonIndex);
        }

        /// <summary>
        /// データグリッドビューからFeatureTableを作る
        /// </summary>
        /// <param name="dgView">データグリッドビュー</param>
        /// <param name="selectedOnly">選択された行だけを作るか</param>
        /// <param name="latlonIndex">緯度経度属性のインデックス（負はジオメトリ情報なし</param>
        public void makeFeatureTable(DataGridView dgView, bool selectedOnly, int latlonIndex)
        {
            double lat;
            double lon;
            try
            {
                // 属性名
                int nAttr = dgView.ColumnCount;
                m_attributeNames = new string[nAttr];
                for (int c = 0; c < nAttr; c++)
                {
                    m_attributeNames[c] = dgView.Columns[c].HeaderCell.Value.ToString().Trim();
                }
                m_numAttributes = nAttr;

                // 各行
                int nRow = dgView.RowCount - 1;
                // In selected mode the records follow the order of the SelectedRows collection,
                // which need not match the on-screen order.
                if (selectedOnly) nRow = dgView.SelectedRows.Count;
                m_records = new clsRecord[nRow];
                m_numRecords = nRow;
                // g is reset on every branch below, so a row never inherits the previous row's
                // point.
                clsGeoLines g = null;
                for (int r = 0; r < nRow; r++)
                {
                    DataGridViewRow row;
                    if (selectedOnly) row = dgView.SelectedRows[r]; else row = dgView.Rows[r];

                    // セルの値を取得する
                    string[] attrs = new string[nAttr];
                    for (int c = 0; c < nAttr; c++)
                    {
                        // A skipped cell leaves its slot null, which later readers treat as an
                        // empty value.
                        if (row.Cells[c] == null) continue;
                        DataGridViewCell cell = row.Cells[c];
                        if ((cell == null) || (cell.Value == null)) continue;
                        attrs[c] = cell.Value.ToString();
                    }

                    // The coordinate cell must hold exactly two numbers separated by one comma,
                    // latitude first: "35.6,139.7" gives lat 35.6, lon 139.7. An empty cell, one
                    // value, three parts or a non-number gives a record with null geometry instead
                    // of an error.
                    if (latlonIndex >= 0)
                    {
                        // 緯度経度フィールドがある
                        // データ取得と形式チェック
                        if (string.IsNullOrEmpty(attrs[latlonIndex])) g = null;
                        else
                        {
                            string[] s = attrs[latlonIndex].Split(',');
                            if (s.Length != 2) g = null;
                            else
                            {
                                // double.TryParse without a culture uses the current culture's
                                // number format.
                                if (double.TryParse(s[0], out lat) && double.TryParse(s[1], out lon))
                                {
                                    g = new clsGeoLines(lat, lon);
                                }
                                else g = null;
                            }
                        }
                    }
                    else
                    {
                        // 緯度経度フィールドがない
                        g = null;
                    }
                   
                    // aux is always 0 here. Bounds are not computed, so setMinMax must be called
                    // before minMax is used.
                    m_records[r] = new clsRecord(attrs, g, 0);
                }
            }
            catch (Exception ex)
            {
                // An exception, such as a null header cell, shows a message and leaves the table
                // partly built with nulls in the unfilled record slots.
                Util.MsgBox(ex.ToString());
            }
        }

        /// <summary>
        /// 新規レコードを追加
        /// </summary>
        /// <param name="attributes">属性データ</param>
        /// <param name="geometry">位置（空間）データ</param>
        /// <returns>新規レコードのインデックス（通し番号）</returns>
        public int add(string[] attributes, clsGeoLines geometry)
        {
            try
            {
                // When the buffer is full it grows by 100 slots: a table holding 100 records in
                // 100 slots becomes 200 slots, so most adds avoid a reallocation.
                if (m_records.Length == m_numRecords)
                {
                    // レコード配列のリサイズ
                    Array.Resize(ref m_records, m_numRecords + 100);
                }

                m_records[m_numRecords] = new clsRecord(attributes, geometry, 0);
                // Returns the slot just filled and then increments the count. The first add to an
                // empty table returns 0 and leaves numRecords at 1.
                return m_numRecords++;
            }
            catch (Exception ex)
            {
                Util.MsgBox(ex.ToString());
                return -1;
            }
        }

        /// <summary>
        /// 新規属性を追加（カラムを１つ足す）
        /// </summary>
        /// <param name="attributeName">追加する属性名</param>
        /// <returns>新規属性のインデックス値</returns>
        public int addColumn(string attributeName)
        {
            try
           {
                m_numAttributes++;
                Array.Resize(ref m_attributeNames, m_numAttributes);
                m_attributeNames[m_numAttributes - 1] = attributeName;
                for (int r = 0; r < m_numRecords; r++)
                {
                    Array.Resize(ref m_records[r].attributes, m_numAttributes);
                }
                // Looks the name up instead of returning numAttributes - 1. If the name already
                // existed, the earlier column's index comes back.
                return getAttributeIndex(attributeName);
            }
            catch (Exception ex)
            {
                Util.MsgBox(ex.ToString());
                return -1;
            }
        }

        /// <summary>
        /// 配列の大きさを、実際のレコード数に合わせる。
        /// </summary>
        public void resize()
        {
            try
            {
                Array.Resize(ref m_records, m_numRecords);
            }
            catch (Exception ex)
            {
                Util.MsgBox(ex.ToString());
            }
        }

        /// <summary>
        /// 矩形範囲の計算
        /// </summary>
        public void setMinMax()
        {
            double minX, minY, maxX, maxY;
            minX = minY = double.MaxValue;
            // With no geometry at all the result stays inverted: minimum at double.MaxValue and
            // maximum at double.MinValue.
            maxX = maxY = double.MinValue;

            for (int i = 0; i < m_numRecords; i++)
            {
                clsGeoLines ls = m_records[i].geometry;
                if (ls == null) continue;
                int n = ls.numLines;
                for (int j = 0; j < n; j++)
                {
                    clsPoints pts = ls.getLine(j);
                    if (minX > pts.minX) minX = pts.minX;
                    if (minY > pts.minY) minY = pts.minY;
                    if (maxX < pts.maxX) maxX = pts.maxX;
                    if (maxY < pts.maxY) maxY = pts.maxY;
                }
            }

            // The constructor receives Y values before X values in each pair.
            m_minMax = new stGeoMinMax(minY, minX, maxY, maxX);
        }

        /// <summary>
        /// よばなくてよい
        /// </summary>
        /// <param name="hasTimeInfo">時間情報があるか</param>
        public void finalize(bool hasTimeInfo)
        {
            try
            {
                m_numAttributes = (m_attributeNames == null ? 0 : m_attributeNames.Length);
                resize();
                setMinMax();
                if (hasTimeInfo) setStartEndTime();
            }
            catch (Exception ex)
            {
                Util.MsgBox(ex.ToString());
            }
        }

        /// <summary>
        /// GPSデータの開始時刻、終了時刻を計算
        /// </summary>
        public void setStartEndTime()
        {
            try
            {
                // A date far in the future seeds the minimum, so any real start time replaces it.
                DateTime startTimeLimit = new DateTime(2100, 1, 1);
                DateTime startTime = startTimeLimit;

                DateTime endTime = new DateTime();
                for (int i = 0; i < m_numRecords; i++)
                {
                    clsGeoLines gl = m_records[i].geometry;
                    if (startTime > gl.startTime) startTime = gl.startTime;
                    if (endTime < gl.endTime) endTime = gl.endTime;
                }

                // If no span was found, as with zero records (start stays at the seed and end at
                // the default), or if start is not before end, both times fall back to the default
                // "no time" value.
                if (startTime < endTime)
                {
                    m_startTime = startTime;
                    m_endTime = endTime;
                }
                else
                {
                    m_startTime = new DateTime();
                    m_endTime = new DateTime();
                }
            }
            catch (Exception ex)
            {
                Util.MsgBox(ex.ToString());
            }
        }

        /// <summary>
        /// 指定されたインデックスのレコードを返す
        /// </summary>
        public clsRecord getRecord(int index)
        {
            if ((index >= 0) &&
                (index < m_numRecords))
                return m_records[index];
            else return null;
        }

        /// <summary>
        /// 指定された属性名のインデックスを返す
        /// </summary>
        public int getAttributeIndex(string attributeName)
        {
            int n = m_attributeNames.Length;
            for (int i = 0; i < n; i++)
            {
                if (attributeName == m_attributeNames[i]) return i;
            }

            return -1;
        }

        /// <summary>
        /// 指定された属性名の属性のすべての値を返す
        /// </summary>
        /// <param name="attributeName">属性名</param>
        /// <returns>すべての属性値の配列</returns>
        public string[] getAttributes(string attributeName)
        {
            try
            {
                int n = getAttributeIndex(attributeName);
                if (n < 0) return null;

                string[] attributes = new string[m_numRecords];
                for (int i = 0; i < m_numRecords; i++)
                {
                    clsRecord rec = m_records[i];
                    if (rec.attributes[n] == null) attributes[i] = ""; else
                        attributes[i] = rec.attributes[n].ToString();
                }
                return attributes;
            }
            catch (Exception ex)
            {
                Util.MsgBox(ex.ToString());
                return null;
            }
        }

        /// <summary>
        /// 入力値で、実際に登場する値のみの配列を返す
        /// </summary>
        /// <param name="attributeName">属性名</param>
        /// <returns>入力値で、実際に登場する値のみの配列</returns>
        public string[] getAttributeExistValues(string attributeName)
        {
            try
            {
                string[] attributes = getAttributes(attributeName);
                if ((attributes == null) || (attributes.Length < 1)) return null;
                // Array.Sort on strings uses the current culture's comparison.
                Array.Sort(attributes);
                int n = attributes.Length;

                string[] existValues = new string[n];
                int cnt = 0;
                // Starting marker that the first sorted value is compared against, so that value
                // is taken unless it equals the marker.
                string old = "fdasfsjlk;sfdj;fdj;";
                for (int i = 0; i < n; i++)
                {
                    string attr = attributes[i];
                    if (attr != old)
                    {
                        existValues[cnt++] = attr;
                        old = attr;
                    }
                }
                // Trims the result to the number of distinct values found.
                Array.Resize(ref existValues, cnt);
                return existValues;
            }
            catch (Exception ex)
            {
                Util.MsgBox(ex.ToString());
                return null;
            }
        }

        /// <summary>
        /// 指定レコードを更新
        /// </summary>
        /// <param name="index">レコードのインデックス（= 通し番号）</param>
        /// <param name="attributes">属性値の新しい内容（null: 更新しない）</param>
        /// <param name="geometry">位置情報の新しい内容（null: 更新しない）</param>
        /// <returns>0: 成功， -1: 失敗</returns>
        public int updateRecord(int index, string[] attributes, clsGeoLines geometry)
        {
            try
            {
                if ((index >= m_numRecords) ||
                    (index < 0)) return -1;
                clsRecord rec = m_records[index];
                if (attributes != null) rec.attributes = attributes;
                if (geometry != null) rec.geometry = geometry;
                return 0;
            }
            catch (Exception ex)
            {
                Util.MsgBox(ex.ToString());
                return -1;
            }
        }

        /// <summary>
        /// 指定レコードを削除
        /// </summary>
        /// <param name="index">レコードのインデックス</param>
        /// <returns>0: 成功， -1: 失敗</returns>
        public int deleteRecord(int index)
        {
            try
            {
                if ((index >= m_numRecords) ||
                    (index < 0)) return -1;
                Util.removeArray(ref m_records, index);
                m_numRecords--;
                setMinMax();
                return 0;
            }
            catch (Exception ex)
            {
                Util.MsgBox(ex.ToString());
                return -1;
            }
        }

        /// <summary>
        /// 選択されたレコードだけを含む新規 FeatureTable を返す
        /// </summary>
        public clsFeatureTable getSelectedFeatureTable(bool[] selected)
        {
            try
            {
                if (selected.Length != m_numRecords) return null;
                int n, i;
                n = 0;
                for (i = 0; i < m_numRecords; i++)
                {
                    if (selected[i]) n++;
                }

                if (n < 1) return null;
                // Capacity is exactly n, so finalize's resize does not reallocate.
                clsFeatureTable table = new clsFeatureTable(n, m_attributeNames);
                // Set directly because records are placed into the table's array below instead of
                // through add.
                table.numRecords = n;
                clsRecord[] records  = table.records;

                n = 0;
                for (i = 0; i < m_numRecords; i++)
                {
                    if (!selected[i]) continue;
                    // The new table holds the same record objects, not copies, so editing a record
                    // through either table changes both.
                    records[n++] = m_records[i];
                }

                // 他のメンバ変数
                table.tableName = m_tableName;
                table.tableKind = m_tableKind;
                table.labelAttributeName = m_labelAttributeName;
                // The display spec object is shared by reference as well.
                table.dispSpec = m_dispSpec;
                table.comment = m_comment;
                table.geomType = m_geometryType;
                // Time info is recomputed only if this table had a real start time, which is known
                // by its year being above the default year 1.
                table.finalize(m_startTime.Year > 1);

                return table;
            }
            catch (Exception ex)
            {
                Util.MsgBox(ex.ToString());
                return null;
            }
        }

        /// <summary>
        /// このクラスをシリアライズしてファイルに保存
        /// </summary>
        /// <param name="filePath">保存先のパス</param>
        /// <returns>0: 保存成功， -1: 保存失敗</returns>
        public int save(string filePath)
        {
            FileStream fs = null;
            try
            {
                fs = new FileStream(filePath, FileMode.Create, FileAccess.Write);
                BinaryFormatter bf = new BinaryFormatter();
                bf.Serialize(fs, this);
                fs.Close();
                return 0;
            }
            catch (Exception ex)
            {
                if (fs != null) fs.Close();
                Util.MsgBox(ex.ToString());
                return -1;
            }
        }

        /// <summary>
        /// ファイルから本クラスを読み込む
        /// バイナリ serialize して出力したファイルのみ読込可（復元する型は clsGeoLinesBinder が許すものに限る）
        /// </summary>
        /// <param name="filePath">バイナリファイルのパス</param>
        /// <returns>0: 読み込み成功， -1: 読み込み失敗</returns>
        public int load(string filePath)
        {
            FileStream fs = null;
            try
            {
                fs = new FileStream(filePath, FileMode.Open, FileAccess.Read);
                BinaryFormatter bf = new BinaryFormatter();
                // The binder decides which types may be created while reading the stream.
                bf.Binder = new clsGeoLinesBinder();
                clsFeatureTable table = (clsFeatureTable)bf.Deserialize(fs);
                m_tableName = table.m_tableName;
                m_tableKind = table.m_tableKind;
                m_numRecords = table.m_numRecords;
                m_numAttributes = table.m_numAttributes;
                m_attributeNames = table.m_attributeNames;
                m_records = table.m_records;
                m_geometryType = table.m_geometryType;
                m_minMax = table.m_minMax;
                m_startTime = table.m_startTime;
                m_endTime = table.m_endTime;
                m_labelAttributeName = table.m_labelAttributeName;
                m_dispSpec = table.m_dispSpec;
                m_parameters = table.m_parameters;
                m_comment = table.m_comment;

                fs.Close();
                return 0;
            }
            catch (Exception ex)
            {
                if (fs != null) fs.Close();
                Util.MsgBox(ex.ToString());
                return -1;
            }
        }

        /// <summary>
        /// 属性情報をデータグリッドビューに表示
        /// </summary>
        /// <param name="dgView">対象ビュー</param>
        /// <param name="showSerialNumber">連番表示（row No)</param>
        public int dispAttributes(DataGridView dgView, bool showSerialNumber)
        {
            return dispAttributes(dgView, showSerialNumber, -1);
        }

        /// <summary>
        /// Rebuilds the grid's columns and rows from this table and returns the number of records
        /// shown. The grid gets one extra blank row at the end, which makeFeatureTable skips when
        /// reading back.
        /// </summary>
        public int dispAttributes(DataGridView dgView, bool showSerialNumber, int numFraction)
        {
            try
            {
                int nColumn = m_numAttributes;
                int iSn;
                // With serial numbers the attributes shift right by one column, and iSn holds that
                // offset.
                if (showSerialNumber) nColumn++;

                dgView.ColumnCount = nColumn;
                if (m_numRecords == 0) dgView.RowCount = 1; else
                    dgView.RowCount = m_numRecords + 1;

                iSn = 0;
                if (showSerialNumber)
                {
                    dgView.Columns[0].HeaderText = "連番";
                    iSn = 1;
                }

                for (int c = 0; c < m_numAttributes; c++)
                {
                    dgView.Columns[c + iSn].HeaderText = m_attributeNames[c];
                }

                string formatStr = "";
                // numFraction sets the most decimals shown, and trailing zeros are dropped. With 2
                // the format is "0.##", so "3.14159" shows as 3.14. Cells that do not parse as
                // numbers are shown unchanged.
                if (numFraction >= 0)
                {
                    formatStr = "0.";
                    for (int i = 0; i < numFraction; i++)
                        formatStr += "#";
                }

                for (int r = 0; r < m_numRecords; r++)
                {
                    DataGridViewRow row = dgView.Rows[r];
                    clsRecord rec = m_records[r];
                    if (showSerialNumber)
                        row.Cells[0].Value = (r + 1).ToString();
                    for (int c = 0; c < m_numAttributes; c++)
                    {
                        string s = "";
                        if (rec.attributes[c] != null)
                        {
                            s = rec.attributes[c].ToString();
                            if (numFraction >= 0)
                            {
                                double d;
                                if (double.TryParse(s, out d))
                                {
                                    s = d.ToString(formatStr);
                                }
                            }
                        }
                        row.Cells[c + iSn].Value = s;
                    }
                }

                return m_numRecords;
            }
            catch (Exception ex)
            {
                Util.MsgBox(ex.ToString());
                return -1;
            }
        }

        /// <summary>
        /// テーブルから条件に一致する項目を探す
        /// </summary>
        /// <param name="columnIndex">属性値のカラムのインデックス</param>
        /// <param name="value">探す値（最大、最小では使わない）</param>
        /// <param name="searchMode">= > < 最大 最小 含む 含まない</param>
        /// <param name="numeric">数値として比較するか</param>
        /// <returns>一致する項目のインデックスの配列</returns>
        public int[] search(int columnIndex, string value, enumSearchMode searchMode, bool numeric)
        {
            try
            {
	            double valueNum = 0;
                double cellNum = 0;
                double max = double.MinValue;
                double min = double.MaxValue;
                string maxStr = "";
                string minStr = "";
                int maxIndex = -1;
                int minIndex = -1;

                int[] found = new int[m_numRecords];
                int numFound = 0;

                // Max and Min ignore the search value, so it is parsed only for the other modes.
                if (numeric && (searchMode != enumSearchMode.Min) && (searchMode != enumSearchMode.Max))
                {
                    if (!double.TryParse(value, out valueNum)) return null;
                }
                if ((columnIndex < 0) || (columnIndex >= m_numAttributes)) return null;

                for (int i = 0; i < m_numRecords; i++)
                {
                    clsRecord rec = m_records[i];
                    string s = rec.attributes[columnIndex] ?? "";   // 空のセル (null) は "" として比べる（getAttributes と同じ）
                    if (numeric)
                    {
                        if (!double.TryParse(s, out cellNum)) continue;
                    }

                    switch (searchMode)
                    {
                        case enumSearchMode.Equal:
                            if (numeric)
                            {
                                if (valueNum != cellNum) continue;
                            }
                            else
                            {
                                if (value != s) continue;
                            }
                            break;

                        case enumSearchMode.Greater:
                            if (numeric)
                            {
                                if (cellNum <= valueNum) continue;
                            }
                            else
                            {
                                // Text comparisons use String.CompareTo, which follows the current
                                // culture and not plain character codes.
                                if (s.CompareTo(value) <= 0) continue;
                            }
                            break;
                        case enumSearchMode.Less:
                            if (numeric)
                            {
                                if (cellNum >= valueNum) continue;
                            }
                            else
                            {
                                if (s.CompareTo(value) >= 0) continue;
                            }
                            break;
                        // Max and Min only track the extreme value here, and continue skips adding
                        // to the result. The matching rows are collected afterwards by a second
                        // Equal search.
                        case enumSearchMode.Max:
                            if (numeric)
                            {
                                // Numeric ties move maxIndex to the later row. The tracked index
                                // is not used for the result, since the Equal pass returns every
                                // tying row.
                                if (cellNum < max) continue;
                                max = cellNum;
                                maxIndex = i;
                            }
                            else
                            {
                                // In text mode the first record seeds the running maximum. Its
                                // value is "" if that cell was null.
                                if (i == 0)
                                {
                                    maxStr = s;
                                    maxIndex = 0;
                                    continue;
                                }

                                if (s.CompareTo(maxStr) < 0) continue;
                                maxStr = s;
                                maxIndex = i;
                            }
                            continue;
                        case enumSearchMode.Min:
                            if (numeric)
                            {
                                if (cellNum > min) continue;
                                min = cellNum;
                                minIndex = i;
                            }
                            else
                            {
                                if (i == 0)
                                {
                                    minStr = s;
                                    minIndex = 0;
                                    continue;
                                }
                                if (s.CompareTo(minStr) > 0) continue;
                                minStr = s;
                                minIndex = i;
                            }
                            continue;
                        case enumSearchMode.Contains:
                            // Text-only modes: numeric mode returns null as soon as a cell parses
                            // as a number.
                            if (numeric) return null;
                            if (s.IndexOf(value) < 0) continue;
                            break;
                        case enumSearchMode.NotContains:
                            if (numeric) return null;
                            if (s.IndexOf(value) >= 0) continue;
                            break;
                        default:
                            return null;
                    }

                    found[numFound++] = i;
                }

                // The second pass returns every record equal to the extreme, so ties all come
                // back: values 3, 7, 7 give max 7 and then the indexes [1, 2]. If no cell parsed
                // in numeric mode, the extreme stays at its starting value, no cell equals it and
                // the result is empty.
                if ((searchMode == enumSearchMode.Max) || (searchMode == enumSearchMode.Min))
                {
                    string v = "";
                    if (searchMode == enumSearchMode.Min)
                    {
                        if (numeric) v = min.ToString("R"); else v = minStr;   // "R": 読み戻して同じ値になる桁数
                    }
                    else
                    {
                        if (numeric) v = max.ToString("R"); else v = maxStr;
                    }
                    return search(columnIndex, v, enumSearchMode.Equal, numeric);
                }


                Array.Resize(ref found, numFound);
                return found;
            }
            catch (Exception ex)
            {
                Util.MsgBox(ex.ToString());
                return null;
            }
        }
    }
}
