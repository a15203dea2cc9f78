/*
 * Converts between geographic latitude/longitude in degrees and plane rectangular coordinates with
 * the Gauss-Krüger (transverse Mercator) series for one ellipsoid. The constructor loads the
 * semi-major axis and squared eccentricity from clsEllipsoid and precomputes six series
 * coefficients, which MeridianLength turns into an arc length along a meridian. latlon2xy adds
 * power series in the longitude difference to that arc length for the forward projection.
 * xy2latlon iterates MeridianLength to find the footpoint latitude and then applies the inverse
 * series. Exceptions are shown in a message box and reported as -1 rather than thrown.
 */
using System;
using System.Security.Permissions;

namespace GeoMapLib
{
    //ガウスクリューゲル法（横メルカトール図法）による測地系変換クラス
    public class clsGaussKruger
    {
        public  const double PI = 3.141592653589793;
        public const double DEG2RAD = 0.017453292519943295; // 度→ラジアン
        public const double RAD2DEG = 57.29577951308232; // ラジアン→度

        /// <summary>
        /// Semi-major axis taken from the ellipsoid; every length computed here is in its unit.
        /// </summary>
        private double m_radius;	//地球の半径
    /// <summary>
    /// Squared first eccentricity e², which is also the expansion variable of the meridian-arc
    /// series.
    /// </summary>
    private double m_e2;
        /// <summary>
        /// m_A to m_F are the meridian-arc series coefficients, each a polynomial in e² up to the
        /// fifth power; the constructor sets them once and MeridianLength reads them.
        /// </summary>
        private double m_A;
        private double m_B;
        private double m_C;
        private double m_D;
        private double m_E;
        private double m_F;

        // 指定した地球の楕円体モデルに従ったクラスを生成する
        public clsGaussKruger(int ellipsoidNum)
        {
            // If clsEllipsoid or the arithmetic throws, the message is shown and the object is
            // still created, with any field not yet assigned left at zero.
            try
            {
                double n;
          //楕円体の情報を読み込む
                clsEllipsoid ellipsoid = new clsEllipsoid(ellipsoidNum);
                m_radius = ellipsoid.m_a;
                m_e2 = ellipsoid.m_e2;

          //以下の計算を簡素化するための係数の値
                n = m_e2;
                double n2 = n * n;
                double n3 = n2 * n;
                double n4 = n3 * n;
                double n5 = n4 * n;

                // For a sphere (e² = 0) m_A is 1 and m_B to m_F are all 0, so MeridianLength
                // reduces to a·(phi2 − phi1).
                m_A = 1 + (3.0 / 4) * n + (45.0 / 64) * n2 + (175.0 / 256) * n3 + (11025.0 / 16384) * n4 + (43659.0 / 65536) * n5;

                m_B = (3.0 / 4) * n + (15.0 / 16) * n2 + (525.0 / 512) * n3 + (2205.0 / 2048) * n4 + (72765.0 / 65536) * n5;

                m_C = (15.0 / 64) * n2 + (105.0 / 256) * n3 + (2205.0 / 4096) * n4 + (10395.0 / 16384) * n5;

                m_D = (35.0 / 512) * n3 + (315.0 / 2048) * n4 + (31185.0 / 131072) * n5;

                m_E = (315.0 / 16384) * n4 + (3465.0 / 65536) * n5;

                m_F = (693.0 / 131072) * n5;

            }
            catch (Exception ex)
            {
                Util.MsgBox(ex.ToString());
            }
        }

