/*
 * Reads and writes a shapefile set: geometry in .shp, record offsets in .shx and a fixed-width
 * attribute table in .dbf. open caches the three headers; readRecord calls getRawRecord, which
 * takes the next .shx entry to seek into .shp and reads the next .dbf row in sequence, then
 * decodes null, point, multipoint, polyline and polygon records. For writing, the set*Header
 * methods fill the cached headers, write3Headers puts them at offset 0, writeRecord encodes and
 * putRawRecord appends, and writeDbfEof ends the table. Static helpers wrap whole-file reads,
 * filters and copying; caught exceptions go to MsgBox and become negative returns.
 */
using System;
using System.Text;
using System.IO;
using GeoMapLib;
using System.Windows.Forms;

namespace GeoMapLib
{
    /// <summary>
    /// Shape Fileａｐｉ
    /// </summary>
    public class clsShapeFile
    {
        //
        // SHP,SHX,DBF共通定数
        //
        /// <summary>
        /// 正しいshp/shx/dbfファイルからは必ず読まれる。3個のファイルの判定用に使う
        /// </summary>
        public const int _FILECODE = 9994;

        //
        // Dbfファイル内部定数
        //
        /// <summary>
        /// ASCIIフィールドを定義するためのフィールドタイプ指定バイト。レコードには半角１バイト文字のみ格納できる（半角カタカナ、半角記号可）。全角文字は不可（システムに全角相当文字がないこともある）。文字コード：シフトＪＩＳ
        /// </summary>
        public const int _CHARACTER = 1;
        /// <summary>
        /// 日付フィールドを定義するためのフィールドタイプ指定バイト
        /// </summary>
        public const int _DATE = 2;
        /// <summary>
        /// 実数(小数点以下桁数任意)フィールドを定義するためのフィールドタイプ指定バイト
        /// </summary>
        public const int _FLOAT = 3;
        /// <summary>
        /// 浮動小数点実数(まず桁指定、次に小桁を設定)フィールドを定義するためのフィールドタイプ指定バイト
        /// </summary>
        public const int _NUMERIC = 4;
        /// <summary>
        /// 論理値フィールドを定義するためのフィールドタイプ指定バイト
        /// </summary>
        public const int _LOGICAL = 5;

        //
        // 図形タイプ定数（Shpファイル内部定数）
        //
        /// <summary>
        /// 空のレコードであることを示す。図形数が0だった場合に付けられる
        /// </summary>
        public const int _NULL_SHAPE = 0;   // empty record
        /// <summary>
        /// ２次元点図形のShape Fileの図形タイプ
        /// </summary>
        public const int _POINT = 1;
        /// <summary>
        /// ２次元折れ線図形のShape Fileの図形タイプ
        /// </summary>
        public const int _POLYLINE = 3;
        /// <summary>
        /// ２次元ポリゴン図形のShape Fileの図形タイプ
        /// </summary>
        public const int _POLYGON = 5;
        /// <summary>
        /// ２次元マルチ点図形のShape Fileの図形タイプ
        /// </summary>
        public const int _MULTIPOINT = 8;
        /// <summary>
        /// ３次元点図形のShape Fileの図形タイプ
        /// </summary>
        public const int _POINTZ = 11;
        /// <summary>
        /// ３次元折れ線図形のShape Fileの図形タイプ
        /// </summary>
        public const int _POLYLINEZ = 13;
        /// <summary>
        /// ３次元ポリゴン図形のShape Fileの図形タイプ
        /// </summary>
        public const int _POLYGONZ = 15;
        /// <summary>
        /// ３次元マルチポイント図形のShape Fileの図形タイプ
        /// </summary>
        public const int _MULTIPOINTZ = 18;
        /// <summary>
        /// ＦＬＡＧ付き点図形のShape Fileの図形タイプ
        /// </summary>
        public const int _POINTM = 21;
        /// <summary>
        /// ＦＬＡＧ付き折れ線図形のShape Fileの図形タイプ
        /// </summary>
        public const int _POLYLINEM = 23;
        /// <summary>
        /// ＦＬＡＧ付きポリゴン図形のShape Fileの図形タイプ
        /// </summary>
        public const int _POLYGONM = 25;
        /// <summary>
        /// ＦＬＡＧ付きマルチポイント図形のShape Fileの図形タイプ
        /// </summary>
        public const int _MULTIPOINTM = 28;
        /// <summary>
        /// ２Ｄ/３Ｄ混合ポリゴンあるいは外側ポリゴン内側大抵複数のポリゴンの組合せのShape Fileの図形タイプ
        /// </summary>
        public const int _MULTIPATCH = 31;

        //
        // ファイル内部常識定数
        //
        private const int SHP_HEADER_BYTES = 100;
        /// <summary>
        /// Size of one .shx index entry: a big-endian offset into .shp and a big-endian content
        /// length, both counted in 16-bit words, exactly as getRawRecord reads them and
        /// putRawRecord writes them.
        /// </summary>
        private const int SHX_RECORD_BYTES = 8;

        //内部変数
        private clsShpHeader m_shpHeader = new clsShpHeader();
        /// <summary>
        /// The .shx file uses the same 100-byte header layout as .shp, so it shares clsShpHeader;
        /// its fileLength counts the index size and is what getShxNumRecords turns into a record
        /// count.
        /// </summary>
        private clsShpHeader m_shxHeader = new clsShpHeader();
        /// <summary>
        /// Replaced by readDbfHeader on a read open and filled by setDbfHeader before writing;
        /// write3Headers writes whatever this holds at that moment.
        /// </summary>
        private clsDbfHeader m_dbfHeader = new clsDbfHeader();

        /// <summary>
        /// Path with any extension removed, set only after all three files opened;
        /// getProjectionInfo appends ".prj" to it.
        /// </summary>
        private string m_path;

        /// <summary>
        /// The raw streams are used directly by getRawRecord and putRawRecord, while the header
        /// code goes through the BinaryReader/BinaryWriter wrappers below; both sit on the same
        /// stream, so they share one file position and the order of header and record access
        /// matters.
        /// </summary>
        private FileStream m_shpFile;
        private FileStream m_shxFile;
        private FileStream m_dbfFile;

        /// <summary>
        /// Readers exist only after a read-mode open; the header readers leave each stream just
        /// past its header, which is where record reading must begin.
        /// </summary>
        private BinaryReader m_shpReader;
        private BinaryReader m_shxReader;
        private BinaryReader m_dbfReader;

        /// <summary>
        /// Writers exist only after a write-mode open; write3Headers and writeDbfEof use them.
        /// </summary>
        private BinaryWriter m_shpWriter;
        private BinaryWriter m_shxWriter;
        private BinaryWriter m_dbfWriter;

        /// <summary>
        /// Number of dbf field descriptors: derived from the header size by readDbfHeader or set by
        /// setDbfHeader; getFieldInfo and setFieldInfo reject field numbers outside
        /// 0..m_numDbfFields-1.
        /// </summary>
        private int m_numDbfFields;
        /// <summary>
        /// Raw field descriptors indexed from 0, in the same order as the fields appear in each dbf
        /// row.
        /// </summary>
        private clsDbfFieldDisc[] m_dbfFieldDisc;

        /// <summary>
        /// Counts rows taken by getRawRecord since open reset it to 0.
        /// </summary>
        private int m_currentRecNum;
        /// <summary>
        /// Byte size of one dbf row including its leading flag byte; it sizes the row buffers in
        /// getRawRecord and writeRecord, so a header must be read or set before any record is
        /// handled.
        /// </summary>
        private int m_dbfRecordBytes;
        /// <summary>
        /// Record count copied from the dbf header for getDbfNumRecords.
        /// </summary>
        private int m_dbfNumRecords;


        /// <summary>
        /// shp/shx/dbfの３ファイルをオープンする
        /// </summary>
        /// <param name="path">ファイル名（パスはフォルダーのみでも可だが、ファイル名ありでもOK。拡張子はあっても無くても関係ない）</param>
        /// <param name="writeMode">true：書き込みオープン false：読み込みオープン</param>
        /// <returns>エラー時負数</returns>
        public int open(string path, bool writeMode)
        {
            // Status collects the first kind of failure: -1 missing file, -2 bad shp or shx
            // header, -3 bad dbf header, -4 any other exception; any negative value makes the
            // finally block close the files.
            int nret = 0;

            string shpFileName;
            string shxFileName;
            string dbfFileName;

            int pos;
            FileAccess access;
            FileMode mode;

            try
            {
                shpFileName = null;
                shxFileName = null;
                dbfFileName = null;

                pos = 0;
                nret = 0;

                // Write mode uses FileMode.Create, which makes new files or truncates existing
                // ones; read mode uses FileMode.Open, so a missing file throws
                // FileNotFoundException and lands in the catch with -1.
                if (writeMode == true)
                {
                    mode = FileMode.Create;
                    access = FileAccess.ReadWrite;
                }
                else
                {
                    mode = FileMode.Open;
                    access = FileAccess.Read;
                }

                // 拡張子は無視する（フォルダー名の中の "." は拡張子ではない）
                pos = path.LastIndexOf(".");
                // The dot only counts as an extension when it comes after the last separator.
                // Example: "C:\data.v2\roads" has its dot at 7 and last backslash at 10, so it
                // stays whole; "C:\maps\roads.shp" loses ".shp". A name whose only dot is at index
                // 0 is also kept.
                if (pos > 0 && pos > path.LastIndexOfAny(new char[] { '\\', '/' })) path = path.Substring(0, pos);

                shpFileName = path + ".shp";
                shxFileName = path + ".shx";
                dbfFileName = path + ".dbf";

                //３ファイルを読み書きオープン
                m_shpFile = new FileStream(shpFileName, mode, access);
                // Files open in the order shp, dbf, shx; if a later one throws, the earlier
                // streams stay open until close runs in the finally block.
                m_dbfFile = new FileStream(dbfFileName, mode, access);
                m_shxFile = new FileStream(shxFileName, mode, access);

                // Set only once all three streams exist, so getProjectionInfo sees a path whose
                // .shp/.shx/.dbf were found.
                m_path = path;

                //読み込みオープンの場合、各ファイルのヘッダーを読む
                if (access == FileAccess.Read)
                {
                    // Readers wrap the same streams; BinaryReader reads little-endian, which is
                    // why big-endian header fields go through invertInt.
                    m_shpReader = new BinaryReader(m_shpFile);
                    m_shxReader = new BinaryReader(m_shxFile);
                    m_dbfReader = new BinaryReader(m_dbfFile);
                    // 後のヘッダーが正しくても、前のヘッダーのエラーを消さない
                    if (readShapeHeader(m_shpReader, out m_shpHeader) < 0) nret = -2;

                    // Besides the header and descriptors, readDbfHeader fills m_numDbfFields,
                    // m_dbfRecordBytes and m_dbfNumRecords, and leaves the dbf stream at the first
                    // data row.
                    if (readDbfHeader(m_dbfReader, out m_dbfHeader, out m_dbfFieldDisc) < 0) nret = -3;

                    // The shx header is read last, so a bad shx header turns an earlier -3 into
                    // -2; a good one leaves the earlier code in place.
                    if (readShapeHeader(m_shxReader, out m_shxHeader) < 0) nret = -2;
                }
                else // 書き込みオープンの場合はまったく何もしない（ヘッダーにはゴミが入っている）
                {
                    // No header is written here, so the caller must call write3Headers before the
                    // first record; otherwise putRawRecord would place records at offset 0, where
                    // the headers later land.
                    m_shpWriter = new BinaryWriter(m_shpFile);
                    m_shxWriter = new BinaryWriter(m_shxFile);
                    m_dbfWriter = new BinaryWriter(m_dbfFile);
                }
            }
            catch (System.Exception e)
            {
                // Only a missing file gets the file name in the message and -1; any other
                // exception shows its full text and gives -4.
                if (e is FileNotFoundException)
                {
                    MsgBox(((FileNotFoundException)e).FileName + "をオープンできません。");
                    nret = -1;
                }
                else
                {
                    MsgBox(e.ToString());
                    nret = -4;
                }
            }
            finally
            {
                if (nret < 0)
                {
                    // close nulls the three streams; the reader and writer fields keep their
                    // references.
                    close();
                }
            }


            // Reset even when opening failed, before the status is returned.
            m_currentRecNum = 0;

            return nret;
        }

