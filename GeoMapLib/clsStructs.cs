/*
 * Defines small serializable value types: an x/y coordinate pair and two records of GPS reception
 * data. One holds fix quality and satellite count; the other holds a single satellite's signal
 * level and its azimuth and elevation.
 */
using System;

namespace GeoMapLib
{
  // 平面座標値（x,y）
  [Serializable()]
  public struct stXY
  {
    public double x;
    public double y;

    public stXY(double x, double y)
    {
      this.x = x;
      this.y = y;
    }
  };

  [Serializable()]
  public struct stGpsRecvInfo
  {
    public byte numSattelites;          // 衛星捕捉数
    public byte DGPS;                   // DGPSの利用
    public float GDOP;                  // 幾何学的精度劣化
    public float PDOP;                  // 位置精度劣化
    public float HDOP;                  // 水平位置精度劣化
  };

  [Serializable()]
  public struct stGpsSatelliteInfo
  {
    public byte id;                   // 衛星のID
    public byte signalLevel;          // 衛星電波の強さ
    public short azimuth;                // 方位
    public short elevation;               // 高度
  };


}
