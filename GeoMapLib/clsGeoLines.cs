/*
 * Groups clsGeoLine shapes under one ID, with summary fields for the overall latitude/longitude
 * bounds, the start/end time span and the total distance. Lines sit in an array grown or shrunk
 * one element at a time, with m_numLines kept equal to its used length. setFields recomputes the
 * summaries from the lines, and it must be called after the set changes for them to stay current.
 * save and load persist the whole object through BinaryFormatter, and load limits the rebuilt
 * types via clsGeoLinesBinder.
 */
using System;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;

namespace GeoMapLib
{
  // ---------------------------------------------------------------------------------------------------- [GeoLines]
  [Serializable()]
  public class clsGeoLines
  {
    private string m_id;                 // Geo　ID
    private DateTime m_startTime;        // 開始時刻
    private DateTime m_endTime;          // 終了時刻
    private double m_latMin;               // 緯度・経度の最小値・最大値
    private double m_latMax;
    private double m_lonMin;
    private double m_lonMax;
    private double m_distance;             // 最短距離（スプライン演算後）
    private int m_numLines;                // 図形の数
    private clsGeoLine[] m_lines;          // geolineへの参照　配列 領域
    private string m_comment;

    // ------------------------------------------------------------------ Geo　ID
    public string id
    {
      get { return m_id; }
      set { m_id = value; }
    }
    // ------------------------------------------------------------------ 図形の数
    public int numLines
    {
      get { return m_numLines; }
      set { m_numLines = value; }
    }
    // ---------------------------------------------------------------- Geolineへの参照　配列 領域
    public clsGeoLine[] lines
    {
      get { return m_lines; }
      set { m_lines = value; }
    }
    // ------------------------------------------------------------------ 開始時刻
    public DateTime startTime
    {
      get { return m_startTime; }
      set { m_startTime = value; }
    }
    // ------------------------------------------------------------------ 終了時刻
    public DateTime endTime
    {
      get { return m_endTime; }
      set { m_endTime = value; }
    }
    // ------------------------------------------------------------------ 距離（スプライン演算後の最短距離）
    public double distance
    {
      get { return m_distance; }
      set { m_distance = value; }
    }
    public string comment
    {
      get { return m_comment; }
      set { m_comment = value; }
    }

    // ---------------------------------------------------- [clsGeoLines] コンストラクタ
    public clsGeoLines()
    {
    }

    // ---------------------------------------------------- [clsGeoLines] コンストラクタ
    public clsGeoLines(double lat, double lon)
    {
      try
      {
        clsGeoLine line = new clsGeoLine();
        line.setNumPoints(1);
        // storePoint takes x then y, so longitude goes in as x and latitude as y. This matches
        // setFields, which reads latitude bounds from minY/maxY.
        line.storePoint(0, lon, lat);
        // The line's bounds must be computed before setFields, which reads them.
        line.calcCenterMinMax();

        addLine(line);

        setFields();
      }
      catch (Exception e)
      {
        Util.MsgBox(e.ToString());
      }
    }

    // ---------------------------------------------------- [clsGeoLines] コンストラクタ
    public clsGeoLines(clsGeoLine line)
    {
      try
      {
        addLine(line);
        setFields();
      }
      catch (Exception e)
      {
        Util.MsgBox(e.ToString());
      }
    }

    public void getMinMax(ref double minLat, ref double minLon, ref double maxLat, ref double maxLon)
    {
      minLat = m_latMin;
      minLon = m_lonMin;
      maxLat = m_latMax;
      maxLon = m_lonMax;
    }
    // ------------------------------------------------------------------ 図形を追加する[addLine]
    public int addLine(clsGeoLine line)                    // (I) 追加する図形
    {
      try
      {
        // Grows the array by exactly one slot per call; Array.Resize creates the array when it is
        // null. Returns the new count, e.g. 1 on the first call.
        m_numLines++;
        Array.Resize(ref m_lines, m_numLines);
        m_lines[m_numLines - 1] = line;
        return m_numLines;
      }
      catch (Exception e)
      {
        Util.MsgBox(e.ToString());
        return -1;
      }
    }

