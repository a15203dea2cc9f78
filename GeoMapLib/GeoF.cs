/*
 * Converts between metric distances and latitude/longitude differences around a centre point using
 * a clsGaussKruger object, and tests whether points lie within a circle. setPointIsInsideCircle
 * must be called first. It stores the centre, radius in km and an ellipsoid, and precomputes two
 * boxes: an outer one that encloses the circle and an inner one that lies inside it.
 * pointIsInsideCircle then rejects points outside the outer box, accepts points inside the inner
 * box, and computes an ellipsoid distance only for the rest. The conversion methods report errors
 * with a message box and a -1 or 0 return rather than by throwing.
 */
using System;

namespace GeoMapLib
{
    public static class GeoF //座標計算用クラス。
    {
        /// <summary>
        /// This static state is written entirely by setPointIsInsideCircle and read by
        /// pointIsInsideCircle. Only one circle is active per process, and a new setup replaces the
        /// previous one. Before any setup every bound is 0, so pointIsInsideCircle returns true
        /// only for (0, 0) and false for every other point.
        /// </summary>
        private static double m_centerLat;  // 任意の地点の緯度
        private static double m_centerLon;  // 任意の地点の経度
        private static double m_radius;   // 任意の地点を中心点とした円の半径[km]
        private static double m_minLat; // 円が収まる四角-小
        private static double m_minLon;
        private static double m_maxLat; // 円が収まる四角-大
        private static double m_maxLon;
        /// <summary>
        /// The inner box is built from radius/1.42, so its corners lie about radius × 1.414 / 1.42
        /// ≈ 0.996 × radius from the centre, just inside the circle.
        /// </summary>
        private static double m_minLat2;   //円に収まる四角-小
        private static double m_minLon2;
        private static double m_maxLat2; // 円に収まる四角-大
        private static double m_maxLon2;
        /// <summary>
        /// The ellipsoid is created by setPointIsInsideCircle and used by pointIsInsideCircle only
        /// for points that fall between the two boxes.
        /// </summary>
        private static clsEllipsoid m_ellipsoid;

        // 緯度と距離（指定した経緯度の場所から指定した距離離れた場所までの緯度差・経度差）
        public static int length2Degree(double centerLat, double centerLon,
            double distance, out double latLength, out double lonLength)
        {
            // The outputs are zeroed first, so if an exception occurs the caller gets 0 for both
            // spans together with the -1 return.
            latLength = 0;
            lonLength = 0;

            try
            {
                clsGaussKruger myGauss = new clsGaussKruger(1);

                //南北方向の距離計算
                double fLat;
                double fLon;
                // The first offset passed to xy2latlon is north-south: this call moves only along
                // it, and only the returned latitude is kept.
                myGauss.xy2latlon(centerLat, centerLon, 1, distance, 0, out fLat, out fLon);
                latLength = fLat - centerLat;    //mを度に変換

                //東西方向の距離計算
                myGauss.xy2latlon(centerLat, centerLon, 1, 0, distance, out fLat, out fLon);
                lonLength = fLon - centerLon;    //mを度に変換

                return 0;
            }
            catch (Exception e)
            {
                Util.MsgBox(e.ToString());
                return -1;
            }
        }