        /// <summary>
        /// ファイルクローズ
        /// </summary>
        public void close()
        {
            // The three streams are closed in the same order they were opened; there is no catch,
            // so an exception from Close propagates, but the finally block still clears every
            // stream field first.
            try
            {
                // shp
                if (m_shpFile != null) m_shpFile.Close();

                // dbf
                if (m_dbfFile != null) m_dbfFile.Close();

                // shx
                if (m_shxFile != null) m_shxFile.Close();
            }
            finally
            {
                m_shpFile = null;
                m_dbfFile = null;
                m_shxFile = null;
            }
        }

        /// <summary>
        /// 属性フィールド数
        /// </summary>
        /// <returns>個数</returns>
        public int getNumFields()
        {
            return m_numDbfFields;
        }

        /// <summary>
        /// 属性フィールド定義取得
        /// </summary>
        /// <param name="fieldNum">属性フィールド番号（第１属性フィールド番号＝０）</param>
        /// <returns>属性フィールド名称＆データタイプ＆長さ（エラー時既定値）</returns>
        public stFieldInfo getFieldInfo(int fieldNum)
        {
            stFieldInfo fieldInfo;
            fieldInfo = new stFieldInfo();

            // The non-short-circuit | evaluates both tests; an out-of-range number returns a
            // default struct with null name and zero type and lengths.
            if (fieldNum < 0 | fieldNum >= m_numDbfFields) // 怪しければ即帰る
            {
                return fieldInfo;
            }

            int ntype = 0;
            try
            {
                // Decodes the 11-byte name up to its first NUL as code page 932; the return value
                // is not used here.
                sjisBytes2String(m_dbfFieldDisc[fieldNum].fieldName, out fieldInfo.name);

                // Maps the dBASE type letter to the library's constants; 'E', 'M' and any other
                // letter leave type 0, which is none of _CHARACTER through _LOGICAL.
                switch ((char)m_dbfFieldDisc[fieldNum].fieldType)
                {
                    case 'C':
                        ntype = _CHARACTER;
                        break;
                    case 'D':
                        ntype = _DATE;
                        break;
                    case 'F':
                        ntype = _FLOAT;
                        break;
                    case 'N':
                        ntype = _NUMERIC;
                        break;
                    case 'L':
                        ntype = _LOGICAL;
                        break;
                    case 'E':
                        break;
                    case 'M':
                        break;
                }

                fieldInfo.type = ntype;
                // Length and decimal count come from single bytes, so they range 0 to 255.
                fieldInfo.length = m_dbfFieldDisc[fieldNum].fieldLength;
                fieldInfo.decimalLength = m_dbfFieldDisc[fieldNum].decimalLength;
                return fieldInfo;
            }
            catch (System.Exception e)
            {
                MsgBox(e.ToString());
                return fieldInfo;
            }
        }

        /// <summary>
        /// 属性フィールド定義設定
        /// </summary>
        /// <param name="fieldNum">属性フィールド番号（第１属性フィールド番号＝０）</param>
        /// <param name="fieldInfo">属性フィールド情報</param>
        /// <returns>エラー時負数</returns>
        public int setFieldInfo(int fieldNum, stFieldInfo fieldInfo)
        {
            // m_numDbfFields must already cover fieldNum; setDbfHeader sets it and resizes the
            // descriptor array before calling here.
            if (fieldNum < 0 | fieldNum >= m_numDbfFields) // 怪しければ即帰る
            {
                return -1;
            }

            // Array.Resize in setDbfHeader keeps existing descriptors and leaves new slots null,
            // so a descriptor is created on first use.
            if (m_dbfFieldDisc[fieldNum] == null) m_dbfFieldDisc[fieldNum] = new clsDbfFieldDisc();
            try
            {
                // The name is encoded as code page 932 and cut to 10 bytes plus a NUL inside the
                // 11-byte slot. Example: "ADDRESS_LINE1" (13 bytes) is stored as "ADDRESS_LI"
                // followed by 0.
                string2sjisBytes(fieldInfo.name, (m_dbfFieldDisc[fieldNum].fieldName), 0, 11);

                // A type outside the five constants leaves fieldType unchanged, which is 0 for a
                // newly created descriptor.
                switch (fieldInfo.type)
                {
                    case _CHARACTER:
                        m_dbfFieldDisc[fieldNum].fieldType = (byte)'C';
                        break;
                    case _DATE:
                        m_dbfFieldDisc[fieldNum].fieldType = (byte)'D';
                        break;
                    case _FLOAT:
                        m_dbfFieldDisc[fieldNum].fieldType = (byte)'F';
                        break;
                    case _NUMERIC:
                        m_dbfFieldDisc[fieldNum].fieldType = (byte)'N';
                        break;
                    case _LOGICAL:
                        m_dbfFieldDisc[fieldNum].fieldType = (byte)'L';
                        break;
                }

                // The byte casts keep only the low 8 bits; a length of 300 would be stored as 44.
                m_dbfFieldDisc[fieldNum].fieldLength = (byte)fieldInfo.length;
                m_dbfFieldDisc[fieldNum].decimalLength = (byte)fieldInfo.decimalLength;
                return 0;
            }
            catch (System.Exception e)
            {
                MsgBox(e.ToString());
                return -2;
            }
        }


        //SHP/SHXファイルの固定長ヘッダー（１００バイト）
        private int readShapeHeader(BinaryReader reader, out clsShpHeader header)
        {
            header = null;

            try
            {
                header = new clsShpHeader();

                // The file code is big-endian in the file, so the little-endian value read here is
                // byte-swapped back; 9994 is stored as 00 00 27 0A and read raw as 0x0A270000
                // before the swap.
                header.fileCode = invertInt(reader.ReadInt32());
                // Five unused big-endian integers fill bytes 4 to 23.
                for (int i = 0; i <= 4; i++)
                {
                    header.notUsed[i] = invertInt(reader.ReadInt32());
                }
                // File length, bytes 24 to 27, is big-endian and counted in 16-bit words, not
                // bytes.
                header.fileLength = invertInt(reader.ReadInt32());
                // Version and shape type are little-endian, so they are read without swapping.
                header.version = reader.ReadInt32();
                header.shapeType = reader.ReadInt32();
                // Eight little-endian doubles, bytes 36 to 99, end the 100-byte header: x/y
                // bounds, then z range, then m range.
                header.xMin = reader.ReadDouble();
                header.yMin = reader.ReadDouble();
                header.xMax = reader.ReadDouble();
                header.yMax = reader.ReadDouble();
                header.zMin = reader.ReadDouble();
                header.zMax = reader.ReadDouble();
                header.mMin = reader.ReadDouble();
                header.mMax = reader.ReadDouble();

                // The code is checked only after all 100 bytes are read, so the stream is at byte
                // 100 either way; a file shorter than the header throws EndOfStreamException and
                // returns -1.
                if (header.fileCode != _FILECODE) return -2;

                return 0;

            }
            catch (System.Exception e)
            {
                MsgBox(e.ToString());
                return -1;
            }
        }

        private int writeShpHeader(BinaryWriter writer, clsShpHeader header)
        {
            try
            {
                // Mirrors readShapeHeader's layout: file code and length swapped to big-endian,
                // everything else little-endian.
                writer.Write(invertInt(header.fileCode));
                int i;
                int zero = 0;
                // The five unused words are written as zero whatever header.notUsed holds.
                for (i = 0; i <= 4; i++) // 0,0,0,0,0
                {
                    writer.Write(zero);
                }
                // fileLength must already be in 16-bit words, as setShpHeader and setShxHeader
                // produce.
                writer.Write(invertInt(header.fileLength));
                writer.Write(header.version);
                writer.Write(header.shapeType);
                writer.Write(header.xMin);
                writer.Write(header.yMin);
                writer.Write(header.xMax);
                writer.Write(header.yMax);
                writer.Write(header.zMin);
                writer.Write(header.zMax);
                writer.Write(header.mMin);
                writer.Write(header.mMax);
                return 0;
            }
            catch (System.Exception e)
            {
                MsgBox(e.ToString());
                return -1;
            }

        }

        /// <summary>
        /// shpファイルのヘッダー要素をセットする
        /// </summary>
        /// <param name="fileLength">shpファイルの長さ該当値</param>
        /// <param name="shapetype">ShapeType該当値</param>
        /// <param name="xMin">minX該当値</param>
        /// <param name="yMin">minY該当値</param>
        /// <param name="xMax">maxX該当値</param>
        /// <param name="yMax">maxY該当値</param>
        /// <param name="zMin">minZ該当値</param>
        /// <param name="zMax">maxZ該当値</param>
        /// <param name="mMin">minM該当値</param>
        /// <param name="mMax">maxM該当値</param>
        /// <returns></returns>
        public int setShpHeader(int fileLength, int shapetype, double xMin, double yMin, double xMax, double yMax, double zMin, double zMax, double mMin, double mMax)
        {
            // A negative length means take the current .shp stream length, converted from bytes to
            // words. Example: 1,000 bytes written gives 500. shapeCopy relies on this after
            // writing all records.
            if (fileLength < 0)
            {
                fileLength = (int)m_shpFile.Length / 2;
            }

            this.m_shpHeader.fileCode = _FILECODE;
            this.m_shpHeader.fileLength = fileLength;
            // Version is fixed at 1000 whatever the source file held.
            this.m_shpHeader.version = 1000;
            this.m_shpHeader.shapeType = shapetype;
            this.m_shpHeader.xMin = xMin;
            this.m_shpHeader.yMin = yMin;
            this.m_shpHeader.xMax = xMax;
            this.m_shpHeader.yMax = yMax;
            this.m_shpHeader.zMin = zMin;
            this.m_shpHeader.zMax = zMax;
            this.m_shpHeader.mMin = mMin;
            this.m_shpHeader.mMax = mMax;

            return 0;
        }

