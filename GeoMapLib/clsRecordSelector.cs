/*
 * Selects the rows of a DataGridView that satisfy column conditions combined with AND or OR. The
 * selection can also be narrowed to rows whose location lies inside a circle or polygon. The
 * result is shown in the grid's row selection and also kept in the rowIsSelected flags. Depending
 * on the constructor used, a row's location comes either from a lat/lon text column or from the
 * matching clsFeatureTable record. setCircle or setPolygon must be called before selectRecords
 * uses that area type.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Text.RegularExpressions;


namespace GeoMapLib
{
  public class clsRecordSelector
  {
    /// <summary>
    /// One filter: the grid column to test, an index into conditionNames that chooses the operator,
    /// and the comparison value.
    /// </summary>
    public struct stSelectCondition
    {
      public int columnIndex;            // 条件に使うセルの列
      public int conditionIndex;     // 等号・不等号等の条件記号
      public string value;                  // 条件に使う値
    };

    string[] m_conditionNames = {
                                                         "=" ,
                                                         ">" ,
                                                         "<" ,
                                                         "含む",
                                                         "含まない"
                                                       };
    char m_latLonDelimiter;                 // 緯度と経度の区切り文字 デフォルトはスペース
    int m_latColumnIndex;                        // 緯度と経度を含む列のインデックス
    int m_numSelected;                             // 選択された行の数
    bool[] m_rowIsSelected;                      // 選択された行を示すフラグ[行数]

    DataGridView m_dgView;
    clsFeatureTable m_featureTable;

    double m_centerLat;                                  // 中心部分
    double m_centerLon;
    double m_radius;                                        // 半径

    clsPoints m_polygon;                               // 多角形の各頂点

    public bool[] rowIsSelected
    {
      get {return m_rowIsSelected;}
    }

    public string[] conditionNames
    {
      get {return m_conditionNames;}
    }
    // ----------------------------------------------------------- [clsRecordSelector] constructor
    public clsRecordSelector(
        DataGridView dgView,
        int latColumnIndex)
    {
      m_latLonDelimiter = ' ';
      m_dgView = dgView;
      m_rowIsSelected = rowIsSelected;
      m_latColumnIndex = latColumnIndex;

      m_featureTable = null;
    }

    public clsRecordSelector(
        DataGridView dgView,
        clsFeatureTable featureTable)
    {
      m_dgView = dgView;
      m_rowIsSelected = rowIsSelected;
      // With a feature table the lat column is −1, so selectRecords takes each row's location from
      // the feature table record at the same index.
      m_latColumnIndex = -1;
      m_featureTable = featureTable;
    }




    // recordSelectionCondition に合致するレコードを選択する
    // areaType  エリアによる絞り込みの有無、エリアの形状のタイプ

    public int selectRecords(
        stSelectCondition[] conditions, 
        int orAnd, 
        int areaType)
    {
      try
      {
        int numConditions = conditions.Length;  // 条件の数

        int numRows = m_dgView.RowCount;
        int numSelected = 0;

        m_rowIsSelected = new bool[numRows];

        double minLat=0f; double minLon=0f;
        double maxLat=0f; double maxLon=0f;
        // For a circle, the test is set up once through GeoF.setPointIsInsideCircle before the row
        // loop. For a polygon, its bounding box is cached for a cheap pre-check. A polygon
        // selection without setPolygon aborts with −1.
        if (areaType > 0)
        {
          switch (areaType)       // 0の場合はエリアによる絞り込みをしない
          {
            case 1:       // 円
              GeoF.setPointIsInsideCircle(m_centerLat, m_centerLon, m_radius); 
              break;
              
            case 2:       // 多角形
              if (m_polygon == null)
              {
                MessageBox.Show("多角形が設定されていません。");
                return -1;
              }
              minLat = m_polygon.minY;
              minLon = m_polygon.minX;
              maxLat = m_polygon.maxY;
              maxLon = m_polygon.maxX;
              break;
          }
        }


        bool[] isDate=null;
        if (numConditions > 0)
        {
          // Each condition value is passed through Util.getHankakuString and then treated as a
          // date when it matches numbers separated by slashes, optionally followed by digits,
          // colons and spaces. A matching value is written back in its converted form into the
          // caller's conditions array.
          Regex dateRegex = new Regex("^[0-9]+/[0-9]+/[0-9]+[0-9: ]*$");     //  日付時刻？（日付と時刻の間は空白）
          isDate = new bool[numConditions];
          for (int i = 0; i < numConditions; i++)
          {
            stSelectCondition cond = conditions[i];
            string hanStr = Util.getHankakuString(cond.value);      // 半角文字にして
            Match match = dateRegex.Match(hanStr);
            isDate[i] = match.Success;
            if (match.Success)
            {
              cond.value = hanStr;
              conditions[i] = cond;
            }
          }
        }

        for (int r=0; r<numRows; r++)
        {
          bool selected = false;
          DataGridViewRow row = m_dgView.Rows[r];
          if (numConditions > 0)
          {
            selected = false;

            // orAnd 1 means AND: the loop stops at the first failing condition. orAnd 0 means OR:
            // it stops at the first passing one. The row takes the last evaluated result, e.g. AND
            // over (pass, fail) stops at the second and leaves the row unselected.
            for (int c = 0; c < numConditions; c++)
            {
              stSelectCondition condition = conditions[c];
              int columnIndex = condition.columnIndex;
              int conditionIndex = condition.conditionIndex;
              string value = condition.value;

              if (row.Cells[columnIndex].Value == null)     // 空のセルはこの条件に合わない（AND なら行は選ばれない）
              {
                selected = false;
                if (orAnd == 1)   break;
                continue;
              }
              string cellValue = row.Cells[columnIndex].Value.ToString().Trim();
              string conditionStr = m_conditionNames[conditionIndex];

              DateTime cellDateTime = DateTime.MinValue;
              DateTime valueDateTime = DateTime.MinValue;
              // A date that fails to parse stays DateTime.MinValue. "=" compares only the calendar
              // date, while ">" and "<" compare the full time.
              if (isDate[c])
              {
                DateTime.TryParse(cellValue, out cellDateTime);
                DateTime.TryParse(value, out valueDateTime);
              }

              switch (conditionStr)
              {
                case "=":
                  selected = isDate[c] ? cellDateTime.Date == valueDateTime.Date : cellValue == value;
                  break;

                case ">":
                  selected = isDate[c] ? cellDateTime > valueDateTime : compareStr(conditionStr, cellValue, value);
                  break;

                case "<":
                  selected = isDate[c] ? cellDateTime < valueDateTime : compareStr(conditionStr, cellValue, value);
                  break;

                // The contains tests use IndexOf on the trimmed cell text and ignore the date
                // flag.
                case "含む":
                  selected = (cellValue.IndexOf(value) >= 0);
                  break;

                case "含まない":
                  selected = (cellValue.IndexOf(value) < 0);
                  break;
              }

              if (!selected && orAnd == 1)   break;
              if (selected && orAnd == 0)   break;
            }
          }
          else
          {
            selected = true;     // 条件が指定されていない場合は選択
          }

          // エリアにより絞り込みをしている場合
          if (areaType > 0 && selected)
          {
            // The area test starts each row unselected, with latitude 90 and longitude 180 as
            // defaults. With the text column, a missing or unparseable pair keeps latitude at 90
            // or resets it to 90.
            selected = false;
            double lat = 90.0;
            double lon = 180.0;
            if (m_latColumnIndex >= 0)
            {
              if (row.Cells[m_latColumnIndex].Value != null)
              {
                string[] latLon = row.Cells[m_latColumnIndex].Value.ToString().Split(m_latLonDelimiter);
                if (latLon.Length < 2 ||
                    !double.TryParse(latLon[0], out lat) ||
                    !double.TryParse(latLon[1], out lon))
                {
                  lat = 90.0;
                }
              }
            }
            else if (m_featureTable != null)
            {
              // Row r is read from records[r], so grid rows and feature records must match in
              // order and count. A record without geometry skips the rest of the loop, so its flag
              // stays false and it is not counted.
              clsFeatureTable.clsRecord record = m_featureTable.records[r];

              if (record.geometry == null)
              {
                row.Selected = false;     // 前回の選択表示を残さない
                continue;
              }

              // The location used is the centre of the record's first line.
              lat = record.geometry.lines[0].centerY;
              lon = record.geometry.lines[0].centerX;
            }
            switch (areaType)
            {
              case 1:         // 円
                selected = GeoF.pointIsInsideCircle(lat, lon);
                break;
              case 2:         // 多角形
                // The bounding-box check skips the point-in-polygon test for points outside the
                // box.
                if (lat >= minLat && lat <= maxLat && lon >= minLon && lon <= maxLon)
                {
                  selected = Geometry.pointIsInside(lon, lat, m_polygon);
                }
                break;
            }
          }

          // The grid selection, the flag array and the count are updated together for each row.
          // The final count is stored in m_numSelected and also returned.
          row.Selected = selected;
          m_rowIsSelected[r] = selected;
          if (selected)
          {
            numSelected++;
          }
        }
        m_numSelected = numSelected;
        return numSelected;
      }
      catch (Exception e)
      {
        Util.MsgBox(e.ToString());
        return -1;
      }
    }

    public void setCircle(
        double centerLat,
        double centerLon,
        double radius)
    {
      m_centerLat = centerLat;
      m_centerLon = centerLon;
      m_radius = radius;
    }

    public void setPolygon(
        clsPoints polygon)
    {
      m_polygon = polygon;
    }

    public bool checkAreaParameters(int areaType)
    {
      if (areaType == 1)
      {
        // A circle is accepted only when its centre lies strictly between latitudes 20 and 50 and
        // longitudes 120 and 150, and its radius is positive. Any other area type, including 0,
        // only needs a polygon to be set.
        return (m_centerLat < 50 && m_centerLat > 20 && m_centerLon > 120 && m_centerLon < 150 && m_radius > 0);
      }
      else
      {
        return (m_polygon != null);
      }
    }

    public int dispSelectArea(
        int areaType,           // (I) 1:円 2:多角形 0:なし
        clsProAtlas map,        // (I)
        string collectionId)   // (I)
    {
      try
      {
        // The collection is erased before anything is drawn, so calling with areaType 0 clears a
        // previously shown area.
        map.eraseMap(collectionId);

        if (areaType == 0)
          return 0;

        switch (areaType)
        {
          case 1:     // 円
            map.dispCircle(collectionId, m_centerLat, m_centerLon, m_radius, Color.Blue, Color.Empty, "");
            break;

          case 2:     // 多角形
            map.dispPolygon(collectionId, m_polygon, Color.Blue, Color.Empty, "");
            break;
        }

        return 0;
      }
      catch(Exception e)
      {
        Util.MsgBox(e.ToString());
        return -1;
      }
    }



    public void clearSelection()
    {
      m_dgView.ClearSelection();
      m_numSelected = 0;
      m_rowIsSelected = null;
    }
    
    /// <summary>
    /// Requires a prior selectRecords with the grid's row count unchanged, since it reads one flag
    /// per current row.
    /// </summary>
    public void setRowsSelection()
    {
      int numRows = m_dgView.RowCount;
      for (int i=0; i<numRows; i++)
      {
        m_dgView.Rows[i].Selected = m_rowIsSelected[i];
      }
    }

    public bool compareStr(string condition, string str1, string str2)
    {
      double dblStr1;
      double dblStr2 = 0;

      // Compares numerically only when both strings parse as doubles, and otherwise uses
      // string.Compare. For example, "10" > "9" is true as numbers but false as text. Operators
      // other than > and < return false.
      bool success = double.TryParse(str1, out dblStr1);
      if (success)
        success = double.TryParse(str2, out dblStr2);

      switch (condition)
      {
        case ">":
          if (success)
            return (dblStr1 > dblStr2);
          else
            return (string.Compare(str1, str2) > 0);

        case "<":
          if (success)
            return (dblStr1 < dblStr2);
          else
            return (string.Compare(str1, str2) < 0);

        default:
          return false;
      }
    }
  }



}
