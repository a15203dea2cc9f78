/*
 * Holds a set of display settings: whether icons and labels are hidden, the label font, colour and
 * frame, the icon type and name, the outline width and colours, and an optional table mapping
 * field values to icon names. Every member is a plain get/set property over a private field, with
 * no validation. The class is marked serializable, so it can be stored inside saved object graphs.
 * Clone gives an independent copy that duplicates the font and the field-icon table rather than
 * sharing them.
 */
using System;
using System.Drawing;

namespace GeoMapLib
{
  [Serializable()]
  public class clsDispSpec
  {
    private bool m_hideIcon;                  // アイコン表示しないフラグ
    private bool m_hideLabel;                 // ラベル表示しないフラグ
    private Font m_font;                      // 文字フォント
    private Color m_fontColor;                 // 文字色
    private int m_fontFrame;                  // 文字枠

    // ------アイコン-------------------------------
    private int m_iconType;                   // アイコンの型
    private string m_iconName;                // アイコン名／形状名
    // ------図形-------------------------------
    private int m_lineWidth;                  // パターン線幅
    private Color m_lineColor;                 // パターン線の色
    private Color m_fillColor;                 // パターン内部の色
    // -------------------------------------
    private clsFieldIcons m_fieldIcons;             // フィールド値とアイコンの対応

    public bool hideIcon
    {
      get { return m_hideIcon; }
      set { m_hideIcon = value; }
    }

    public bool hideLabel
    {
      get { return m_hideLabel; }
      set { m_hideLabel = value; }
    }

    public Font font
    {
      get { return m_font; }
      set { m_font = value; }
    }

    public Color fontColor
    {
      get { return m_fontColor; }
      set { m_fontColor = value; }
    }

    public int fontFrame
    {
      get { return m_fontFrame; }
      set { m_fontFrame = value; }
    }

    public int iconType
    {
      get { return m_iconType; }
      set { m_iconType = value; }
    }

    public string iconName
    {
      get { return m_iconName; }
      set { m_iconName = value; }
    }

    public int lineWidth
    {
      get { return m_lineWidth; }
      set { m_lineWidth = value; }
    }

    public Color lineColor
    {
      get { return m_lineColor; }
      set { m_lineColor = value; }
    }

    public Color fillColor
    {
      get { return m_fillColor; }
      set { m_fillColor = value; }
    }

    public clsFieldIcons fieldIcons
    {
      get { return m_fieldIcons; }
      set { m_fieldIcons = value; }
    }



    /// <summary>
    /// Builds a field-by-field copy. Flags, colours and ints are copied directly. The Font is
    /// cloned, so disposing one object's font leaves the other's intact. The field-icon table is
    /// cloned through clsFieldIcons.Clone, so a later add on either side does not affect the other.
    /// </summary>
    public clsDispSpec Clone()
    {
      clsDispSpec clone = new clsDispSpec();

      clone.hideIcon = m_hideIcon;
      clone.hideLabel = m_hideLabel;
      if (m_font != null)
        clone.font = (Font)m_font.Clone();
      else
        clone.font = m_font;
      clone.fontColor = m_fontColor;
      clone.fontFrame = m_fontFrame;
      clone.iconType = m_iconType;
      // A null icon name becomes an empty string in the copy, so a clone's iconName is never null
      // even when the source's is.
      if (m_iconName != null)
        clone.iconName = string.Copy(m_iconName);
      else
        clone.iconName = "";
      clone.lineWidth = m_lineWidth;
      clone.lineColor = m_lineColor;
      clone.fillColor = m_fillColor;
      if (m_fieldIcons != null)
        clone.fieldIcons = m_fieldIcons.Clone();
      else
        clone.fieldIcons = null;

      return clone;
    }
  }
}