        /// <summary>
        /// shpファイルの固定長ヘッダーを参照する
        /// </summary>
        /// <param name="fileLength">shpファイルの長さ</param>
        /// <param name="shapetype">ShapeType</param>
        /// <param name="xMin">minX</param>
        /// <param name="yMin">minY</param>
        /// <param name="xMax">maxX</param>
        /// <param name="yMax">maxY</param>
        /// <param name="zMin">minZ</param>
        /// <param name="zMax">maxZ</param>
        /// <param name="mMin">minM</param>
        /// <param name="mMax">maxM</param>
        /// <returns></returns>
        public int getShpHeader(out int fileLength, out int shapetype, out double xMin, out double yMin, out double xMax, out double yMax, out double zMin, out double zMax, out double mMin, out double mMax)
        {
            // Returns the cached header: the file's values after a read open, or the values given
            // to setShpHeader.
            fileLength = this.m_shpHeader.fileLength;
            shapetype = this.m_shpHeader.shapeType;
            xMin = this.m_shpHeader.xMin;
            yMin = this.m_shpHeader.yMin;
            xMax = this.m_shpHeader.xMax;
            yMax = this.m_shpHeader.yMax;
            zMin = this.m_shpHeader.zMin;
            zMax = this.m_shpHeader.zMax;
            mMin = this.m_shpHeader.mMin;
            mMax = this.m_shpHeader.mMax;

            return 0;
        }

        /// <param name="fileLength">shpファイルの長さ該当値</param>
        /// <param name="shapetype">ShapeType該当値</param>
        /// <param name="xMin">minX該当値</param>
        /// <param name="yMin">minY該当値</param>
        /// <param name="xMax">maxX該当値</param>
        /// <param name="yMax">maxY該当値</param>
        /// <param name="zMin">minZ該当値</param>
        /// <param name="zMax">maxZ該当値</param>
        /// <param name="mMin">minM該当値</param>
        /// <param name="mMax">maxM該当値</param>
        /// <summary>
        /// shxファイルのヘッダー要素をセットする
        /// </summary>
        /// <returns></returns>
        public int setShxHeader(int fileLength, int shapetype, double xMin, double yMin, double xMax, double yMax, double zMin, double zMax, double mMin, double mMax)
        {
            // Same word conversion as setShpHeader, applied to the .shx stream. After three
            // entries the index is 100 + 3 × 8 = 124 bytes, so the length becomes 62 words.
            if (fileLength < 0)
            {
                fileLength = (int)m_shxFile.Length / 2;
            }

            this.m_shxHeader.fileCode = _FILECODE;
            this.m_shxHeader.fileLength = fileLength;
            this.m_shxHeader.version = 1000;
            this.m_shxHeader.shapeType = shapetype;
            this.m_shxHeader.xMin = xMin;
            this.m_shxHeader.yMin = yMin;
            this.m_shxHeader.xMax = xMax;
            this.m_shxHeader.yMax = yMax;
            this.m_shxHeader.zMin = zMin;
            this.m_shxHeader.zMax = zMax;
            this.m_shxHeader.mMin = mMin;
            this.m_shxHeader.mMax = mMax;

            return 0;
        }

        /// <param name="fileLength">shpファイルの長さ</param>
        /// <param name="shapetype">ShapeType</param>
        /// <param name="xMin">minX</param>
        /// <param name="yMin">minY</param>
        /// <param name="xMax">maxX</param>
        /// <param name="yMax">maxY</param>
        /// <param name="zMin">minZ</param>
        /// <param name="zMax">maxZ</param>
        /// <param name="mMin">minM</param>
        /// <param name="mMax">maxM</param>
        /// <summary>
        /// shxファイルの固定長ヘッダーを参照する
        /// </summary>
        /// <returns></returns>
        public int getShxHeader(out int fileLength, out int shapetype, out double xMin, out double yMin, out double xMax, out double yMax, out double zMin, out double zMax, out double mMin, out double mMax)
        {
            // Returns the cached .shx header; its fileLength is what getShxNumRecords converts to
            // a record count.
            fileLength = this.m_shxHeader.fileLength;
            shapetype = this.m_shxHeader.shapeType;
            xMin = this.m_shxHeader.xMin;
            yMin = this.m_shxHeader.yMin;
            xMax = this.m_shxHeader.xMax;
            yMax = this.m_shxHeader.yMax;
            zMin = this.m_shxHeader.zMin;
            zMax = this.m_shxHeader.zMax;
            mMin = this.m_shxHeader.mMin;
            mMax = this.m_shxHeader.mMax;

            return 0;
        }


        private int readDbfHeader(BinaryReader reader, out clsDbfHeader header, out clsDbfFieldDisc[] dbfFieldDisc)
        {
            header = null;
            dbfFieldDisc = null;

            try
            {
                header = new clsDbfHeader();

                // The 32-byte fixed dbf header is little-endian, matching BinaryReader, so no byte
                // swapping is needed here.
                header.flag = reader.ReadByte();
                header.date_ = reader.ReadBytes(3);
                header.numRecords = reader.ReadInt32();
                // Copied to members as well so record reading does not need the header object.
                m_dbfNumRecords = header.numRecords;
                header.headerBytes = reader.ReadInt16();
                header.recordBytes = reader.ReadInt16();
                m_dbfRecordBytes = header.recordBytes; // 簡易取得用globalメンバー
                header.reserved = reader.ReadBytes(2);
                header.transactionFlag = reader.ReadByte();
                header.encryptFlag = reader.ReadByte();
                header.reserved2 = reader.ReadBytes(12);
                header.mdxFlag = reader.ReadByte();
                header.driverId = reader.ReadByte();
                header.reserved3 = reader.ReadBytes(2);

                int i;
                // Descriptor count is the header size minus the 32 fixed bytes and the 1
                // terminator byte, divided by 32. Example: headerBytes 129 gives 96 / 32 = 3
                // fields; integer division drops any leftover bytes.
                int l = header.headerBytes - 32 - 1;
                m_numDbfFields = l / 32;
                dbfFieldDisc = new clsDbfFieldDisc[m_numDbfFields];

                for (i = 0; i < m_numDbfFields; i++)
                {
                    // Each descriptor is 32 bytes: 11 name, 1 type, 4 reserved, 1 length, 1
                    // decimals, 2 reserved, 1 work id, 10 reserved, 1 flag.
                    dbfFieldDisc[i] = new clsDbfFieldDisc();
                    dbfFieldDisc[i].fieldName = reader.ReadBytes(11);
                    dbfFieldDisc[i].fieldType = reader.ReadByte();
                    dbfFieldDisc[i].reserved = reader.ReadBytes(4);
                    dbfFieldDisc[i].fieldLength = reader.ReadByte();
                    dbfFieldDisc[i].decimalLength = reader.ReadByte();
                    dbfFieldDisc[i].reserved2 = reader.ReadBytes(2);
                    dbfFieldDisc[i].workId = reader.ReadByte();
                    dbfFieldDisc[i].reserved3 = reader.ReadBytes(10);
                    dbfFieldDisc[i].mdxFlag = reader.ReadByte();
                }

                // The descriptor list must end with 0x0D; a mismatch returns -2, but the field
                // count, descriptors and row size have already been set.
                if (reader.ReadByte() != 0x0D)
                {
                    return -2;
                }

                return 0;
            }
            catch (System.Exception e)
            {
                MsgBox(e.ToString());
                return -1;
            }
        }

        private int writeDbfHeader(BinaryWriter writer, clsDbfHeader header, int numFields, clsDbfFieldDisc[] dbfFieldDisc)
        {
            try
            {
                // Writes the same 32-byte layout readDbfHeader reads; each byte array must be at
                // least as long as the count written from it.
                writer.Write(header.flag);
                writer.Write(header.date_, 0, 3);
                writer.Write(header.numRecords);
                writer.Write(header.headerBytes);
                writer.Write(header.recordBytes);
                writer.Write(header.reserved, 0, 2);
                writer.Write(header.transactionFlag);
                writer.Write(header.encryptFlag);
                writer.Write(header.reserved2, 0, 12);
                writer.Write(header.mdxFlag);
                writer.Write(header.driverId);
                writer.Write(header.reserved3, 0, 2);

                int i;
                int l;
                // With no fields the descriptor loop is skipped, but the 0x0D terminator is still
                // written.
                if (numFields > 0) // フィールド無しならフィールド定義は書き込まない
                {
                    // The field count must agree with headerBytes. Example: headerBytes 97 gives
                    // 64 / 32 = 2, so numFields 3 returns -1; the 32 fixed bytes have already been
                    // written by then.
                    l = header.headerBytes - 32 - 1;
                    if (numFields != l / 32)
                    {
                        return -1;
                    }

                    for (i = 0; i <= numFields - 1; i++)
                    {
                        writer.Write(dbfFieldDisc[i].fieldName, 0, 11);
                        writer.Write(dbfFieldDisc[i].fieldType);
                        writer.Write(dbfFieldDisc[i].reserved, 0, 4);
                        writer.Write(dbfFieldDisc[i].fieldLength);
                        writer.Write(dbfFieldDisc[i].decimalLength);
                        writer.Write(dbfFieldDisc[i].reserved2, 0, 2);
                        writer.Write(dbfFieldDisc[i].workId);
                        writer.Write(dbfFieldDisc[i].reserved3, 0, 10);
                        writer.Write(dbfFieldDisc[i].mdxFlag);
                    }
                }

                // Terminator that readDbfHeader checks after the last descriptor.
                writer.Write((byte)0x0D);
                return 0;
            }
            catch (System.Exception e)
            {
                MsgBox(e.ToString());
                return -2;
            }

        }

        /// <summary>
        /// dbfファイルのヘッダー/属性定義を参照するうためのメソッド
        /// </summary>
        /// <param name="numFields">フィールド数</param>
        /// <param name="dbfFieldInfo">属性情報</param>
        /// <returns>エラー時負</returns>
        public int getDbfHeader(out DateTime date_, out int numRecords, out int recordBytes, out int numFields, out stFieldInfo[] dbfFieldInfo)
        {
            date_ = new DateTime();
            numRecords = 0;
            recordBytes = 0;
            numFields = 0;
            dbfFieldInfo = null;

            try
            {
                // The year byte is stored as an offset from 1900. A month or day byte outside the
                // valid range, such as 0 in a header never read or set, makes the DateTime
                // constructor throw, so -1 is returned with the other outputs left at 0 or null.
                date_ = new DateTime(m_dbfHeader.date_[0] + 1900, m_dbfHeader.date_[1], m_dbfHeader.date_[2]);
                numRecords = m_dbfHeader.numRecords;
                recordBytes = m_dbfHeader.recordBytes;
                numFields = m_numDbfFields;
                // Each entry is built through getFieldInfo, so names are decoded and type letters
                // mapped to constants.
                dbfFieldInfo = new stFieldInfo[numFields];
                for (int i = 0; i < numFields; i++)
                {
                    dbfFieldInfo[i] = this.getFieldInfo(i);
                }
                return 0;
            }
            catch (System.Exception e)
            {
                MsgBox(e.ToString());
                return -1;
            }
        }