        //子午線弧長
        public double MeridianLength(double phi1, double phi2)
        {
            try
            {
                // Angles are in radians; the result is signed, negative when phi2 lies south of
                // phi1. Example: on a sphere, from 0 to π/2 it gives a·π/2.
                double m = 0;
                double n = 0;
                double o = 0;
                double p = 0;
                double q = 0;
                double r = 0;

                m = m_A * (phi2 - phi1);
                n = m_B * (Math.Sin(2 * phi2) - Math.Sin(2 * phi1)) / 2;
                o = m_C * (Math.Sin(4 * phi2) - Math.Sin(4 * phi1)) / 4;
                p = m_D * (Math.Sin(6 * phi2) - Math.Sin(6 * phi1)) / 6;
                q = m_E * (Math.Sin(8 * phi2) - Math.Sin(8 * phi1)) / 8;
                r = m_F * (Math.Sin(10 * phi2) - Math.Sin(10 * phi1)) / 10;
                // The signs alternate as the series requires, and the factor a(1 − e²) turns the
                // dimensionless sum into a length.
                return m_radius * (1 - m_e2) * (m - n + o - p + q - r);
            }
            catch (Exception ex)
            {
                Util.MsgBox(ex.ToString());
                // Signals failure after the message has been shown.
                return -1 ;
            }
        }


        /// <summary>
        /// Returns 0 and sets x, the distance north of the origin latitude, and y, the distance
        /// east of the central meridian lon0, both scaled by m0; on failure it returns -1 with x
        /// and y left at 0.
        /// </summary>
        public int latlon2xy(double lat0, double lon0, double m0,
            double lat, double lon, out double x, out double y)
        {
            x = 0;
            y = 0;

            try
            {
          //クラスで指定された楕円体に従い、緯度、経度を
          //平面直角座標系(x,y)の座標に変換して返す

          // 度をラジアンに変換する
                double phi = lat * DEG2RAD;
                double lambda = lon * DEG2RAD;

                double phi0 = lat0 * DEG2RAD;
                double lambda0 = lon0 * DEG2RAD;

          //原点の経度からの経度差
                lambda -= lambda0;

                double meridianArc;  //[m]
                double sinPhi = Math.Sin(phi);
                double cosPhi = Math.Cos(phi);
                double cos2Phi = cosPhi * cosPhi;  //cosの二乗項
                double cos4Phi = cos2Phi * cos2Phi;    //cosの四乗項

                //tanの二乗 tanの四乗項
                double tanPhi = Math.Tan(phi);
                double tan2Phi = tanPhi * tanPhi;
                double tan4Phi = tan2Phi * tan2Phi;

                // eta2 is the second eccentricity squared times cos²φ, and g is the prime-vertical
                // radius of curvature N(φ).
                double eta2 = m_e2 * cos2Phi / (1 - m_e2);
                double eta4 = eta2 * eta2;
                double g = m_radius / Math.Sqrt(1 - m_e2 * sinPhi * sinPhi);

                //Δλの二乗項
                double lambdaX2 = lambda * lambda;
                //cos(φ)*Δλの二乗項
                double CosPhiLambdaX2;
                //cos(φ)*Δλの四乗項
                double CosPhiLambdaX4;
                CosPhiLambdaX2 = lambdaX2 * cos2Phi;
                CosPhiLambdaX4 = CosPhiLambdaX2 * CosPhiLambdaX2;

                //x=m0*{s(φ)+s-s(φ0)}を計算する
                double fx;
                // Arc from the origin latitude to φ, so a point at lat0 on the central meridian
                // maps to x = 0.
                meridianArc = MeridianLength(lat0 * DEG2RAD, phi);
                double term1 = CosPhiLambdaX2 * (5 - tan2Phi + 9 * eta2 + 4 * eta4) / 24;
                double term2 = CosPhiLambdaX4 * (61 - 58 * tan2Phi + tan4Phi + 270 * eta2 - 330 * eta2 * tan2Phi) / 720;
                // The bracket holds Δλ²/2 plus higher-order terms; with Δλ = 0 both terms vanish
                // and x is m0 times the arc.
                fx = m0 * (meridianArc + g * sinPhi * cosPhi * lambdaX2 * (0.5 + term1 + term2));

                //y=m0*N(φ)cos(φ)Δλ{1+ } 中の{ }内を計算
                double fy;
                term1 = CosPhiLambdaX2 * (1 - tan2Phi + eta2) / 6;
                term2 = CosPhiLambdaX4 * (5 - 18 * tan2Phi + tan4Phi + 14 * eta2 - 58 * eta2 * tan2Phi) / 120;
                // To first order y is N·cosφ·Δλ, corrected by terms in cos²φ·Δλ² and cos⁴φ·Δλ⁴; it
                // is negative west of lon0.
                fy = m0 * g * cosPhi * lambda * (1 + term1 + term2);

                x = fx;
                y = fy;

                return 0;
            }
            catch (Exception e)
            {
                Util.MsgBox(e.ToString());
                return -1 ;
            }

        }

