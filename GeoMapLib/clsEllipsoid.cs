/*
 * Models a reference ellipsoid and provides geodesic helpers on it: radii of curvature,
 * short-range distances between latitude/longitude points, and meridian arc length. The
 * constructor picks Bessel or GRS80 axes and calls setParam, which derives the eccentricity and
 * the arc-length series coefficients. The other methods read those fields, so setParam must run
 * before them. Distances use a flat approximation at the mean latitude rather than an exact
 * geodesic.
 */
using System;
using System.Windows.Forms;

namespace GeoMapLib
{
  public class clsEllipsoid
  {
    public double m_a;                         // 長軸の長さ
    public double m_b;                         // 短軸の長さ
    public double m_f;                         // 扁平率
    public double m_e;                         // 離心率
    public double m_e2;                        // 離心率の２乗

    // 子午線弧長の計算に関係する変数
    private double m_CoeffA;
    private double m_CoeffB;
    private double m_CoeffC;
    private double m_CoeffD;
    private double m_CoeffE;
    private double m_CoeffF;

    // 楕円体の長軸、短軸を与えて、各種長さを計算する
    public void setParam(
        double a,
        double b)
    {
      try
      {
        m_a = a;
        m_b = b;
        // Flattening is f = (a − b)/a and squared eccentricity is e² = (a² − b²)/a². For GRS80
        // this gives e² ≈ 0.00669.
        m_f = (a - b) / a;
        m_e = Math.Sqrt((a * a - b * b) / (a * a));
        m_e2 = m_e * m_e;

        double eP = m_e2;
        double eP2 = eP * eP;
        double eP3 = eP2 * eP;
        double eP4 = eP3 * eP;
        double eP5 = eP4 * eP;

        // These are the coefficients of the meridian arc-length series in powers of e², up to e¹⁰.
        // getMeridianLength pairs them with sine terms of 2φ through 10φ.
        m_CoeffA = 1.0 + (3.0 / 4) * eP + (45.0 / 64) * eP2 + (175.0 / 256) * eP3
          + (11025.0 / 16384) * eP4 + (43659.0 / 65536) * eP5;

        m_CoeffB = (3.0 / 4) * eP + (15.0 / 16) * eP2 + (525.0 / 512) * eP3
         + (2205.0 / 2048) * eP4 + (72765.0 / 65536) * eP5;

        m_CoeffC = (15.0 / 64) * eP2 + (105.0 / 256) * eP3
         + (2205.0 / 4096) * eP4 + (10395.0 / 16384) * eP5;

        m_CoeffD = (35.0 / 512) * eP3 + (315.0 / 2048) * eP4 + (31185.0 / 131072) * eP5;

        m_CoeffE = (315.0 / 16384) * eP4 + (3465.0 / 65536) * eP5;

        m_CoeffF = (693.0 / 131072) * eP5;
      }
      catch (Exception e)
      {
        Util.MsgBox(e.ToString());
      }
    }


    // コンストラクタ
    // ellipsoidNum 楕円体の種類（０：GRS80　１：BESSEL）
    public clsEllipsoid(
        int ellipsoidNum)
    {
      // Any value other than Const.BESSEL, including unknown ones, falls through to the GRS80
      // axes.
      switch (ellipsoidNum)
      {
        case Const.BESSEL:
          setParam(6377397.155, 6356078.96283244);
          break;
        case Const.GRS80:
        default:
          setParam(6378137.0, 6356752.31414036);
          break;
      }
    }

    // Rmの計算
    // lat   緯度　ラジアン
    public double getMeridianRadius(
        double lat)
    {
      double snLat = Math.Sin(lat);
      double tmpSumE = Math.Sqrt(1.0 - m_e2 * snLat * snLat);
      // Uses W = sqrt(1 − e² sin²φ) and Rm = a(1 − e²)/W³. At the equator W = 1, so for GRS80 Rm =
      // b²/a ≈ 6,335,439 m, its smallest value.
      double Rm = m_a * (1.0 - m_e2) / (tmpSumE * tmpSumE * tmpSumE);
      return Rm;
    }

