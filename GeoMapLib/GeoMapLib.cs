/*
 * Fits a bilinear mapping X = a + b·x + c·y + d·x·y (with Y in the same form) to reference point
 * pairs by least squares, then applies it to points. It also converts between latitude/longitude
 * in degrees and transverse Mercator plane coordinates for numbered zones. In clsAffine,
 * calcCoefficient must succeed before any conv call, because the eight coefficients and the
 * coefCalculated flag are the only state shared between fitting and converting. The fit builds 4×4
 * normal equations in Aff2Coef and solves them with the Gauss-Jordan routine DGJR.
 * clsHeimenChokkaku2 holds only a zone number: latlon2xy and xy2latlon rebuild their series
 * coefficients on each call and share Merid, which gives the meridian arc to the zone's origin
 * latitude.
 */
using System;

namespace GeoMapLib
{
    /// <summary>
    /// アフィン変換
    /// </summary>
    public class clsAffine
    {
        /// <summary>
        /// 基準点から、変換係数を計算する
        /// </summary>
        /// <param name="refPointsFrom"></param>
        /// <param name="refPointsTo"></param>
        /// <returns></returns>
        public int calcCoefficient(stXY[] refPointsFrom, stXY[] refPointsTo)
        {
            // A null array throws and is reported as -100, mismatched lengths give -1 and a failed
            // fit gives -2; in every failure case the previous coefficients and flag are left
            // unchanged.
            try
            {
                int n = refPointsFrom.Length;
                if (n != refPointsTo.Length) return -1;

                double[] px = new double[n];
                double[] py = new double[n];
                double[] pXX = new double[n];
                double[] pYY = new double[n];

                double[] coef = null;
                int ret;//戻り値

                for (int i = 0; i < n; i++)
                {
                    px[i] = refPointsFrom[i].x;
                    py[i] = refPointsFrom[i].y;
                    pXX[i] = refPointsTo[i].x;
                    pYY[i] = refPointsTo[i].y;
                }

                ret = Aff2Coef(//アフィン変換係数を求める
                        px,
                        py,
                        pXX,
                        pYY,
                        n,
                        out coef);

                // Aff2Coef returns -2 for fewer than four pairs and passes on DGJR's -1 for a
                // near-singular system; both become -2 here.
                if (ret < 0) return -2;

                // coef[0..3] fit the X output and coef[4..7] the Y output, each as constant, x, y
                // and x·y terms.
                a = coef[0];
                b = coef[1];
                c = coef[2];
                d = coef[3];
                e = coef[4];
                f = coef[5];
                g = coef[6];
                h = coef[7];

                coefCalculated = true;
                return 0;
            }
            catch (System.Exception)
            {
                return -100;
            }
        }

        /// <summary>
        /// 一点の座標を変換
        /// </summary>
        /// <param name="point"></param>
        /// <returns></returns>
        public int conv(ref stXY point)
        {
            // Returns -1 without touching point until calcCoefficient has succeeded.
            if (!coefCalculated) return -1;

            // The originals are copied first because point.x is overwritten before point.y is
            // computed, and the Y formula needs the old x. Example: a=1, b=2, d=0.5, g=1 and the
            // rest 0 map (3,4) to (1+6+6, 4) = (13,4).
            double x = point.x;
            double y = point.y;

            point.x = a + b * x + c * y + d * x * y;
            point.y = e + f * x + g * y + h * x * y;

            return 0;
        }

        /// <summary>
        /// 一点の座標を変換
        /// </summary>
        /// <param name="x">座標値（変換元）</param>
        /// <param name="y">座標値（変換元）</param>
        /// <returns></returns>
        public int conv(ref double x, ref double y)
        {
            if (!coefCalculated) return -1;

            // Both results are computed before writing back, because x is a ref that the Y formula
            // still reads.
            double newX=a + b * x + c * y + d * x * y;
            double newY=e + f * x + g * y + h * x * y;


            x = newX;
            y = newY;

            return 0;
        }