        /// <summary>
        /// dbfファイルのヘッダー/属性定義をセットするためのメソッド
        /// </summary>
        /// <param name="date_">dbfファイルの該当値</param>
        /// <param name="numRecords">dbfファイルの該当値</param>
        /// <param name="numFields">フィールド数</param>
        /// <param name="dbfFieldInfo">属性情報</param>
        /// <returns>エラー時負</returns>
        public int setDbfHeader(DateTime date_, int numRecords, int numFields, stFieldInfo[] dbfFieldInfo)
        {
            try
            {
                int i;
                // Row length starts at 1 for the flag byte that begins every dbf row. Example:
                // fields of length 10 and 8 give 1 + 10 + 8 = 19.
                int length = 1;
                for (i = 0; i <= numFields - 1; i++)
                {
                    length += dbfFieldInfo[i].length;
                }

                m_dbfHeader.flag = 3;
                // Year stored as an offset from 1900 in one byte, the form getDbfHeader adds 1900
                // back to.
                m_dbfHeader.date_[0] = (byte)(date_.Year - 1900);
                m_dbfHeader.date_[1] = (byte)date_.Month;
                m_dbfHeader.date_[2] = (byte)date_.Day;
                m_dbfHeader.numRecords = numRecords;
                m_dbfNumRecords = m_dbfHeader.numRecords; // 簡易取得用globalメンバー
                // 32 fixed bytes, 32 per descriptor, 1 terminator. Example: 3 fields give 129,
                // which readDbfHeader turns back into 3.
                m_dbfHeader.headerBytes = (short)(32 + 32 * numFields + 1);
                m_dbfHeader.recordBytes = (short)length;
                m_dbfRecordBytes = m_dbfHeader.recordBytes; // 簡易取得用globalメンバー
                // The count must be set before setFieldInfo runs, because that method rejects
                // numbers at or above it.
                m_numDbfFields = numFields;
                if (numFields > 0)
                {
                    // Resize keeps existing descriptors and adds null slots that setFieldInfo
                    // fills; with zero fields the array is left as it was.
                    Array.Resize<clsDbfFieldDisc>(ref m_dbfFieldDisc, m_numDbfFields);
                    for (i = 0; i < numFields; i++)
                    {
                        this.setFieldInfo(i, dbfFieldInfo[i]);
                    }
                }

                return 0;
            }
            catch (System.Exception e)
            {
                MsgBox(e.ToString());
                return -1;
            }
        }


        //これらの３ファイルでヘッダー長さが違うため、別々に使わないといけない。
        //shp        b0-99
        //shx        b0-99
        //dbf    b0-31(32-x); x=(numFields+1)*32
        /// <summary>
        /// shp/shx/dbfファイルのヘッダー（shx/shpは固定長、dbfは可変長）を一斉書き込みする。
        /// </summary>
        /// <returns>エラー時負数</returns>
        public int write3Headers()
        {
            try
            {
                // All three streams are rewound so the headers overwrite offset 0; afterwards each
                // stream sits just past its header, where putRawRecord appends the first record.
                m_shpFile.Position = 0;
                m_shxFile.Position = 0;
                m_dbfFile.Position = 0;

                // The .shx file gets the same 100-byte layout as .shp, from its own cached header.
                this.writeShpHeader(m_shpWriter, m_shpHeader);
                this.writeShpHeader(m_shxWriter, m_shxHeader);
                this.writeDbfHeader(m_dbfWriter, m_dbfHeader, m_numDbfFields, m_dbfFieldDisc);

                return 0;

            }
            catch (System.Exception e)
            {
                MsgBox(e.ToString());
                return -1;
            }
        }


        /// <summary>
        /// shxファイルのヘッダーのレコード最大数を計算する
        /// </summary>
        /// <returns></returns>
        public int getShxNumRecords() // shxファイルのレコード数を計算して返す
        {
            // fileLength is in 16-bit words; the header is 50 words and each index entry 4 words.
            // Example: 62 words gives (62 - 50) / 4 = 3 records.
            return (m_shxHeader.fileLength - 50) / 4;
        }

        /// <summary>
        /// dbfファイルのヘッダーのレコード最大数を返す
        /// </summary>
        /// <returns></returns>
        public int getDbfNumRecords() // dbfファイルのレコード数を返す
        {
            // Count from the dbf header, which may differ from the .shx-derived count that the
            // static readers use.
            return m_dbfNumRecords;
        }



        /// <summary>
        /// 属性フィールドの名前から属性フィールド番号を引く
        /// </summary>
        /// <param name="fieldName">検索する文字列（前後の空白は無視して比較する）</param>
        /// <returns>属性フィールド番号(-1の場合は見つからず） エラー時負数（－２以下）</returns>
        public int getDbfFieldNum(string fieldName)
        {
            int fieldNum, numFields;
            stFieldInfo fieldInfo;
            fieldInfo = new stFieldInfo(); // 初期化してエラーだけ避ける

            try
            {
                // -2 when no descriptors exist yet, meaning neither a read open nor setDbfHeader
                // has run.
                if (m_dbfFieldDisc == null) return -2;

                // The loop bound comes from the descriptor array length rather than
                // m_numDbfFields.
                numFields = m_dbfFieldDisc.Length;

                if (numFields < 1) return -3;

                for (fieldNum = 0; fieldNum < numFields; fieldNum++)
                {
                    fieldInfo = this.getFieldInfo(fieldNum);

                    // The stored name is trimmed and compared ordinally and case-sensitively with
                    // the argument as given; the first match wins.
                    if (fieldName == fieldInfo.name.Trim()) return fieldNum;
                }
                return -1;
            }
            catch (System.Exception e)
            {
                MsgBox(e.ToString());
                return -4;
            }
        }

        /// <summary>
        /// shp/shx/dbfの３ファイルから１レコード分のデータを読む
        /// </summary>
        /// <returns>エラー時負数</returns>
        public int readRecord(out clsRecord record)
        {
            // record is null on an early failure from getRawRecord.
            record = null;

            try
            {
                record = new clsRecord();

                int i, j, k, m, n;
                int l, p, s;
                int recordNum;
                int shapeType, pointPos, pointsStart, rindex;
                byte[] shpBuffer, dbfBuffer;
                clsPoints points;

                double x, y;

                // getRawRecord returns the record number from the .shp record header, or a
                // negative code that is passed straight through.
                recordNum = this.getRawRecord(out shpBuffer, out dbfBuffer);
                if (recordNum < 0) return recordNum;

                //----------- shpファイルレコードデコード

                shapeType = (int)BitConverter.ToUInt32(shpBuffer, 0); // ShapeType
                // BitConverter uses the machine byte order, so it matches the little-endian record
                // content on little-endian hosts.
                record.type = shapeType;
                // Types other than null, point, multipoint, polyline and polygon, such as the Z, M
                // and multipatch types, decode no geometry: points stays null and bounds stay 0,
                // but attributes are still read.
                switch (shapeType)
                {
                    case _NULL_SHAPE:
                        // packet 0-3 図形タイプ=0
                        record.numParts = 0;
                        break;
                    case _POINT:
                        // packet 0-3 図形タイプ=1
                        // packet 4-11 点図形のx
                        // packet 12-19 点図形のy
                        record.numParts = 1; // このLIBでは通常１
                        // Array.Resize on a null array creates a new one of the given size.
                        Array.Resize<clsPoints>(ref record.points, 1);
                        points = new clsPoints();
                        points.setNumPoints(1);
                        // Point layout: x at byte 4, y at byte 12; the record bounds equal the
                        // point itself because min and max of a single point coincide.
                        x = BitConverter.ToDouble(shpBuffer, 4);
                        y = BitConverter.ToDouble(shpBuffer, 12);
                        points.storePoint(0, x, y);
                        points.calcCenterMinMax();
                        record.xMin = points.minX;
                        record.yMin = points.minY;
                        record.xMax = points.maxX;
                        record.yMax = points.maxY;

                        record.points[0] = points;
                        break;
                    case _MULTIPOINT:
                        // packet 0-3 図形タイプ=8
                        record.xMin = BitConverter.ToDouble(shpBuffer, 4);
                        record.yMin = BitConverter.ToDouble(shpBuffer, 12);
                        record.xMax = BitConverter.ToDouble(shpBuffer, 20);
                        record.yMax = BitConverter.ToDouble(shpBuffer, 28);
                        p = BitConverter.ToInt32(shpBuffer, 36);
                        // A count that cannot fit is rejected. Example: 72 bytes of content hold
                        // (72 - 40) / 16 = 2 points, so a count of 3 returns -2.
                        if (p < 0 || p > (shpBuffer.Length - 40) / 16) return -2; // 点数がレコード長に収まらない
                        record.numParts = 1; // このLIBでは通常１；１レコードの中にMultipointが含まれる場合も１でCoordはすべて連続格納配置される
                        Array.Resize<clsPoints>(ref record.points, 1);
                        points = new clsPoints();
                        points.setNumPoints(p);
                        m = p - 1;
                        rindex = 40;
                        for (i = 0; i <= m; i++)
                        {
                            x = BitConverter.ToDouble(shpBuffer, rindex);
                            y = BitConverter.ToDouble(shpBuffer, rindex + 8);
                            points.storePoint(i, x, y);
                            rindex = rindex + 16;
                        }
                        // Per-part statistics come from calcCenterMinMax, while the record bounds
                        // above come from the stored box and are not recomputed.
                        points.calcCenterMinMax();
                        record.points[0] = points;
                        break;
                    case _POLYLINE:
                    case _POLYGON:
                        // packet 0-3 図形タイプ=3or5
                        record.xMin = BitConverter.ToDouble(shpBuffer, 4);
                        record.yMin = BitConverter.ToDouble(shpBuffer, 12);
                        record.xMax = BitConverter.ToDouble(shpBuffer, 20);
                        record.yMax = BitConverter.ToDouble(shpBuffer, 28);
                        // Polyline/polygon layout: part count at 36, total point count at 40, one
                        // start index per part from 44, then x/y pairs.
                        k = BitConverter.ToInt32(shpBuffer, 36);
                        record.numParts = k;
                        p = BitConverter.ToInt32(shpBuffer, 40);
                        // Long arithmetic keeps large counts from overflowing int during the size
                        // check. Example: 2 parts and 5 points need 44 + 8 + 80 = 132 bytes.
                        if (k < 0 || p < 0 || 44L + (long)k * 4 + (long)p * 16 > shpBuffer.Length) return -2; // 折れ線数・点数がレコード長に収まらない
                        Array.Resize<clsPoints>(ref record.points, k);

                        // index=40+k*4 線部折れ線数(=k）
                        pointsStart = 44 + k * 4; // 座標部頭位置
                        // j holds the start index of the current part, advancing to the next start
                        // at the end of each pass.
                        j = BitConverter.ToInt32(shpBuffer, 44);
                        if (j < 0 || j > p) return -2;
                        for (i = 0; i <= k - 1; i++) // l(位置1) -> j(位置2) -> k(位置3)  ; l -- j の差分が座標数
                        {
                            // The last part ends at the total count; others end where the next
                            // part starts. Example: starts {0, 3} with 5 points give parts of 3
                            // and 2 points.
                            if (i == k - 1)
                            {
                                m = p;
                            }
                            else
                            {
                                m = BitConverter.ToInt32(shpBuffer, 44 + (i + 1) * 4);
                            }
                            // Start indices must not decrease and must stay within the total;
                            // equal starts give an empty part with zero points.
                            if (m < j || m > p) return -2; // 折れ線開始位置が不正
                            l = m - j;
                            points = new clsPoints();
                            points.setNumPoints(l);

                            n = l - 1;
                            // Point j sits 16 bytes per point after pointsStart. Example: with 2
                            // parts, point 3 is at 52 + 48 = 100.
                            pointPos = pointsStart + j * 16;
                            for (s = 0; s <= n; s++)
                            {
                                x = BitConverter.ToDouble(shpBuffer, pointPos);
                                y = BitConverter.ToDouble(shpBuffer, pointPos + 8);
                                points.storePoint(s, x, y);
                                pointPos = pointPos + 16;
                            }
                            points.calcCenterMinMax();
                            record.points[i] = points;
                            j = m;
                        }
                        break;
                }

                //----------- dbfファイルレコードデコード

                stFieldInfo fieldInfo;
                int fieldLength;
                int ifield, len;

                // Attributeを文字列配列にして返す。
                Array.Resize<string>(ref record.Attributes, m_numDbfFields);
                n = m_numDbfFields - 1;
                // Offset 1 skips the row's leading flag byte.
                len = 1;
                for (ifield = 0; ifield <= n; ifield++) // フィールド数ループ
                {
                    fieldInfo = this.getFieldInfo(ifield);
                    fieldLength = fieldInfo.length;
                    // Each field is decoded from its fixed-width slot as code page 932, padding
                    // included; callers trim the value themselves.
                    record.Attributes[ifield] = System.Text.Encoding.GetEncoding(932).GetString(dbfBuffer, len, fieldLength); // dbfBuffer[0]は省く
                    len = len + fieldLength;
                }
                // Success returns the record number stored in the .shp file, not the position in
                // read order.
                return recordNum;
            }
            catch (System.Exception e)
            {
                MsgBox(e.ToString());
                return -2;
            }
        }

