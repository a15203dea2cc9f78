/*
 * Holds a geographic range as minimum and maximum latitude and longitude. The constructor and set
 * store all four values as given, without checking that each minimum is below its maximum, and get
 * copies them back out through out parameters. Serializable lets the runtime serializers persist
 * it.
 */
using System;

namespace GeoMapLib
{
    //座標範囲(最小緯度経度・最大緯度経度)
    [Serializable]
    public struct stGeoMinMax
    {
        public double minLat;   // 領域の最小の緯度
        public double minLon;	// 領域の最小の経度
        public double maxLat;	// 領域の最大の緯度
        public double maxLon;	// 領域の最大の経度

        // stGeoMinMax を初期化する
        public stGeoMinMax(double minLat, double minLon,
            double maxLat, double maxLon)
        {
            this.minLat = minLat;   // クラスのminLatに引数のminLatを代入。
            this.minLon = minLon;
            this.maxLat = maxLat;
            this.maxLon = maxLon;
        }

        // 座標領域を設定する
        public void set(double minLat, double minLon,   // クラスの変数を引数で設定する。
            double maxLat, double maxLon)
        {
            this.minLat = minLat;
            this.minLon = minLon;
            this.maxLat = maxLat;
            this.maxLon = maxLon;
        }

        // 座標領域を取得する
        // ここではoutキーワードを使って変数に値を受け取る。
        public void get(out double minLat, out double minLon,
             out double maxLat, out double maxLon)
        {
            // Because this is a struct, get hands out copies, so changing the outputs leaves the
            // stored range unchanged.
            minLat = this.minLat;   //out指定していると参照渡し
            minLon = this.minLon;
            maxLat = this.maxLat;
            maxLon = this.maxLon;
        }
    }
}