    // Rnの計算
    // lat   緯度　ラジアン
    public double getPrimeVerticalRadius(
        double lat)
    {
      double snLat = Math.Sin(lat);
      double tmpSumE = Math.Sqrt(1.0 - m_e2 * snLat * snLat);
      // Rn = a/W, with the same W as the meridian radius. At the equator it equals a, which is
      // 6,378,137 m for GRS80.
      double Rn = m_a / tmpSumE;
      return Rn;
    }


    // 経緯度nからnまでの距離を求める（0.3mmの精度）
    // lat1 点1の緯度
    // lon1 点1の経度
    // lat2 点2の緯度
    // lon2 点2の経度
    public double getDistance(
        double lat1,
        double lon1,
        double lat2,
        double lon2)
    {
      // Inputs are in degrees. Both radii are taken at the mean latitude and the two components
      // are combined by Pythagoras, so the result holds only for nearby points. Example: a 0.01°
      // latitude step at the equator on GRS80 gives 0.01 × 0.017453 × 6,335,439 ≈ 1,106 m.
      double latMean = (lat1 + lat2) / 2.0 * Const.DEG2RAD;

      double Rm = getMeridianRadius(latMean);
      double Rn = getPrimeVerticalRadius(latMean);

      double latdiff = (lat1 - lat2) * Const.DEG2RAD * Rm;
      double londiff = (lon1 - lon2) * Const.DEG2RAD * Math.Cos(latMean) * Rn;
      double L = Math.Sqrt(latdiff * latdiff + londiff * londiff);

      return L;
    }

    public double getDistance(
        stXY[] points,          // 経緯度の配列（度）
        int numPoints)          // 点数
    {
      try
      {
        // Fewer than two points give zero. Otherwise the lengths of consecutive segments are
        // summed, and each segment's end point becomes the start of the next.
        if (numPoints < 2)
          return 0;

        double latStart = points[0].x * Const.DEG2RAD;
        double lonStart = points[0].y * Const.DEG2RAD;

        double L = 0;
        int nNumM1 = numPoints-1;
        for (int i=0; i<nNumM1; i++)
        {
          double latEnd = points[i+1].x * Const.DEG2RAD;
          double lonEnd = points[i+1].y * Const.DEG2RAD;
          double latMean = (lonStart + lonEnd) / 2.0;
          double Rm = getMeridianRadius(latMean);
          double Rn = getPrimeVerticalRadius(latMean);

          double latdiff = (lonStart - lonEnd) * Rm;
          double londiff = (latStart - latEnd) * Math.Cos(latMean) * Rn;
          L += Math.Sqrt(latdiff * latdiff + londiff * londiff);

          lonStart = lonEnd;
          latStart = latEnd;
        }
        return L;
      }
      catch (Exception e)
      {
        Util.MsgBox(e.ToString());
        return 0;
      }
    }

    // 緯度phi1からphi2までの子午線弧長の長さ
    public double getMeridianLength(
        double phi1,
        double phi2)
    {
      try
      {
        double term1 = m_CoeffA * (phi2 - phi1);
        double term2 = m_CoeffB * (Math.Sin(2.0 * phi2) - Math.Sin(2.0 * phi1)) / 2.0;
        double term3 = m_CoeffC * (Math.Sin(4.0 * phi2) - Math.Sin(4.0 * phi1)) / 4.0;
        double term4 = m_CoeffD * (Math.Sin(6.0 * phi2) - Math.Sin(6.0 * phi1)) / 6.0;
        double term5 = m_CoeffE * (Math.Sin(8.0 * phi2) - Math.Sin(8.0 * phi1)) / 8.0;
        double term6 = m_CoeffF * (Math.Sin(10.0 * phi2) - Math.Sin(10.0 * phi1)) / 10.0;

        // Each sine difference is divided by its multiple (2, 4, … 10), as in integrating cos(kφ).
        // The alternating sum is then scaled by a(1 − e²). Inputs are radians, and swapping phi1
        // and phi2 flips the sign. An exception returns −1 after a message box.
        return (m_a * (1.0 - m_e2) * (term1 - term2 + term3 - term4 + term5 - term6));
      }
      catch (Exception e)
      {
        Util.MsgBox(e.ToString());
        return -1;
      }
    }

  }
}
