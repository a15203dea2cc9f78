/*
 * Keeps a growable lookup from field values to icon names, stored as two parallel arrays plus a
 * count, together with the name of the field. add inserts or updates an entry, and Clone produces
 * a copy with fresh arrays.
 */
using System;

namespace GeoMapLib
{
  [Serializable()]
  public class clsFieldIcons
  {
    private string m_fieldName;           // フィールド名
    private int m_numFiledValues;         // フィールド値の種類数
    private string[] m_fieldValues;        // フィールド値
    private string[] m_iconNames;          // アイコン名

    public string fieldName
    {
      get { return m_fieldName; }
      set { m_fieldName = value; }
    }

    public int numFieldValues
    {
      get { return m_numFiledValues; }
      set { m_numFiledValues = value; }
    }

    public string[] fieldValues
    {
      get { return m_fieldValues; }
      set { m_fieldValues = value; }
    }

    public string[] iconNames
    {
      get { return m_iconNames; }
      set { m_iconNames = value; }
    }

    public int add(
        string value,           // (I) フィールド値
        string iconId)          // (I) アイコンID
    {
      try
      {
        // Every existing entry equal to value gets the new icon. Only when none matches are both
        // arrays grown by one and the pair appended. Example: on an empty table add("A","x")
        // returns 1, then add("A","y") replaces the icon and still returns 1.
        bool found = false;

        for (int i = 0; i < m_numFiledValues; i++)
        {
          if (value == m_fieldValues[i])
          {
            m_iconNames[i] = iconId;
            found = true;
          }
        }

        if (!found)
        {
          Array.Resize<string>(ref m_fieldValues, m_numFiledValues + 1);
          Array.Resize<string>(ref m_iconNames, m_numFiledValues + 1);
          m_fieldValues[m_numFiledValues] = value;
          m_iconNames[m_numFiledValues] = iconId;
          m_numFiledValues++;
        }

        return m_numFiledValues;
      }
      catch (Exception e)
      {
        Util.MsgBox(e.ToString());
        return -1;
      }
    }

    public clsFieldIcons Clone()
    {
      clsFieldIcons clone = new clsFieldIcons();
      clone.m_fieldName = (m_fieldName == null ? null : string.Copy(m_fieldName));
      clone.m_numFiledValues = m_numFiledValues;
      // The copied arrays are sized to the count, not to the source arrays' lengths, so only the
      // first numFieldValues entries are carried over.
      clone.m_fieldValues = new string[m_numFiledValues];
      clone.m_iconNames = new string[m_numFiledValues];
      for (int i = 0; i < m_numFiledValues; i++)
      {
        clone.m_fieldValues[i] = string.Copy(m_fieldValues[i]);
        clone.m_iconNames[i] = string.Copy(m_iconNames[i]);
      }
      return clone;
    }
  }
}