        /// <summary>
        /// shp/shx/dbfの３ファイルにレコードを格納する
        /// </summary>
        /// <param name="recordNum">ShapeファイルのＩＤ</param>
        /// <returns>エラー時負数</returns>
        public int writeRecord(int recordNum, clsRecord record)
        {
            try
            {

                int i, j, k, l, n;
                int numBytes = 0;

                // record.type picks both the byte size and the encoding below.
                int type = record.type;
                int numParts, pos, numPoints;
                int count = 0;
                numPoints = 0;
                stXY[] point;

                double x, y;

                byte[] shpBuffer, dbfBuffer;

                // The size is worked out first so the buffer fits exactly; an unsupported type
                // leaves numBytes 0 and is rejected by the second switch.
                switch (type)
                {
                    case _NULL_SHAPE:
                        // packet 0-3 図形タイプ=0
                        numBytes = 4;
                        break;
                    case _POINT:
                        // packet 0-3 図形タイプ=1
                        // packet 4-11 点図形のx
                        // packet 12-19 点図形のy
                        numBytes = 20;
                        break;
                    case _MULTIPOINT:
                        // packet 0-3 図形タイプ=8
                        numBytes = 40 + record.points[0].numPoints * 8 * 2;
                        break;
                    case _POLYLINE:
                    case _POLYGON:
                        // packet 0-3 図形タイプ=3or5
                        numPoints = 0;
                        for (i = 0; i < record.numParts; i++)
                        {
                            numPoints = numPoints + record.points[i].numPoints;
                        }
                        numBytes = 44 + record.numParts * 4 + numPoints * 8 * 2;
                        break;
                }

                //----------- shpファイルレコードエンコード

                shpBuffer = new byte[numBytes];
                // Row size comes from m_dbfRecordBytes, so setDbfHeader or a read open must have
                // set it before writing.
                dbfBuffer = new byte[m_dbfRecordBytes];

                // Shape type goes at offset 0 in machine byte order, matching how readRecord reads
                // it.
                BitConverter.GetBytes(type).CopyTo(shpBuffer, 0);
                switch (type)
                {
                    case _NULL_SHAPE:
                        // packet 0-3 図形タイプ=0（書き込み済み）
                        break;
                    case _POINT:
                        // packet 0-3 図形タイプ=1
                        // packet 4-11 点図形のx
                        // packet 12-19 点図形のy
                        x = record.points[0].m_point[0].x;
                        y = record.points[0].m_point[0].y;
                        BitConverter.GetBytes(x).CopyTo(shpBuffer, 4);
                        BitConverter.GetBytes(y).CopyTo(shpBuffer, 12);
                        break;
                    case _MULTIPOINT:
                        // packet 0-3 図形タイプ=8
                        BitConverter.GetBytes(record.xMin).CopyTo(shpBuffer, 4);
                        BitConverter.GetBytes(record.yMin).CopyTo(shpBuffer, 12);
                        BitConverter.GetBytes(record.xMax).CopyTo(shpBuffer, 20);
                        BitConverter.GetBytes(record.yMax).CopyTo(shpBuffer, 28);
                        k = record.points[0].numPoints;
                        BitConverter.GetBytes(k).CopyTo(shpBuffer, 36);
                        pos = 40;
                        for (i = 0; i < k; i++)
                        {
                            x = record.points[0].m_point[i].x;
                            y = record.points[0].m_point[i].y;
                            BitConverter.GetBytes(x).CopyTo(shpBuffer, pos);
                            BitConverter.GetBytes(y).CopyTo(shpBuffer, pos + 8);
                            pos += 16;
                        }
                        break;
                    case _POLYLINE:
                    case _POLYGON:
                        // packet 0-3 図形タイプ=3or5
                        BitConverter.GetBytes(record.xMin).CopyTo(shpBuffer, 4);
                        BitConverter.GetBytes(record.yMin).CopyTo(shpBuffer, 12);
                        BitConverter.GetBytes(record.xMax).CopyTo(shpBuffer, 20);
                        BitConverter.GetBytes(record.yMax).CopyTo(shpBuffer, 28);
                        numParts = record.numParts;
                        BitConverter.GetBytes(numParts).CopyTo(shpBuffer, 36);
                        // numPoints was summed in the sizing switch above.
                        BitConverter.GetBytes(numPoints).CopyTo(shpBuffer, 40);
                        pos = 44;
                        count = 0;
                        // Part start indices are running totals. Example: parts of 3 and 2 points
                        // get starts 0 and 3, and count ends at 5.
                        for (i = 0; i < numParts; i++)
                        {
                            BitConverter.GetBytes(count).CopyTo(shpBuffer, pos);
                            count = count + record.points[i].numPoints;// 座標部ポイントを０基準で配置する。最終値はcount=numPoints
                            pos = pos + 4;
                        }
                        if (count != numPoints)
                        {
                            MsgBox("インデックス最終値と総点数が合いません。");
                            return -1;
                        }
                        // Coordinates follow the index table, with parts laid one after another in
                        // order.
                        for (i = 0;i< numParts;i++)
                        {
                            point = record.points[i].m_point;
                            k = record.points[i].numPoints;
                            l = k - 1;
                            for (j = 0;j<=l;j++)
                            {
                                x = point[j].x;
                                y = point[j].y;
                                BitConverter.GetBytes(x).CopyTo(shpBuffer, pos);
                                BitConverter.GetBytes(y).CopyTo(shpBuffer, pos + 8);
                                pos = pos + 16;
                            }
                        }
                        break;
                    // Other types return -2 before anything reaches the files.
                    default:
                        return -2;
                }

                //----------- dbfファイルレコードエンコード

                stFieldInfo fieldInfo;
                int fieldLength;
                int icol, len;
                string sBuff;
                byte[] sjisBytes;

                // Fields are written left-aligned in their fixed slots, in descriptor order, after
                // the flag byte at offset 0.
                n = m_numDbfFields - 1;
                len = 1; // 数値属性レコード格納は１文字＋数値属性文字列の長さ。数値属性文字列は後続属性と連結されて使われる。
                dbfBuffer[0] = 0x20; // ' ' dbfファイルレコードの最初の文字としての無意味な文字。数値文字列属性を付けない場合は' 'でなければならない。
                for (icol = 0; icol <= n; icol++) // 属性フィールド数ループ
                {
                    fieldInfo = this.getFieldInfo(icol);
                    fieldLength = fieldInfo.length;
                    for (j = 0; j < fieldLength; j++) // 当該フィールドの文字数をまず空白で埋める(bufferにはもともと何が入っているかわからない）
                    {
                        dbfBuffer[len + j] = 0x20; // ' ' を前もって属性文字列フィールドの長さ分だけ格納（ループ）
                    }

                    // Each Attributes entry must be non-null; surrounding whitespace is removed
                    // before encoding, and an empty result leaves the slot all spaces.
                    sBuff = record.Attributes[icol].Trim();
                    if (!string.IsNullOrEmpty(sBuff))
                        {

                        sjisBytes = System.Text.Encoding.GetEncoding(932).GetBytes(sBuff);
                        l = sjisBytes.Length;
                        if (l > fieldLength) // 属性文字列が長過ぎる場合は、カットして格納する（警告あり）
                        {
                            l = fieldLength;
                            MsgBox("文字列を完全には格納できません。文字列バイト数=" + sjisBytes.Length + " 格納バイト数=" + fieldLength + "文字列＝" + sBuff);
                        }
                        // Only the encoded bytes are copied; the rest of the slot keeps the spaces
                        // written above.
                        Array.Copy(sjisBytes, 0, dbfBuffer, len, l); // 文字列格納
                    }

                    // The offset always advances by the declared field length, whatever the
                    // value's length.
                    len = len + fieldLength;
                }

                //----------- shp/shx/dbfの３ファイルに１レコード格納

                j = this.putRawRecord(recordNum, numBytes, shpBuffer, m_dbfRecordBytes, dbfBuffer);
                if (j < 0) return -1;

                return 0;

            }
            catch (System.Exception e)
            {
                MsgBox(e.ToString());
                return -2;
            }
        }