        /// <summary>
        /// Works as the inverse of length2Degree along one axis. It shifts the centre by degree in
        /// latitude or longitude, projects that point with latlon2xy relative to the centre, and
        /// returns the north-south x or east-west y offset in metres. On failure it shows a message
        /// and returns 0, which a caller cannot tell apart from a zero-degree input.
        /// </summary>
        public static double degree2Length(double centerLat, double centerLon, 
            double degree, bool degreeIsLatitude)
        {
            try
            {
                clsGaussKruger myGauss = new clsGaussKruger(1);
                double outX;
                double outY;
                double returnLength;

                if (degreeIsLatitude)
                {
                    myGauss.latlon2xy(centerLat, centerLon, 1, 
                                centerLat + degree, centerLon, out outX, out outY);
                    returnLength = outX;
                }
                else
                {
                    myGauss.latlon2xy(centerLat, centerLon, 1, 
                                centerLat, centerLon + degree, out outX, out outY);
                    returnLength = outY;
                }
                return returnLength;
            }
            catch (Exception e)
            {
                Util.MsgBox(e.ToString());
                return 0 ;
            }
        }
        // 緯度と距離（指定した経緯度の場所から指定した距離離れた場所の経緯度を求める）
        public static int getPolarPoint(double centerLat, double centerLon,
            double degree, double mDistance, out double lat, out double lon)
        {
            lat = 0;
            lon = 0;

            try
            {
                clsGaussKruger myGauss = new clsGaussKruger(1);

                // The angle is counted from east towards north. sin gives the north-south offset
                // passed first and cos the east-west offset passed second, so 90° with 500 m lands
                // 500 m due north and 0° lands due east.
                double dfixX = mDistance * Math.Cos(degree * (Math.PI / 180));
                double dfixY = mDistance * Math.Sin(degree * (Math.PI / 180));

                myGauss.xy2latlon(centerLat, centerLon, 1,
                                dfixY, dfixX, out lat, out lon);

                return 0;
            }
            catch (Exception e)
            {
                Util.MsgBox(e.ToString());
                return -1;
            }
        }
        // 緯度と距離（指定した経緯度の場所を角度と距離で求める）
        public static int getPolarAngle(double centerLat, double centerLon,
            double lat, double lon, out double degree, out double mDistance)
        {
            degree = 0;
            mDistance = 0;

            try
            {
                clsGaussKruger myGauss = new clsGaussKruger(1);

                double dX;
                double dY;

                // dX is the north-south and dY the east-west offset in metres. Atan2(dX, dY) gives
                // the angle from east towards north in the range -180..180, matching
                // getPolarPoint. For example, a point 300 m north and 400 m east gives about
                // 36.87° and 500 m.
                myGauss.latlon2xy(centerLat, centerLon, 1, lat, lon, out dX, out dY);
                degree = Math.Atan2(dX, dY) * (180 / Math.PI);
                mDistance = Math.Sqrt(dX * dX + dY * dY);
                return 0;
            }
            catch (Exception e)
            {
                Util.MsgBox(e.ToString());
                return -1;
            }
        }
        //円の範囲内に収まっているかどうか
        public static bool pointIsInsideCircle(double lat, double lon)
        {
            // Each stage is cheaper than the next, so most points are settled by the box tests
            // alone. The exact distance is divided by 1000 so it compares in km with m_radius. Any
            // exception, including a missing ellipsoid, counts as outside.
            try
            {
                if (lat < m_minLat ||
                    lon < m_minLon ||
                    lat > m_maxLat ||
                    lon > m_maxLon)

                    return false;

            //絶対に範囲内になる場合
                if (lat >= m_minLat2 &&
                    lon >= m_minLon2 &&
                    lat <= m_maxLat2 &&
                    lon <= m_maxLon2)

                    return true;

            //細かい距離の計算を行う
                double distance = m_ellipsoid.getDistance(m_centerLat, m_centerLon,
                                                        lat, lon) /1000;

                // A point exactly on the radius counts as inside.
                return distance <= m_radius;
            }
            catch (Exception)
            {
                return false;
            }
        }

        // pointIsInsideCircleで使用する変数を計算
        public static int setPointIsInsideCircle(double centerLat,
                    double centerLon, double radius)
        {
            // The radius is given in km and converted to metres for length2Degree. The outer box
            // uses the full radius, so its sides touch the circle.
            try
            {
                m_ellipsoid = new clsEllipsoid(0);
                m_centerLat = centerLat;
                m_centerLon = centerLon;
                m_radius = radius;

                double latLength;
                double lonLength;

            //四方の範囲    緯度差　経度差
                length2Degree(m_centerLat, m_centerLon, m_radius * 1000,
                            out latLength, out lonLength);

                m_minLat = m_centerLat - latLength;
                m_minLon = m_centerLon - lonLength;
                m_maxLat = m_centerLat + latLength;
                m_maxLon = m_centerLon + lonLength;

            //絶対に範囲内になることが確定している場所

                length2Degree(m_centerLat, m_centerLon, 
                            m_radius * 1000 / 1.42, 
                            out latLength, out lonLength);
                // Worked example: a 10 km radius gives half-widths for about 7042 m, and a corner
                // of that square lies about 9959 m from the centre, inside the 10 km circle.
                m_minLat2 = m_centerLat - latLength;
                m_minLon2 = m_centerLon - lonLength;
                m_maxLat2 = m_centerLat + latLength;
                m_maxLon2 = m_centerLon + lonLength;

                return 0;
            }
            catch (Exception e)
            {
                Util.MsgBox(e.ToString());
                return -1;
            }
        }
    }
}