        public int conv(double x, double y, out double newX, out double newY)
        {
            // The outputs are zeroed first so they are assigned even when -1 is returned.
            newX =  0;
            newY =  0;

            if (!coefCalculated) return -1;

            newX = a + b * x + c * y + d * x * y;
            newY = e + f * x + g * y + h * x * y;

            return 0;
        }

        public int conv(stXY point, out stXY newPoint)
        {
            // stXY is a value type, so the caller's point is not changed; the fields are zeroed so
            // that newPoint is assigned on the -1 path too.
            newPoint.x = 0;
            newPoint.y = 0;

            if (!coefCalculated) return -1;

            double x = point.x;
            double y = point.y;

            newPoint.x = a + b * x + c * y + d * x * y;
            newPoint.y = e + f * x + g * y + h * x * y;

            return 0;
        }

        /// <summary>
        /// 座標値配列を変換する
        /// </summary>
        /// <param name="points"></param>
        /// <returns></returns>
        public int conv(stXY[] points,out stXY[] newPoints)
        {
            // Stays null when the coefficients are missing (-1) or when points is null, which
            // throws on Length and returns -100.
            newPoints = null;

            try
            {
                if (!coefCalculated) return -1;

                int n = points.Length;
                newPoints = new stXY[n];

                // An empty input gives an empty output array and 0.
                for (int i = 0; i < n; i++)
                {
                    double x = points[i].x;
                    double y = points[i].y;

                    newPoints[i].x = a + b * x + c * y + d * x * y;
                    newPoints[i].y = e + f * x + g * y + h * x * y;
                }

                return 0;
            }
            catch (System.Exception)
            {
                return -100;
            }

        }

        /// <summary>
        /// 座標値配列を変換する
        /// </summary>
        /// <param name="points"></param>
        /// <returns></returns>
        public int conv(ref stXY[] points)
        {
            try
            {
                if (!coefCalculated) return -1;

                int n = points.Length;

                for (int i = 0; i < n; i++)
                {
                    double x = points[i].x;
                    double y = points[i].y;

                    // Both values are computed before storing, as in the scalar ref overload.
                    double newX = a + b * x + c * y + d * x * y;
                    double newY = e + f * x + g * y + h * x * y;

                    points[i].x = newX;
                    points[i].y = newY;
                }

                return 0;
            }
            catch (System.Exception)
            {
                return -100;
            }
        }



        #region 内部関数
        /// <summary>
        /// Set only by a successful calcCoefficient and never cleared, so a later failed fit leaves
        /// the earlier coefficients in use.
        /// </summary>
        private bool coefCalculated = false;

        /// <summary>
        /// Size of the work matrix in Aff2Coef; only its first four rows and six columns are
        /// filled.
        /// </summary>
        private const int maxorder = 10;

        private double a, b, c, d, e, f, g, h; //アフィン変換係数

        /// <summary>
        /// DGJR treats a row as singular when its largest remaining magnitude is below this.
        /// </summary>
        private const double MinReal = 0.000001;

