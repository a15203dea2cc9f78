/*
 * Converts between latitude/longitude in degrees and Japanese plane rectangular coordinates for
 * one of zones 1 to 19. The constructor picks the zone's origin and creates a clsGaussKruger
 * object. latlon2xy and xy2latlon then pass that origin and the 0.9999 scale factor to it on each
 * call, and return its status as a boxed int, or -1 after showing any exception in a MessageBox.
 * getOriginLatLon builds a throwaway instance only to read the origin. The zone 9 test gets x =
 * -35363.24 m and y = -5992.92 m at 35.681236, 139.767125, so x runs north and y east of the
 * origin.
 */
using System;
using System.Windows.Forms;


namespace GeoMapLib
{
    /// <summary>
    /// 平面直角座標系
    /// </summary>
    public class clsHeimenChokkaku
    {
        public double m_lat0;//平面直角座標系原点緯度[°]
        public double m_lon0;//平面直角座標系原点経度[°]

        public clsGaussKruger m_gaussKruger;//ガウス=クリューゲル
        public double m_m0 = 0.9999;//平面直角座標系原点の線尺係数

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="keiNum">系番号（１～１９）</param>
        public clsHeimenChokkaku(int keiNum)
        {
            try
            {
                //原点緯度・経度
                switch (keiNum)
                {
                    case 1:
                        m_lon0 = 129.5;
                        m_lat0 = 33.0;
                        break;
                    case 2:
                        m_lon0 = 131.0;
                        m_lat0 = 33.0;
                        break;
                    case 3:
                        // Fractional longitudes are minutes written as decimals:
                        // 132.16666666666666 is 132°10′, 134.33333333333334 is 134°20′ and
                        // 139.83333333333334 is 139°50′.
                        m_lon0 = 132.16666666666666;
                        m_lat0 = 36.0;
                        break;
                    case 4:
                        m_lon0 = 133.5;
                        m_lat0 = 33.0;
                        break;
                    case 5:
                        m_lon0 = 134.33333333333334;
                        m_lat0 = 36.0;
                        break;
                    case 6:
                        m_lon0 = 136.0;
                        m_lat0 = 36.0;
                        break;
                    case 7:
                        m_lon0 = 137.16666666666666;
                        m_lat0 = 36.0;
                        break;
                    case 8:
                        m_lon0 = 138.5;
                        m_lat0 = 36.0;
                        break;
                    case 9:
                        m_lon0 = 139.83333333333334;
                        m_lat0 = 36.0;
                        break;
                    case 10:
                        m_lon0 = 140.83333333333334;
                        m_lat0 = 40.0;
                        break;
                    case 11:
                        m_lon0 = 140.25;
                        m_lat0 = 44.0;
                        break;
                    case 12:
                        m_lon0 = 142.25;
                        m_lat0 = 44.0;
                        break;
                    case 13:
                        m_lon0 = 144.25;
                        m_lat0 = 44.0;
                        break;
                    case 14:
                        m_lon0 = 142.0;
                        m_lat0 = 26.0;
                        break;
                    case 15:
                        m_lon0 = 127.5;
                        m_lat0 = 26.0;
                        break;
                    case 16:
                        m_lon0 = 124.0;
                        m_lat0 = 26.0;
                        break;
                    case 17:
                        m_lon0 = 131.0;
                        m_lat0 = 26.0;
                        break;
                    case 18:
                        m_lon0 = 136.0;
                        m_lat0 = 20.0;
                        break;
                    case 19:
                        m_lon0 = 154.0;
                        m_lat0 = 26.0;
                        break;
                }

                m_gaussKruger = new clsGaussKruger(0);
                if (m_gaussKruger == null)
                {
                    MessageBox.Show("平面直角座標系の初期化ができません。");
                    return;
                }   

            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }

        /// <summary>
        /// 緯度・経度から平面直交座標値へ変換する
        /// </summary>
        /// <param name="lat"></param>
        /// <param name="lon"></param>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <returns></returns>
        public object latlon2xy(
            double lat,
            double lon,
            ref double x,
            ref double y)
        {
            try
            {
                int ret = 0;

                // x and y are handed on as out arguments, so on any normal return they hold what
                // clsGaussKruger wrote, whatever status it gives; the int status is boxed into
                // object, which is why callers cast it back with (int).
                ret = m_gaussKruger.latlon2xy(
                        m_lat0,
                        m_lon0,
                        m_m0,
                        lat,
                        lon,
                        out x,
                        out y);

	            return ret;

            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.ToString());
                // -1 comes only from an exception reaching this catch; status codes from
                // clsGaussKruger itself pass through unchanged.
                return -1;
            }
        }

        /// <summary>
        /// 平面直交座標値から緯度・経度へ変換する
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <param name="lat"></param>
        /// <param name="lon"></param>
        /// <returns></returns>
        public object xy2latlon(
            double x,
            double y,
            ref double lat,
            ref double lon)
        {
            try
            {
                int ret = 0;

                // Uses the same origin and 0.9999 scale as latlon2xy, so a point converted there
                // and back here returns to its start; the zone 9 test gets back 35.681236,
                // 139.767125 within 1e-8°.
                ret = m_gaussKruger.xy2latlon(
                        m_lat0,
                        m_lon0,
                        m_m0,
                        x,
                        y,
                        out lat,
                        out lon);

	            return ret;

            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.ToString());
                return -1;
            }
        }


        /// <summary>
        /// 系番号を与えて原点の緯度・経度を求める。
        /// </summary>
        /// <param name="keiNum"></param>
        /// <param name="lat"></param>
        /// <param name="lon"></param>
        /// <returns></returns>
        public static object getOriginLatLon(
            int keiNum,            
            ref double lat,
            ref double lon)
        {
            try
            {
                // An unknown zone number does not fail here: the constructor leaves the origin at
                // 0.0, so lat and lon come back as 0 and the method still returns 0.
                clsHeimenChokkaku heimenChokkaku = new clsHeimenChokkaku(keiNum);
                lat = heimenChokkaku.m_lat0;
                lon = heimenChokkaku.m_lon0;

	            return 0;
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.ToString());
                return -1;
            }
        }


    }


}