        /// <summary>
        /// shp/dbfファイルから１つのレコードのテンポラリーバッファーを返す（解釈はここでは行われない）
        /// </summary>
        /// <param name="shpBuffer">shpファイルレコードバッファー変数</param>
        /// <param name="dbfBuffer">dbfファイルレコードバッファー変数</param>
        /// <returns>エラー時負数</returns>
        public int getRawRecord(out byte[] shpBuffer, out byte[] dbfBuffer)
        {
            int recordNum;
            int bytePosition;
            int numBytes;

            int nret;
            // One 8-byte scratch buffer is reused for the .shx entry and then the .shp record
            // header.
            byte[] buff0 = new byte[8];
            shpBuffer = null;
            dbfBuffer = null;

            try
            {
                // Entries are taken in sequence from the current .shx position, which starts at
                // byte 100 after open; end of file returns -1, so records can only be read in
                // index order.
                nret = m_shxFile.Read(buff0, 0, SHX_RECORD_BYTES);
                if (nret == 0) return -1;

                // The offset is stored in 16-bit words. Example: 50 words points at byte 100, the
                // first record after the header.
                bytePosition = invertInt(BitConverter.ToInt32(buff0, 0)) * 2;
                m_shpFile.Seek(bytePosition, SeekOrigin.Begin);


                // Each .shp record starts with a big-endian record number and a big-endian content
                // length in words.
                nret = m_shpFile.Read(buff0, 0, 8);
                if (nret == 0) return -1;
                recordNum = invertInt(BitConverter.ToInt32(buff0, 0));
                // The content length excludes this 8-byte header. Example: 10 words are 20 bytes,
                // the size of a point record.
                numBytes = invertInt(BitConverter.ToInt32(buff0, 4)) * 2;
                if (numBytes < 0 || numBytes > m_shpFile.Length - m_shpFile.Position) return -2; // レコード長がファイルに収まらない
                shpBuffer = new byte[numBytes];
                nret = m_shpFile.Read(shpBuffer, 0, numBytes);
                if (nret == 0) return -1;

                // dbf の行は shp のレコードと 1 対 1 に対応するので、削除の印 (0x2a) の付いた行も読み飛ばさない
                dbfBuffer = new byte[m_dbfRecordBytes];
                // The dbf row is read from the current position rather than sought, so rows pair
                // with .shx entries only because both are taken in the same order.
                int n = m_dbfFile.Read(dbfBuffer, 0, m_dbfRecordBytes);
                if (n == 0) return -1;

                m_currentRecNum++; // dbfファイル由来のカレントレコード位置

                // The record number comes from the .shp header, not from the counter above.
                return recordNum;
            }
            catch (System.Exception e)
            {
                MsgBox(e.ToString());
                return -2;
            }
        }

        /// <summary>
        /// shp/shx/dbfファイルにそれぞれのレコードを格納する
        /// </summary>
        /// <param name="shpRecordNum">レコードをshpファイルに格納するときのＩＤ</param>
        /// <param name="shpRecordBytes">shpPacketのbyte長</param>
        /// <param name="shpBuffer">shpファイルレコードバッファー変数</param>
        /// <param name="dbfRecordBytes">dbfパケットのbyte長</param>
        /// <param name="dbfBuffer">dbfファイルレコードバッファー変数</param>
        /// <returns>エラー時負数</returns>
        public int putRawRecord(int shpRecordNum, int shpRecordBytes, byte[] shpBuffer, int dbfRecordBytes, byte[] dbfBuffer)
        {
            int bytePosition;
            byte[] buff = new byte[8];

            try
            {
                // The new record's offset is the current .shp position in words, so the stream
                // must sit at the end of what was written. Example: right after the 100-byte
                // header the offset is 50.
                bytePosition = (int)m_shpFile.Position / 2;
                invertIntCopy(bytePosition, buff, 0);
                // Lengths are stored in words; every size writeRecord produces is even, so
                // dividing by 2 loses nothing.
                invertIntCopy(shpRecordBytes / 2, buff, 4);
                // The index entry is appended at the current .shx position, so entries follow the
                // order records are written.
                m_shxFile.Write(buff, 0, SHX_RECORD_BYTES);

                invertIntCopy(shpRecordNum, buff, 0);
                invertIntCopy(shpRecordBytes / 2, buff, 4);
                // The .shx offset points at this 8-byte header, which precedes the content, as
                // getRawRecord expects.
                m_shpFile.Write(buff, 0, 8);
                m_shpFile.Write(shpBuffer, 0, shpRecordBytes);

                // dbfBuffer must hold at least dbfRecordBytes bytes.
                m_dbfFile.Write(dbfBuffer, 0, dbfRecordBytes);

                return 0;
            }
            catch (System.Exception e)
            {
                MsgBox(e.ToString());
                return -1;
            }
        }

        /// <summary>
        /// 全てのRecordを書き終わったらdbfファイルにEOF（＝0x1A)を書く
        /// </summary>
        /// <returns>エラー時負数</returns>
        public object writeDbfEof()
        {
            try
            {
                // Written at the current dbf position, so it must come after the last row;
                // write3Headers later rewinds to 0 and leaves this byte in place.
                m_dbfWriter.Write((byte)0x1A);
                return 0;
            }
            catch (System.Exception e)
            {
                MsgBox(e.ToString());
                return -1;
            }
        }

        /// <summary>
        /// prjファイルから投影法先名称名称を取り出す
        /// </summary>
        /// <param name="projectionName"></param>
        /// <returns>名称の長さを返す（投影法記述無しならゼロを返す）</returns>
        public int getProjectionInfo(out string projectionName)
        {
            StreamReader reader;
            string fname, head;
            string buff;
            int pos1, pos2, pos3, nameLength;

            head = "PROJCS[";

            projectionName = "";
            try
            {
                fname = m_path + ".prj";
                // A missing .prj file makes the constructor throw, returning -1.
                reader = new StreamReader(fname);

                // Only the first line is examined; an empty file gives null and ends in the catch
                // with -1.
                buff = reader.ReadLine();
                reader.Close();

                pos1 = buff.IndexOf(head);
                if (pos1 < 0) return -2; // 見つからない

                // The name starts one character after "PROJCS[", skipping the opening quote, and
                // ends at the next quote. Example: PROJCS["Abc",... gives pos2 = 8 and pos3 = 11,
                // so the name is "Abc" and 3 is returned.
                pos2 = pos1 + head.Length + 1; // 文字列開始位置,文字列の終わりは"
                pos3 = buff.IndexOf("\"", pos2);
                if (pos3 < 0) return -3; // 見つからない

                // Adjacent quotes give length 0, leaving the name empty and returning 0.
                nameLength = pos3 - pos2;
                if (nameLength > 0)
                {
                    projectionName = buff.Substring(pos2, pos3 - pos2);
                }
                return nameLength;
            }
            catch (System.Exception e)
            {
                MsgBox(e.ToString());
                return -1;
            }
        }











        // ｓｔａｔｉｃ関連

        /// <summary>
        /// 拡張子を除いたShapeFileの名前を指定しなければならない
        /// </summary>
        /// <param name="fileName">拡張子を除いたShapeFileの名前を指定しなければならない</param>
        /// <param name="shapeType">図形Type</param>
        /// <param name="numRecords">Shapeファイルの全部のRecord数</param>
        /// <param name="dbfFieldInfo">dbfファイルのFieldの名、Type、Length</param>
        /// <param name="minMax">Shapeファイルのxmin,ymin,xmax,ymax,zmin,zmax,mmin,mmax</param>
        /// <returns></returns>
        public static int readHeaderInfo(string fileName, out int shapeType, out int numRecords, out stFieldInfo[] dbfFieldInfo, out double[] minMax)
        {
            shapeType = 0;
            numRecords = 0;
            dbfFieldInfo = null;
            minMax = null;

            try
            {
                int fileLength;
                int attributeFieldLength;
                int numFields;
                DateTime date_;

                clsShapeFile shapeFileManager = new clsShapeFile();
                // Opens the three files read-only; the headers cached by open are what the getters
                // below return.
                shapeFileManager.open(fileName, false);

                // Order is xmin, ymin, xmax, ymax, zmin, zmax, mmin, mmax, matching getShpHeader's
                // out parameters.
                minMax = new double[8];

                shapeFileManager.getShpHeader(out fileLength, out shapeType, out minMax[0], out minMax[1], out minMax[2], out minMax[3], out minMax[4], out minMax[5], out minMax[6], out minMax[7]);

                shapeFileManager.getDbfHeader(out date_, out numRecords, out attributeFieldLength, out numFields, out dbfFieldInfo);

                // The dbf record count is replaced by the count derived from the .shx length.
                numRecords = shapeFileManager.getShxNumRecords();

                shapeFileManager.close();

                // Returns the .shx-derived record count on success.
                return numRecords;
            }
            catch (System.Exception e)
            {
                MsgBox(e.ToString());
                return -2;
            }
        }

        /// <summary>
        /// DBFに登録されているフィールド名を得る
        /// </summary>
        /// <param name="fileName">拡張子を除いたShapeFileの名前を指定しなければならない</param>
        /// <returns>フィールド名、登録されていない時NULL</returns>
        public static string[] getFieldNames(string fileName)
        {
            try
            {
                int shapeType;
                int numRecords;
                stFieldInfo[] dbfFieldInfo;
                double[] minMax;

                // Field infos come from readHeaderInfo; a negative result gives null.
                int nret = clsShapeFile.readHeaderInfo(fileName, out shapeType, out numRecords, out dbfFieldInfo, out minMax);
                if (nret < 0) return null;

                int n = dbfFieldInfo.Length;
                string[] fieldNames = new string[n];
                for (int i = 0; i < n; i++)
                {
                    // Names are trimmed of padding before being returned.
                    fieldNames[i] = dbfFieldInfo[i].name.Trim();
                }

                return fieldNames;

            }
            catch (System.Exception e)
            {
                GeoMapLib.Util.MsgBox(e.ToString());
                return null;
            }
        }

        /// <summary>
        /// fileNameのShapeFileのprjファイルから投影法先名称名称を取り出す
        /// </summary>
        /// <param name="fileName">拡張子を除いたShapeFileの名前を指定しなければならない</param>
        /// <param name="projectionName"></param>
        /// <returns>投影法先名称名称の長さ（無ければゼロ）</returns>
        public static int getProjectionInfo(string fileName, out string projectionName)
        {
            projectionName = "";
            try
            {
                clsShapeFile shapeFileManager = new clsShapeFile();
                // A failed open returns -1; open has already closed its files in that case.
                int nret = shapeFileManager.open(fileName, false);
                if (nret < 0) return -1;

                // Returns the name length, 0 for an empty name, or the instance method's negative
                // code.
                nret = shapeFileManager.getProjectionInfo(out projectionName);

                shapeFileManager.close();

                return nret;
            }
            catch (System.Exception e)
            {
                MsgBox(e.ToString());
                return -2;
            }
        }