    // ------------------------------------------------------------------ 図形を削除する[removeLine]
    public int removeLine(int index)                  // (I)  削除する图形の配列形アドレス
    {
      try
      {
        Util.removeArray<clsGeoLine>(ref m_lines, index);
        // The count is re-read from the array length, so it stays equal to it after
        // Util.removeArray shortens the array.
        m_numLines = m_lines.Length;
        return 0;
      }
      catch (Exception e)
      {
        Util.MsgBox(e.ToString());
        return -1;
      }
    }

    // ------------------------------------------------------------------ 図形を削除する[removeLine]
    public int removeLine(string id)                  // (I) 削除する図形のID
    {
      // Only the first line whose ID matches is removed. −1 means no line matched.
      for (int i = 0; i < m_numLines; i++)
      {
        if (m_lines[i].id == id)
        {
          return removeLine(i);
        }
      }
      return -1;
    }

    // ------------------------------------------------------------------ 図形を取り出す[getLine]
    public clsGeoLine getLine(int index)                  // (I) 
    {
      // Out-of-range indexes return null instead of throwing.
      if (index < 0 || index >= m_numLines)
        return null;

      return m_lines[index];
    }

    // ------------------------------------------------------------------ 図形を取り出す[getLine]
    public clsGeoLine getLine(
        string idStr)                  // (I) 
    {
      // An empty ID never matches. A null ID is still searched and matches only lines whose id is
      // null.
      if (idStr == "")
        return null;

      try
      {
        for (int i = 0; i < m_numLines; i++)
        {
          clsGeoLine line = m_lines[i];
          if (line.id == idStr)
          {
            return line;
          }
        }
        return null;
      }
      catch (Exception e)
      {
        Util.MsgBox(e.ToString());
        return null;
      }
    }

    public int setFields()
    {
      try
      {
        double minLat = 0;
        double minLon = 0;
        double maxLat = 0;
        double maxLon = 0;
        long startTime = 0;
        long endTime = 0;
        double distance = 0;
        // first stays true until a line with at least one point is seen, so lines without points
        // never add zeros to the bounds.
        bool first = true;         // 点のある最初の線で初期化する

        for (int i = 0; i < m_numLines; i++)
        {
          clsGeoLine line = m_lines[i];

          if (line.numPoints < 1)
            continue;

          int numPoints = line.numPoints;

          if (first)
          {
            first = false;
            minLat = line.minY;
            minLon = line.minX;
            maxLat = line.maxY;
            maxLon = line.maxX;

            // Times are tick counts taken from the first and last point of each line, which
            // assumes each line's time array is in point order. Lines without a time array leave
            // the span unchanged.
            if (line.time != null)
            {
              startTime = line.time[0];
              endTime = line.time[numPoints - 1];
            }
            distance = line.distance;
          }
          else
          {
            minLon = (minLon <= line.minX) ? minLon : line.minX;
            minLat = (minLat <= line.minY) ? minLat : line.minY;
            maxLon = (maxLon >= line.maxX) ? maxLon : line.maxX;
            maxLat = (maxLat >= line.maxY) ? maxLat : line.maxY;
            if (line.time != null)
            {
              startTime = (startTime <= line.time[0]) ? startTime : line.time[0];
              endTime = (endTime >= line.time[numPoints - 1]) ? endTime : line.time[numPoints - 1];
            }
            distance += line.distance;
          }
        }

        // If no line has points, every summary stays zero and both times become DateTime(0).
        m_latMin = minLat;
        m_latMax = maxLat;
        m_lonMin = minLon;
        m_lonMax = maxLon;
        m_startTime = new DateTime(startTime);
        m_endTime = new DateTime(endTime);
        m_distance = distance;
        
        return 0;
      }
      catch (Exception e)
      {
        Util.MsgBox(e.ToString());
        return -1;
      }
    }