        // 平面直角座標系から緯度・経度に変換する
        public int xy2latlon(
double lat0, double lon0, double m0,	// 原点の緯度・経度と縮尺係数
double x, double y, out double lat, out double lon)
        {
            // Both outputs stay 0 if an exception occurs before they are assigned; on success they
            // are in degrees and the method returns 0.
            lat = lon = 0;

            try
            {
                //クラスで指定された楕円体に従い、平面直角
                //座標系(x,y)から緯度、経度を求める

                double lambda0 = lon0 * DEG2RAD;
                double phi0 = lat0 * DEG2RAD;
                // Mfを求める
                double meridianArc = x / m0 + MeridianLength(0.0, phi0);
                // m0で割る
                y /= m0;

                //φの初期 の設定
                //φf を算出
                double phi = phi0;

                // Each pass corrects φ by the remaining arc divided by the meridian radius a(1 −
                // e²)/(1 − e²sin²φ)^1.5, stopping once that correction is below 1e-10 rad. On a
                // sphere the first step is exact: φ becomes arc/a.
                while (Math.Abs((meridianArc - MeridianLength(0, phi)) * Math.Pow(1 - m_e2 * Math.Sin(phi) * Math.Sin(phi), 1.5) / (m_radius * (1 - m_e2))) >= 0.0000000001)
                {
                    phi = phi + (meridianArc - MeridianLength(0, phi)) * Math.Pow(1 - m_e2 * Math.Sin(phi) * Math.Sin(phi), 1.5) / (m_radius * (1 - m_e2));
                }

                // φf
                double phiF = phi;

                //φfに関する三角関数を算出しておく
                double sinf;
                double cosf;
                sinf = Math.Sin(phiF);
                cosf = Math.Cos(phiF);


                //φfの関数
                double t= Math.Sqrt(1 - m_e2 * sinf * sinf);
                // W is 1/N at φf, so yW is the easting (already divided by m0) over N; M is the
                // meridian radius of curvature at φf.
                double W = t / m_radius;
                double M = m_radius * (1 - m_e2) / (t * t * t);
                // This n is η² at φf and is unrelated to the n used in the constructor.
                double n = Math.Cos(phiF) * Math.Cos(phiF) * m_e2 / (1 - m_e2);
                double tanPhiF = Math.Tan(phiF);
                double tan2PhiF = tanPhiF * tanPhiF;
                double tan4PhiF = tan2PhiF * tan2PhiF;

                double yW = y * W;
                double yW2 = yW * yW;
                double yW4 = yW2 * yW2;

                ////計算　緯度
                double term1;
                term1 = -yW2 * (5 + 3 * tan2PhiF + n - 9 * tan2PhiF * n) / 12;
                double term2;
                term2 = yW4 * (61 + 90 * tan2PhiF + 45 * tan4PhiF) / 360;

           //緯度[rad]
                lat = phiF - y * yW * Math.Tan(phiF) * (1 + term1 + term2) / 2 / M;


                ////計算　経度

                term1 = -yW2 * (1 + 2 * tan2PhiF + n) / 6;
                term2 = yW4 * (5 + 28 * tan2PhiF + 24 * tan4PhiF) / 120;


                // Longitude is lon0 plus the series (y/N)/cosφf·(1 + …), still in radians, just as
                // lat was computed in radians.
                lon = lambda0 + (yW / Math.Cos(phiF)) * (1 + term1 + term2);


                //ラジアンを度に変換する
               lat *= RAD2DEG;
                // Both results are converted to degrees only after every series term has been
                // evaluated in radians.
                lon *= RAD2DEG;


                return 0;
            }
            catch (Exception ex)
            {
                Util.MsgBox(ex.ToString());
                return -1 ;
            }
        }

    }
}