        /// <summary>
        /// fileNameのShapeFileの図形を全部読み込む
        /// </summary>
        /// <param name="fileName">拡張子を除いたShapeFileの名前を指定しなければならない</param>
        /// <param name="records">返す変数。ｒｅｆしてるので</param>
        /// <param name="dbfFieldInfo">dbfファイルのFieldの名、Type、Length</param>
        /// <returns>読み込んだレコード数（エラー時負数）</returns>
        public static int readAllRecords(string fileName, ref clsRecord[] records, bool append, ref stFieldInfo[] dbfFieldInfo)
        {
            int shapeType;
            int numRecords;
            int attributeFieldLength;
            int numFields;
            DateTime date_;
            double minX, minY, maxX, maxY, minZ, maxZ, minM, maxM;

            try
            {
                int nret;
                clsShapeFile shapeFileManager = new clsShapeFile();

                // Accepts either an exact existing path or a base name whose .shp exists;
                // otherwise -1 before anything opens.
                if ((!System.IO.File.Exists(fileName)) && (!(System.IO.File.Exists(fileName + ".shp")))) return -1;

                shapeFileManager.open(fileName, false);

                // numFields receives the file length here and is overwritten by getDbfHeader on
                // the next call.
                shapeFileManager.getShpHeader(out numFields, out shapeType, out minX, out minY, out maxX, out maxY, out minZ, out maxZ, out minM, out maxM);

                shapeFileManager.getDbfHeader(out date_, out numRecords, out attributeFieldLength, out numFields, out dbfFieldInfo);

                // Record count comes from the .shx length, not the dbf header.
                numRecords = shapeFileManager.getShxNumRecords();

                int n = 0;
                // In append mode existing records are kept and new ones go after them. Example: 10
                // existing and 25 in the file give an array of 35, with slots 10 to 34 filled.
                if (append == true)
                {
                    if (records != null) n = records.Length;
                    numRecords = n + numRecords;
                    Array.Resize<clsRecord>(ref records, numRecords);
                }
                else
                {
                    Array.Resize<clsRecord>(ref records, numRecords);
                }

                // Records are read in index order starting at the first new slot.
                for (int i = n; i < (numRecords ); i++)
                {
                    nret = shapeFileManager.readRecord(out records[i]);
                    if (nret < 0)
                    {
                        // On failure the resized array stays with the unread slots left null, and
                        // -2 is returned.
                        MsgBox("error: recordnum=" + nret);
                        shapeFileManager.close();
                        return -2;
                    }
                }
                shapeFileManager.close();

                // Returns the total array length, including appended records.
                return numRecords;
            }
            catch (System.Exception e)
            {
                MsgBox(e.ToString());
                return -3;
            }
        }

        // 属性値ワイルドカード比較で指定属性を持つレコード群全部を返す static 関数
        /// <summary>
        /// 属性値検索条件を満たすレコードだけ返す
        /// </summary>
        /// <param name="fileName">拡張子を除いたShapeFileの名前を指定しなければならない</param>
        /// <param name="attributeFieldNum">属性フィールド0**</param>
        /// <param name="attribute">属性値（完全一致の場合は属性対象文字列全体を指定、部分一致検索(*付け指定)の場合は対象文字列の一部</param>
        /// <param name="records">返す</param>
        /// <param name="matchMode">属性値検索条件　０：完全一致検索      属性値全体一致 (*付けなし指定) １：部分一致検索     属性値部分一致 (*付け指定) </param>
        /// <returns>該当レコード数（エラー時負）</returns>
        public static int readSelectedRecords(string fileName, int attributeFieldNum, string attribute, out clsRecord[] records, int matchMode)
        {
            int shapeType;
            int numRecords;
            int attributeFieldLength;
            int numFields;
            DateTime date_;
            stFieldInfo[] dbfFieldInfo = null;
            double minX, minY, maxX, maxY, minZ, maxZ, minM, maxM;
            clsRecord cRecord = null;

            records = null;

            try
            {
                string buff;
                clsShapeFile shapeFileManager = new clsShapeFile();
                shapeFileManager.open(fileName, false);

                // Header values are read only to go through the same calls as the other readers;
                // none of them is used below.
                shapeFileManager.getShpHeader(out shapeType, out numRecords, out minX, out minY, out maxX, out maxY, out minZ, out maxZ, out minM, out maxM);

                shapeFileManager.getDbfHeader(out date_, out numRecords, out attributeFieldLength, out numFields, out dbfFieldInfo);

                numRecords = shapeFileManager.getShxNumRecords();

                // Starts with room for 1000 matches and grows by 1000 whenever full; trimmed to
                // the match count at the end.
                int arraySize = 1000;
                records = new clsRecord[arraySize]; // 先にサイズを確定しておく

                int numSelected = 0;
                for (int i = 0; i < numRecords; i++)
                {
                    int nret = shapeFileManager.readRecord(out cRecord);
                    if (nret < 0)
                    {
                        MsgBox("error: recordnum=" + nret);
                        shapeFileManager.close();
                        return -1;
                    }

                    // attributeFieldNum must be a valid field index; the padded value is trimmed
                    // before comparison.
                    buff = cRecord.Attributes[attributeFieldNum].Trim();

                    //
                    // 属性値検査
                    //
                    if (matchMode == 0) // 属性値全体一致 (*付けなし指定) レコード入れる
                    {
                        // Mode 0 keeps exact ordinal matches; mode 1 keeps values containing the
                        // search string; any other mode selects nothing.
                        if (buff != attribute) continue;
                    }
                    else if (matchMode == 1) // 属性値部分一致 (*付け指定) レコード入れる
                    {
                        if (buff.IndexOf(attribute) < 0) continue;
                    }
                    else
                    {
                        continue;
                    }

                    records[numSelected] = cRecord;
                    numSelected++;

                    // Growth happens right after the slot is filled. Example: the 1000th match
                    // raises the size to 2000.
                    if (numSelected == arraySize) // レコード配列のサイズを増やす
                    {
                        arraySize += 1000;
                        Array.Resize<clsRecord>(ref records, arraySize);
                    }
                }

                // Trims the array to the number of matches, so unused slots are dropped.
                Array.Resize<clsRecord>(ref records, numSelected);

                shapeFileManager.close();

                return numSelected;
            }
            catch (System.Exception e)
            {
                MsgBox(e.ToString());
                return -2;
            }
        }

        /// <summary>
        /// 矩形指定で条件を満たすレコードだけ返す（この矩形の一部がレコードに含まれていればＯＫ）
        /// </summary>
        /// <param name="fileName">拡張子を除いたShapeFileの名前を指定しなければならない</param>
        /// <param name="minX">self explanatory</param>
        /// <param name="minY">self explanatory</param>
        /// <param name="maxX">self explanatory</param>
        /// <param name="maxY">self explanatory</param>
        /// <param name="records">返す</param>
        /// <returns>レコード数（エラー時負）</returns>
        public static int readSelectedRecords(string fileName, double minX, double minY, double maxX, double maxY, out clsRecord[] records, Form progressForm, ProgressBar progressBar)
        {
            int shapeType;
            int numRecords;
            int attributeFieldLength;
            int numFields;
            DateTime date_;
            stFieldInfo[] dbfFieldInfo = null;
            double fminX, fminY, fmaxX, fmaxY, fminZ, fmaxZ, fminM, fmaxM; // 全体X、Y座標の最大値最大値

            double x_min, y_min, x_max, y_max;
            clsRecord buffRecord = null;

            records = null;

            try
            {
                int nret;
                int numAllRecords;
                clsShapeFile shapeFileManager = new clsShapeFile();

                shapeFileManager.open(fileName, false);

                // The first two int outs receive the file length and shape type; neither is used,
                // and numAllRecords is replaced below.
                shapeFileManager.getShpHeader(out shapeType, out numAllRecords, out fminX, out fminY, out fmaxX, out fmaxY, out fminZ, out fmaxZ, out fminM, out fmaxM);

                shapeFileManager.getDbfHeader(out date_, out numRecords, out attributeFieldLength, out numFields, out dbfFieldInfo);

                numAllRecords = shapeFileManager.getShxNumRecords();

                numRecords = 0;

                int arraySize = 10000;
                records = new clsRecord[arraySize]; // 先にサイズを確定しておく

                int recordsSinceUpdate = 0;
                // The bar moves once every hundredth of the records. Example: 5000 records update
                // it every 50, to i × 100 / 5000 percent.
                int recordsPerPercent = numAllRecords / 100;

                // progressBar is used only when progressForm is non-null, and must then be
                // non-null too.
                if(progressForm != null)
                {
                    progressBar.Value = 0;
                    progressForm.Refresh();
                }

                for (int i = 0; i < numAllRecords; i++)
                {
                    if (progressForm != null)
                    {
                        recordsSinceUpdate = recordsSinceUpdate + 1;

                        if (recordsSinceUpdate == recordsPerPercent)
                        {
                            progressBar.Value = i * 100 / numAllRecords;
                            recordsSinceUpdate = 0;
                            progressForm.Refresh();
                        }
                    }
                    nret = shapeFileManager.readRecord(out buffRecord);
                    if (nret < 0)
                    {
                        MsgBox("error: recordnum=" + nret);
                        shapeFileManager.close();
                        return -1;
                    }

                    x_min = buffRecord.xMin;
                    y_min = buffRecord.yMin;
                    x_max = buffRecord.xMax;
                    y_max = buffRecord.yMax;

                    // コンバートしたレコードの位置情報から指定範囲に入っているかどうかを確認する。
                    if (x_min > maxX) continue; // 地図の右端でのor条件
                    if (y_min > maxY) continue; // 地図の下端でのor条件
                    if (x_max < minX) continue; // 地図の左端でのor条件
                    if (y_max < minY) continue; // 地図の上端でのOR条件

                    records[numRecords] = buffRecord;

                    numRecords += 1;

                    if (numRecords == arraySize) // レコード配列のサイズを増やす
                    {
                        // Same growth pattern as the attribute search, in steps of 10000.
                        arraySize += 10000;
                        Array.Resize<clsRecord>(ref records, arraySize);
                    }

                }

                // Trims the array to the number of records that passed the test.
                Array.Resize<clsRecord>(ref records, numRecords);

                shapeFileManager.close();

                return numRecords;
            }
            catch (System.Exception e)
            {
                MsgBox(e.ToString());
                return -2;
            }
        }

        /// <summary>
        /// shapefileを複写する
        /// </summary>
        /// <param name="sourceFileName"></param>
        /// <param name="destFileName"></param>
        /// <returns>エラー時負数</returns>
        public static object shapeCopy(string sourceFileName, string destFileName)
        {
            int shapeType;
            int numRecords;
            int attributeFieldLength;
            int numFields;
            DateTime date_;
            stFieldInfo[] dbfFieldInfo = null;
            double source_minX, source_minY, source_maxX, source_maxY, source_minZ, source_maxZ, source_minM, source_maxM;