        /// <summary>
        /// 逆行列を求める
        /// </summary>
        /// <param name="a"></param>
        /// <param name="ii"></param>
        /// <param name="jj"></param>
        /// <param name="n"></param>
        /// <param name="npm"></param>
        /// <param name="det"></param>
        /// <returns></returns>
        private int DGJR(
                double[][] a,
                int ii,
                int jj,
                int n,
                int npm,
                out double det)
        {
            // The matrix is stored as a[column][row]: columns 0..n-1 hold the coefficients and
            // columns n..npm-1 the right-hand sides. Gauss-Jordan elimination leaves the solutions
            // in the right-hand-side columns, and det accumulates the determinant.
            det = 1.0;

            double ajmax;
            double dajmax;
            double amax;
            int iindex;
            int j1;

            // For each pivot position i, picks among rows i..n-1 the row whose column-i entry is
            // largest relative to that row's largest entry in columns i..n-1 (scaled partial
            // pivoting).
            for (int i = 0; i < n; i++)
            {
                amax = 0.0;
                iindex = 0;
                for (int j = i; j < n; j++)
                {
                    ajmax = 0.0;
                    for (int k = i; k < n; k++)
                    {
                        ajmax = Math.Max(ajmax, Math.Abs(a[k][j]));
                    }

                    // Returns -1 with the matrix partly reduced if any candidate row is
                    // effectively zero.
                    if (ajmax < MinReal) return -1;

                    dajmax = Math.Abs(a[i][j]) / ajmax;
                    if (amax < dajmax)
                    {
                        amax = dajmax;
                        iindex = j;
                    }
                }
                // A row swap flips the sign of the determinant; only columns from i onward are
                // swapped because earlier columns are not read again.
                if (i != iindex)
                {
                    det = -det;
                    for (int m = i; m < npm; m++)
                    {
                        dajmax = a[m][iindex];
                        a[m][iindex] = a[m][i];
                        a[m][i] = dajmax;
                    }
                }
                // The pivot is multiplied into det before row i is scaled by it.
                det *= a[i][i];
                j1 = i + 1;
                // Scales row i to the right of the pivot; the pivot entry itself is never read
                // again.
                for (int k = j1; k < npm; k++)
                    a[k][i] /= a[i][i];

                // Subtracts a multiple of row i from every other row, above and below, using only
                // columns to the right of i, so that column i is eliminated.
                for (int j = 0; j < n; j++)
                {
                    if (j != i)
                    {
                        for (int k = j1; k < npm; k++)
                        {
                            a[k][j] -= a[i][j] * a[k][i];
                        }
                    }
                }
            }
            return 0;
        }

        /// <summary>
        /// アフィン変換係数（方向別）
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <param name="XX"></param>
        /// <param name="YY"></param>
        /// <param name="no"></param>
        /// <param name="coef"></param>
        /// <returns></returns>
        private int Aff2Coef(
            double[] x,
            double[] y,
            double[] XX,
            double[] YY,
            int no,
            out double[] coef)
        {
            // Builds the normal equations for the basis (1, x, y, x·y). Entry [j][k] of the 4×4
            // part is the sum of basis_j·basis_k, and columns 4 and 5 hold the sums of basis_k·XX
            // and basis_k·YY.
            double[][] aa = new double[maxorder][];

            coef = new double[8];
            double det;
            int ii, jj;

            for (int i = 0; i < maxorder; i++ )
                aa[i] = new double[maxorder];

            // Four unknowns per axis need at least four pairs; with fewer, -2 is returned and coef
            // stays all zeros.
            if (no < 4) return -2;

            for (int i = 0; i < maxorder; i++)
            {
                for (int j = 0; j < maxorder; j++)
                {
                    aa[i][j] = 0.0;
                }
            }

            // Example: for the points (0,0), (1,0), (0,1), (1,1) the sums are aa[0][0]=4,
            // aa[0][1]=2, aa[0][2]=2, aa[0][3]=1, aa[1][1]=2 and aa[3][3]=1.
            for (int n = 0; n < no; n++)
            {
                aa[0][0]++;
                aa[0][1] += x[n];
                aa[0][2] += y[n];
                aa[0][3] += x[n] * y[n];
                aa[4][0] += XX[n];
                aa[5][0] += YY[n];
                aa[1][1] += x[n] * x[n];
                aa[1][2] += x[n] * y[n];
                aa[1][3] += x[n] * x[n] * y[n];
                aa[4][1] += x[n] * XX[n];
                aa[5][1] += x[n] * YY[n];
                aa[2][2] += y[n] * y[n];
                aa[2][3] += x[n] * y[n] * y[n];
                aa[4][2] += y[n] * XX[n];
                aa[5][2] += y[n] * YY[n];
                aa[3][3] += x[n] * x[n] * y[n] * y[n];
                aa[4][3] += x[n] * y[n] * XX[n];
                aa[5][3] += x[n] * y[n] * YY[n];
            }
            // Only the upper triangle is summed in the loop, so the symmetric entries are copied
            // here.
            aa[1][0] = aa[0][1];
            aa[2][0] = aa[0][2];
            aa[2][1] = aa[1][2];
            aa[3][0] = aa[0][3];
            aa[3][1] = aa[1][3];
            aa[3][2] = aa[2][3];
            ii = maxorder;
            jj = maxorder;
            // Solves both right-hand sides in one pass with 4 unknowns and 6 columns; afterwards
            // aa[4][0..3] holds a..d and aa[5][0..3] holds e..h.
            int ret = DGJR(aa, ii, jj, 4, 6, out det);
            if (ret == 1) return ret;
            // These are copied even when DGJR returned -1; calcCoefficient discards them in that
            // case.
            coef[0] = aa[4][0];
            coef[1] = aa[4][1];
            coef[2] = aa[4][2];
            coef[3] = aa[4][3];
            coef[4] = aa[5][0];
            coef[5] = aa[5][1];
            coef[6] = aa[5][2];
            coef[7] = aa[5][3];
            return ret;
        }