    // ------------------------------------------------------------------ ファイルに保存する[save]
    public int save(string filePath)                   // (I) ファイルパス
    {
      FileStream stream = null;
      try
      {
        // A start time below one tick means the summaries were never filled in, so they are
        // computed before writing.
        if (m_startTime < new DateTime(1))
          setFields();

        stream = new FileStream(filePath,FileMode.Create, FileAccess.Write);
        BinaryFormatter formatter = new BinaryFormatter();
        // Serializes this object and everything reachable from it, including every clsGeoLine,
        // into a file that is created or overwritten.
        formatter.Serialize(stream, this);
        stream.Close();
        return 0;
      }
      catch (Exception e)
      {
        // The stream is closed on failure as well as on success. Errors are shown in a message box
        // and reported as −1.
        if (stream != null) stream.Close();
        Util.MsgBox(e.ToString());
        return -1;
      }
    }


    // ------------------------------------------------------------------ ファイルから読み込む[load]
    public int load(string filePath)                   // (I) ファイルパス
    {
      FileStream stream = null;
      try
      {
        stream = new FileStream(filePath, FileMode.Open, FileAccess.Read);
        BinaryFormatter formatter = new BinaryFormatter();
        // The binder limits deserialization to the types clsGeoLinesBinder accepts. Any other type
        // in the file throws, and load returns −1 with this object unchanged.
        formatter.Binder = new clsGeoLinesBinder();
        clsGeoLines loaded = (clsGeoLines)formatter.Deserialize(stream);

        // Fields are copied from the loaded instance into this one, so callers holding a reference
        // to this object see the loaded data.
        m_id = loaded.m_id;
        m_startTime = loaded.m_startTime;
        m_endTime = loaded.m_endTime;
        m_latMin = loaded.m_latMin;
        m_latMax = loaded.m_latMax;
        m_lonMin = loaded.m_lonMin;
        m_lonMax = loaded.m_lonMax;
        m_distance = loaded.m_distance;
        m_numLines = loaded.m_numLines;
        m_lines = loaded.m_lines;
        m_comment = loaded.m_comment;
        stream.Close();
        return 0;
      }
      catch (Exception e)
      {
        if (stream != null) stream.Close();
        Util.MsgBox(e.ToString());
        return -1;
      }
    }

  }

  // 読み込み時に復元を許す型を限定する（clsGeoLines と clsFeatureTable の load が使う）
  internal sealed class clsGeoLinesBinder : SerializationBinder
  {
    /// <summary>
    /// Resolves the type named in the stream and rejects it unless isAllowed accepts it; a
    /// rejection fails the whole deserialization. Names that do not resolve also fail.
    /// </summary>
    public override Type BindToType(string assemblyName, string typeName)
    {
      Type type = Type.GetType(typeName + ", " + assemblyName, false);
      if (type == null || !isAllowed(type))
        throw new SerializationException("許可されていない型です: " + typeName);
      return type;
    }

    private static bool isAllowed(Type type)
    {
      // Arrays are judged by their element type, and generic collections by each type argument,
      // recursively. Besides this assembly's own types, only primitives, enums, string, DateTime,
      // TimeSpan, decimal, System.Drawing value types and Font are accepted.
      if (type.IsArray)
        return isAllowed(type.GetElementType());
      if (type.Assembly == typeof(clsGeoLines).Assembly)
        return true;
      if (type.IsPrimitive || type.IsEnum || type == typeof(string) || type == typeof(DateTime)
          || type == typeof(TimeSpan) || type == typeof(decimal))
        return true;
      if (type.Namespace == "System.Drawing" && (type.IsValueType || type == typeof(System.Drawing.Font)))
        return true;
      if (type.IsGenericType && type.Namespace == "System.Collections.Generic")
      {
        foreach (Type arg in type.GetGenericArguments())
        {
          if (!isAllowed(arg))
            return false;
        }
        return true;
      }
      return false;
    }
  }
}
