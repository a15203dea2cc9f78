/*
 * Holds a rectangle by its top and bottom latitude and its left and right longitude; the
 * constructor and set store the four values as given, without checking that top lies north of
 * bottom or left lies west of right.
 */
using System;

namespace GeoMapLib
{
    //座標領域(左上緯度経度・右下緯度経度)
    //※座標は浮動小数点です。
    [Serializable]
    public struct stGeoRect
    {
        /// <summary>
        /// The field order is top, left, bottom, right, which differs from the min/max order of
        /// stGeoMinMax, so arguments cannot be passed between the two positionally.
        /// </summary>
        public double topLat;	// 領域の上部の緯度
        public double leftLon;	// 領域の左側の経度
        public double bottomLat;	// 領域の下部の緯度
        public double rightLon;	// 領域の右側の経度

        // stGeoRect を初期化する
        public stGeoRect(double topLat, double leftLon,
            double bottomLat, double rightLon)
        {
            this.topLat = topLat;   //クラスのtopLatに引数を代入。
            this.leftLon = leftLon; 
            this.bottomLat = bottomLat;
            this.rightLon = rightLon;
        }

        //座標領域を設定する
        public void set(double topLat, double leftLon,  //クラスの変数を引数で設定する。
          double bottomLat, double rightLon)
        {
            this.topLat = topLat;
            this.leftLon = leftLon;
            this.bottomLat = bottomLat;
            this.rightLon = rightLon;
        }
    }
}