            clsRecord cRecord = null;

            try
            {
                int i;
                int nret;

                clsShapeFile cSource = new clsShapeFile();
                clsShapeFile cDest = new clsShapeFile();

                // The destination is opened for writing, which creates or truncates its three
                // files.
                cSource.open(sourceFileName, false);
                cDest.open(destFileName, true);

                // numFields receives the source file length here and is overwritten by
                // getDbfHeader.
                cSource.getShpHeader(out numFields, out shapeType, out source_minX, out source_minY, out source_maxX, out source_maxY, out source_minZ, out source_maxZ, out source_minM, out source_maxM);

                cSource.getDbfHeader(out date_, out numRecords, out attributeFieldLength, out numFields, out dbfFieldInfo);

                // -1 means measure the current stream length, which is 0 here; this first header
                // pass only reserves the header bytes so records start after them.
                cDest.setShpHeader(-1, shapeType, source_minX, source_minY, source_maxX, source_maxY, source_minZ, source_maxZ, source_minM, source_maxM);
                cDest.setShxHeader(-1, shapeType, source_minX, source_minY, source_maxX, source_maxY, source_minZ, source_maxZ, source_minM, source_maxM);
                // Copies the source field definitions and row size, which writeRecord needs to
                // size each dbf row.
                cDest.setDbfHeader(date_, numRecords, numFields, dbfFieldInfo);

                cDest.write3Headers(); // shp/shx/dbfの３ファイルヘッダーを書き込む

                // The loop count is the source's .shx-derived record count.
                numRecords = cSource.getShxNumRecords();
                for (i = 0; i < numRecords; i++)
                {
                    nret = cSource.readRecord(out cRecord);
                    if (nret < 0)
                    {
                        MsgBox("error: recordnum=" + nret);
                        cSource.close();
                        cDest.close();
                        return (-1);
                    }
                    // nret is the source record number, so the copy keeps the original numbering.
                    nret = cDest.writeRecord(nret, cRecord); // 元shapefileの情報（最小値・最大値はすでに格納）
                    if (nret < 0)
                    {
                        MsgBox("error: nret=" + nret);
                        cSource.close();
                        cDest.close();
                        return (-1);
                    }
                }
                // The EOF byte goes after the last copied row.
                cDest.writeDbfEof();

                // With -1 the lengths are now taken from the written streams, giving the final
                // sizes in words.
                cDest.setShpHeader(-1, shapeType, source_minX, source_minY, source_maxX, source_maxY, source_minZ, source_maxZ, source_minM, source_maxM);
                cDest.setShxHeader(-1, shapeType, source_minX, source_minY, source_maxX, source_maxY, source_minZ, source_maxZ, source_minM, source_maxM);
                // numRecords now holds the .shx-derived count; the dbf header size is unchanged,
                // so rewriting it does not shift the rows.
                cDest.setDbfHeader(date_, numRecords, numFields, dbfFieldInfo);

                // The headers are overwritten in place at offset 0 with the final lengths and
                // counts.
                cDest.write3Headers(); // shp/shx/dbfの３ファイルヘッダーを再度書き込む

                cSource.close();
                cDest.close();

                return 0;
            }
            catch (System.Exception e)
            {
                MsgBox(e.ToString());
                return -1;
            }
        }









// 今日的には基本関数群


        /// <summary>
        /// 4バイトのバイト順を反転する
        /// </summary>
        /// <param name="data"></param>
        /// <returns>バイト順を反転した値を返す</returns>
        public int invertInt(int data)
        {
            // 4バイトのエンディアン反転
            byte[] buff;
            byte bHigh, bLow;

            // Swaps bytes 0↔3 and 1↔2 to convert between the file's big-endian integers and the
            // machine order BitConverter uses.
            buff = System.BitConverter.GetBytes(data);

            bHigh = buff[0];
            buff[0] = buff[3];
            buff[3] = bHigh; // swap

            bLow = buff[1];
            buff[1] = buff[2];
            buff[2] = bLow; // swap

            return System.BitConverter.ToInt32(buff, 0);
        }

        /// <summary>
        /// 4バイトのバイト順を反転してbuffに格納する
        /// </summary>
        /// <param name="data"></param>
        /// <param name="buff"></param>
        /// <param name="index"></param>
        public void invertIntCopy(int data, byte[] buff, int index)
        {
            // 4バイトのエンディアン反転
            byte[] tmp;

            // Writes the value's bytes in reverse order into buff at index, giving big-endian on
            // little-endian hosts. Example: 50 becomes 00 00 00 32.
            tmp = System.BitConverter.GetBytes(data);

            buff[index] = tmp[3];
            buff[index + 1] = tmp[2];
            buff[index + 2] = tmp[1];
            buff[index + 3] = tmp[0];
        }

        /// <summary>
        /// shift jisからunicode文字列に変換する
        /// </summary>
        /// <param name="data"></param>
        /// <param name="str"></param>
        /// <returns>文字列のバイト数（エラー時負数）</returns>
        public object sjisBytes2String(byte[] data, out string str)
        {
            str = "";

            try
            {
                int i = 0;
                int n = data.Length - 1;
                // The loop stops at the first NUL; with none, i ends at the array length and the
                // whole array is decoded. Example: "NAME" then 0 gives i = 4.
                for (i = 0; i <= n; i++) if (data[i] == 0) break; // 最初のNULLコードを探す
                // A leading NUL means an empty string and a return of 0.
                if (i == 0)
                {
                    str = "";
                    return 0;
                }

                str = System.Text.Encoding.GetEncoding(932).GetString(data, 0, i);

                return i;
            }
            catch (System.Exception e)
            {
                MsgBox(e.ToString());
                return -1;
            }
        }

        /// <summary>
        /// Unicode文字列からshift jisに変換する
        /// </summary>
        /// <param name="str"></param>
        /// <param name="buff"></param>
        /// <param name="index"></param>
        /// <param name="maxBytes"></param>
        /// <returns>変換バイト数（エラー時負数）</returns>
        public object string2sjisBytes(string str, byte[] buff, int index, int maxBytes)
        {
            try
            {
                byte[] sjisBytes = null;
                int len = 0;
                // An empty or null string writes a single NUL at buff[0] and returns 0.
                if (string.IsNullOrEmpty(str))
                {
                    buff[0] = 0;
                    return 0;
                }

                sjisBytes = System.Text.Encoding.GetEncoding(932).GetBytes(str);
                len = sjisBytes.Length;
                // One byte is kept back for the NUL terminator; with maxBytes 11 at most 10 bytes
                // are copied.
                if (len > maxBytes - 1) len = maxBytes - 1;

                Array.Copy(sjisBytes, 0, buff, index, len);
                // The terminator follows the copied bytes, so readers that stop at the first NUL
                // get the same string back.
                buff[index + len] = 0;

                return len;
            }
            catch (System.Exception e)
            {
                MsgBox(e.ToString());
                return -1;
            }
        }

        /// <summary>
        /// メッセージ表示を作る
        /// </summary>
        /// <param name="message"></param>
        public static void MsgBox(string message)
        {
            // Forwards to GeoMapLib.Util.MsgBox, which every error path in this class goes
            // through.
            GeoMapLib.Util.MsgBox(message);
        }

        /// <summary>
        /// １レコード分の図形と属性
        /// </summary>
        public class clsRecord
        {
            /// <summary>
            /// Holds one of the shape-type constants; readRecord copies it straight from the .shp
            /// content and writeRecord uses it to choose the encoding.
            /// </summary>
            public int type;
            public double xMin;
            public double yMin;
            public double xMax;
            public double yMax;
            /// <summary>
            /// Number of parts as stored in the file; readRecord sets it to 1 for points and
            /// multipoints and 0 for null shapes.
            /// </summary>
            public int numParts;
            /// <summary>
            /// One clsPoints per part; points and multipoints use a single entry.
            /// </summary>
            public clsPoints[] points;
            /// <summary>
            /// One string per dbf field, decoded from the fixed-width slot with its padding still
            /// present.
            /// </summary>
            public string[] Attributes;
        }

        /// <summary>
        /// shp/shxファイルの固定長ヘッダー
        /// </summary>
        public class clsShpHeader
        {
            /// <summary>
            /// Mirrors the 100-byte .shp/.shx header; fileLength is in 16-bit words, and only
            /// fileCode and fileLength are big-endian in the file.
            /// </summary>
            public int fileCode;
            public int fileLength;
            public int version;
            public int shapeType;
            public double xMin;
            public double yMin;
            public double xMax;
            public double yMax;
            public double zMin;
            public double zMax;
            public double mMin;
            public double mMax;
            /// <summary>
            /// The five unused header integers, kept so the header round-trips; writeShpHeader
            /// writes zeros instead.
            /// </summary>
            public int[] notUsed = new int[5];
        }

        /// <summary>
        /// dbfファイルのヘッダー
        /// </summary>
        public class clsDbfHeader
        {
            /// <summary>
            /// Field order here differs from the file; readDbfHeader and writeDbfHeader fix the
            /// byte order on disk.
            /// </summary>
            public byte flag;
            public int numRecords;
            public short headerBytes;
            public short recordBytes;
            public byte transactionFlag;
            public byte encryptFlag;
            public byte mdxFlag;
            public byte driverId;
            /// <summary>
            /// Year offset from 1900, month, day, one byte each.
            /// </summary>
            public byte[] date_ = new byte[3];
            public byte[] reserved = new byte[2];
            public byte[] reserved2 = new byte[12];
            public byte[] reserved3 = new byte[2];
        }

        /// <summary>
        /// dbfファイルのフィールド定義
        /// </summary>
        public class clsDbfFieldDisc
        {
            /// <summary>
            /// Raw 32-byte descriptor; fieldType holds the dBASE type letter as a byte.
            /// </summary>
            public byte fieldType;
            public byte fieldLength;
            public byte decimalLength;
            public byte workId;
            public byte mdxFlag;
            /// <summary>
            /// NUL-terminated name in code page 932, at most 10 bytes when written through
            /// setFieldInfo.
            /// </summary>
            public byte[] fieldName = new byte[11];
            public byte[] reserved = new byte[4];
            public byte[] reserved2 = new byte[2];
            public byte[] reserved3 = new byte[10];
        }

        /// <summary>
        /// 属性フィールド情報
        /// </summary>
        public struct stFieldInfo
        {
            /// <summary>
            /// name is the decoded field name with any padding kept.
            /// </summary>
            public string name;
            /// <summary>
            /// One of _CHARACTER through _LOGICAL, or 0 for an unmapped type letter.
            /// </summary>
            public int type;
            /// <summary>
            /// Byte width of the field's slot in each dbf row.
            /// </summary>
            public int length;
            public int decimalLength;
        }
    }
}