        /// <summary>
        /// アフィン変換
        /// </summary>
        /// <param name="no"></param>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <param name="XX"></param>
        /// <param name="YY"></param>
        /// <param name="xn"></param>
        /// <param name="yn"></param>
        /// <param name="rx"></param>
        /// <param name="ry"></param>
        /// <param name="rxstd"></param>
        /// <param name="rystd"></param>
        /// <returns></returns>
        private int Aff2Trans(
             int no,
             double[] x,
             double[] y,
             double[] XX,
             double[] YY,
             double[] xn,
             double[] yn,
             double[] rx,
             double[] ry,
             out double rxstd,
             out double rystd
            )
        {
            // Fits with Aff2Coef, reapplies the fit to the reference points and reports the spread
            // of the residuals; xn, yn, rx and ry must be allocated by the caller with at least no
            // elements.
            double[] coef = new double[maxorder];
            rxstd = 0;
            rystd = 0;

            if (no < 4) return -1;
            double xe;
            double ye;
            double xoso = 0.0;
            double yoso = 0.0;
            double sumxdx = 0.0;
            double sumydy = 0.0;
            // Any nonzero status from Aff2Coef is returned unchanged, and the output arrays are
            // not written.
            int ret = Aff2Coef(x, y, XX, YY, no, out coef);
            if (ret != 0) return ret;
            for (int n = 0; n < no; n++)
            {
                xn[n] = coef[0] + coef[1] * x[n] +
                                        coef[2] * y[n] +
                                        coef[3] * x[n] * y[n];
                yn[n] = coef[4] + coef[5] * x[n] +
                                        coef[6] * y[n] +
                                        coef[7] * x[n] * y[n];
                // Residual is fitted value minus target. With exactly four well-placed points the
                // fit has as many unknowns as equations, so the residuals come out near zero.
                rx[n] = xn[n] - XX[n];
                ry[n] = yn[n] - YY[n];
                xoso += rx[n];
                yoso += ry[n];
            }
            xe = xoso / no;
            ye = yoso / no;
            for (int n = 0; n < no; n++)
            {
                sumxdx += (rx[n] - xe) * (rx[n] - xe);
                sumydy += (ry[n] - ye) * (ry[n] - ye);
            }
            // Population standard deviation (dividing by no) of the residuals about their mean on
            // each axis; for example, residuals 1, -1, 1, -1 give mean 0 and deviation 1.
            rxstd = Math.Sqrt(sumxdx / no);
            rystd = Math.Sqrt(sumydy / no);

            return ret;
        }

        #endregion
    }


    /// <summary>
    /// 平面直角座標系
    /// </summary>
    public class clsHeimenChokkaku2
    {
        /// <summary>
        /// Indexes the ys and lons tables. It is not range-checked, so a value outside 0..19 throws
        /// inside the conversions and they return -100.
        /// </summary>
        int m_keiNum;

        /// <summary>
        /// jt2 is twice jt because Merid's inner loop reads two v terms for each e factor.
        /// </summary>
        const int jt = 5;		    //取り扱うゼータの数(３次まで=>５)
        const int jt2 = 10;		    //取り扱うパラメータの数(３次まで=>10)

        //Gauss-Krüger 等角正形投影法

        const double a = 6378137.0;		    //楕円体の長半径(m)
        const double rf = 298.257222101;		//楕円体の逆扁平率
        const double m0 = 0.9999;		    //原点上の縮尺係数
        const double s2r = 4.848136811095360e-6;	//秒をラジアンに変換する係数

        /// <summary>
        /// Used as given: e[i] = n15/i − n builds the series factors in both conversions, and anh
        /// scales Merid's result.
        /// </summary>
        const double n = 0.0016792203946287445;
        const double n15 = 0.0025188305919431166;
        const double anh = 3.183722328535089E+06;

        /// <summary>
        /// arctanh needs |x| &lt; 1; at ±1 it yields an infinity instead of throwing, so the catch
        /// blocks never see that case.
        /// </summary>
        private double sinh(double x)
        {
            return 0.5 * (Math.Exp(x) - Math.Exp(-x));
        }
        private double cosh(double x)
        {
            return 0.5 * (Math.Exp(x) + Math.Exp(-x));
        }
        private double arctanh(double x)
        {
            return 0.5 * Math.Log((1.0 + x) / (1.0 - x));
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="keiNum">系番号（１～１９）</param>
        public clsHeimenChokkaku2(int keiNum)
        {
            m_keiNum = keiNum;
        }

        /// <summary>
        /// 子午線線積分
        /// </summary>
        /// <param name="ep"></param>
        /// <param name="e"></param>
        /// <param name="phi2"></param>
        /// <returns></returns>
        private double Merid(double ep, double[] e, double phi2)
        {
	        // Through the identity sin((i+1)θ) = 2cosθ·sin(iθ) − sin((i−1)θ), starting from u[0] =
	        // 0, each u[i] becomes sin(i·phi2). Callers pass phi2 as twice the latitude in
	        // radians.
	        double b = 2.0*Math.Cos(phi2);
	        double[] u = new double[12];
	        double[] v = new double[11];
            
	        u[1] = Math.Sin(phi2);
        	
	        for (int i = 1; i <= jt2; i++)
	        {
		        u[i+1] = b*u[i] - u[i-1];
		        // Weights each sine by (1/i − 4i); for example, i = 1 gives −3·sin(phi2).
		        v[i] = (1.0f / i - 4.0f * i) * u[i];
	        }

            double s = 0.0;
            double g = ep;
            double h = 0.0;

	        // Runs k = 5..1. g starts as ep (the caller's product e[1]·…·e[5]) and is divided by
	        // e[k] after each pass, so each pass's h is weighted by the square of the remaining
	        // product.
	        int k = jt;
	        while (k > 0)
            {
		        h = phi2;
		        double r = 2.0;
		        int i = k;
		        int j = 0;
		        while (i > 0)
			        h += (r /= e[i--]) * v[++j] + (r *= e[k + k - i]) * v[++j];

		        s += g*g*h;
		        g /= e[k--];
	        }

	        return anh*(s+phi2);

        }

        /// <summary>
        /// 緯度、経度から座標値を求める
        /// </summary>
        /// <param name="lat"></param>
        /// <param name="lon"></param>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <returns></returns>
        public int latlon2xy(
            double lat,
            double lon,
            out double x,
            out double y)
        {
            // Both outputs stay zero if an exception occurs.
            x = 0;
            y = 0;

            double arg = 0;
            double arcLatRate = 1;

            int num = m_keiNum;

            try
            {
                // lat and lon are in degrees: lat is turned into radians by way of seconds, while
                // lon is kept in seconds.
                double p = lat * 3600 * s2r;
                double l = lon * 3600;

                double m = n * n;

                double w = 2.0 * Math.Sqrt(n) / (1 + n);
                double a0 = 6.366807912604471E+06 * (1 + m / 4.0 + m * m / 64.0);

                double[] e = new double[11];
                double c = 1.0;

                double[] a = new double[6];
                a[1] = 8.377318247285466E-04;
                a[2] = 2.698268939155395E-01 * m;
                a[3] = 4.247299501022950E-04 * m;
                a[4] = 3.055086977144531E-01 * m * m;
                a[5] = 7.231850829000703E-04 * m * m;

                // Per-zone tables indexed by m_keiNum, with entry 0 zero in both. ys is the origin
                // latitude in degrees (scaled by 3600·s2r below) and lons the central meridian in
                // minutes (times 60 gives seconds); zone 9, for example, gives 8390·60 = 503400
                // seconds.
                double[] ys = new double[] { 0, 33, 33, 36, 33, 36, 36, 36, 36, 36, 40, 44, 44, 44, 26, 26, 26, 26, 20, 26 };
                double[] lons = new double[] { 0, 7770, 7860, 7930, 8010, 8060, 8160, 8230, 8310, 8390, 8450, 8415, 8535, 8655, 8520, 7650, 7440, 7860, 8160, 9240 };
                int i;
                for (i = 1; i <= jt; i++)
                {
                    // The chained assignment stores e[i] and multiplies it into c, so c ends as
                    // e[1]·…·e[5]; e[6..10] come from the same formula and are needed by Merid.
                    c *= e[i] = n15 / i - n;
                    e[i + jt] = n15 / (i + jt) - n;
                }

                double s = Math.Sin(p);
                double t = (1.0 - 1.0 / rf) * Math.Tan(p);
                // Longitude offset from the zone's central meridian in radians; it is zero on that
                // meridian, which makes v and therefore y zero there.
                double u = (l - lons[num] * 60.0) * s2r;
                double v = Math.Sin(u);
                double w1 = Math.Cos(u);
                // z depends only on latitude; at the equator s = 0, so z = 0 and a0t = 1.
                double z = sinh(arctanh(s) - w * arctanh(w * s));
                double a0t = Math.Sqrt(1 + z * z);
                double @as = Math.Atan2(z, w1);
                double asr = @as;
                double acs = arctanh(v / a0t);
                double acsr = acs;
                double ad = 1;
                double a1 = 0;
                // Adds series terms from the highest order down. asr and acsr keep the uncorrected
                // angles, so every term is evaluated at the same point while @as and acs
                // accumulate.
                for (i = a.Length - 1; i > 0; i--)
                {
                    double asd = a[i] * Math.Sin(2 * i * asr);
                    double acd = a[i] * Math.Cos(2 * i * asr);
                    @as += asd * cosh(2 * i * acsr);
                    acs += acd * sinh(2 * i * acsr);
                    ad += 2 * i * acd * cosh(2 * i * acsr);
                    a1 += 2 * i * asd * sinh(2 * i * acsr);
                }

                // x is measured from the zone's origin latitude by subtracting the meridian arc to
                // it, and y is the distance across the central meridian.
                x = a0 * @as - m0 * Merid(c, e, 2 * ys[num] * 3600 * s2r);
                y = a0 * acs;

                arg = Math.Atan2(a1 * a0t * w1 + ad * z * v, ad * a0t * w1 - a1 * z * v);
                arcLatRate = (a0 / clsHeimenChokkaku2.a) * Math.Sqrt((ad * ad + a1 * a1) / (z * z + w1 * w1) * (1.0 + t * t));

                return 0;
            }
            catch (Exception)
            {
                // Reached chiefly through an out-of-range zone index in the table lookups.
                return -100;
            }            
        }

        /// <summary>
        /// 座標値から、緯度、経度を求める
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <param name="phi"></param>
        /// <param name="lmbd"></param>
        /// <returns></returns>
        public int xy2latlon(
            double x,
            double y,
            out double phi,
            out double lmbd)
        {
            phi = 0;
            lmbd = 0;

            double arg = 0;
            double arcLatRate = 1;

            int num = m_keiNum;

            try
            {
                double m = n * n;
                double w = 2 * Math.Sqrt(n) / (1 + n);
                double a0 = 6.366807912604471E+06 * (1 + m / 4.0 + m * m / 64.0);

                double[] e = new double[11];
                double c = 1.0;

                // The b series reverses the forward series, and the a series then corrects the
                // recovered latitude, using one more term than b.
                double[] b = new double[6];
                double[] a = new double[7];
                b[1] = 8.377321681620316E-04;
                b[2] = 2.094442770879092E-02 * m;
                b[3] = 5.934796343346722E-05 * m;
                b[4] = 2.722649518979977E-02 * m * m;
                b[5] = 4.771742974072133E-05 * m * m;

                a[1] = 3.356551485604313E-03;
                a[2] = 2.330632397138332 * m;
                a[3] = 6.258075905869704E-03 * m;
                a[4] = 6.776055401774324 * m * m;
                a[5] = 2.218552090721875E-02 * m * m;
                a[6] = 2.701126823793490E+01 * m * m * m;

                double[] ys = new double[] { 0, 33, 33, 36, 33, 36, 36, 36, 36, 36, 40, 44, 44, 44, 26, 26, 26, 26, 20, 26 };
                double[] lons = new double[] { 0, 7770, 7860, 7930, 8010, 8060, 8160, 8230, 8310, 8390, 8450, 8415, 8535, 8655, 8520, 7650, 7440, 7860, 8160, 9240 };
                int i;

                double s;
                double t;
                double u;
                double v;
                double w1;
                double z;
                double a0t;
                double ct;
                double ch;
                double @as;
                double acs;

                for (i = 1; i <= jt; i++)
                {
                    c *= e[i] = n15 / i - n;
                    e[i + jt] = n15 / (i + jt) - n;
                }

                // Adds back the origin's meridian arc that latlon2xy subtracted, then normalizes
                // by a0.
                s = (x + m0 * Merid(c, e, 2 * ys[num] * 3600 * s2r)) / a0;
                t = s;
                u = y / a0;
                v = u;
                w1 = 1;
                z = 0;
                // Subtracts series terms evaluated at the fixed point (s, u), so that t and v
                // approximate the angles before the forward series.
                for (i = b.Length - 1; i > 0; i--)
                {
                    double bs = b[i] * Math.Sin(2 * i * s);
                    double bc = b[i] * Math.Cos(2 * i * s);
                    t -= bs * cosh(2 * i * u);
                    v -= bc * sinh(2 * i * u);
                    w1 -= 2 * i * bc * cosh(2 * i * u);
                    z += 2 * i * bs * sinh(2 * i * u);
                }

                a0t = Math.Sin(t);
                ct = Math.Cos(t);
                acs = sinh(v);
                ch = cosh(v);
                // asin(sin t / cosh v) gives the latitude before the a-series correction below; on
                // the central meridian v = 0 and it reduces to t.
                @as = Math.Asin(a0t / ch);
                phi = @as;
                for (i = a.Length - 1; i > 0; i--)
                {
                    phi += a[i] * Math.Sin(2 * i * @as);
                }

                s = (1.0 - 1.0 / rf) * Math.Tan(phi);
                // Longitude is the central meridian in seconds plus the offset, then converted to
                // degrees. Latitude goes from radians to seconds to degrees, so both outputs use
                // the same degree units as latlon2xy's inputs.
                lmbd = lons[num] * 60 + Math.Atan2(acs, ct) / s2r;	// Ellipsoidal
                lmbd = lmbd / 3600.0;	// 経度を秒から変換する
                phi = phi / s2r / 3600;	// 緯度を秒から度に変換する

                arg = Math.Atan2(z * ct * ch + w1 * a0t * acs, w1 * ct * ch - z * a0t * acs);
                arcLatRate = a0 / clsHeimenChokkaku2.a * Math.Sqrt((ct * ct + acs * acs) / (w1 * w1 + z * z) * (1.0 + s * s));

                return 0;
            }
            catch (Exception)
            {
                return -100;
            }    
        }        
    }
}
