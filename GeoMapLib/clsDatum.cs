/*
 * Converts positions between a world datum on the GRS80 ellipsoid (ITRF94) and the Tokyo datum on
 * the Bessel ellipsoid. Each direction turns latitude, longitude and height into geocentric X, Y,
 * Z with latLon2XYZ. It then shifts those coordinates by a fixed three-component translation and
 * turns them back with xyz2LatLon on the other ellipsoid. Angles are in degrees and lengths in
 * metres. The datum selector decides which ellipsoid constants the two helpers read.
 */
using System;

namespace GeoMapLib {
	public class clsDatum {

		public class clsEllipsoid {
			public double a;				// Long axis
			public double b;				// Short axis
			public double f;				// Flatness
			public double e;
			/// <summary>
			/// e2 is e squared, and f equals (a - b) / a.
			/// </summary>
			public double e2;

			public clsEllipsoid(double a, double b, double f, double e, double e2) {
				this.a = a;
				this.b = b;
				this.f = f;
				this.e = e;
				this.e2 = e2;
			}
		}
		public static clsEllipsoid BESSEL = new clsEllipsoid(
			6377397.155, 6356078.96283244, 0.0033427731799399794,
			0.0816968311952638, 0.00667437222734743);

		public static clsEllipsoid GRS80 = new clsEllipsoid(
			6378137.000, 6356752.31414036, 0.003352810681182319,
			0.0818191910428158, 0.00669438002290079);

		public class clsConvFactor {
			public double t1;
			public double t2;
			public double t3;

			public clsConvFactor(double t1, double t2, double t3) {
				this.t1 = t1;
				this.t2 = t2;
				this.t3 = t3;
			}
		}
		/// <summary>
		/// Added to geocentric X, Y, Z in world2Tokyo and subtracted in tokyo2World, so the two
		/// shifts undo each other.
		/// </summary>
		private static clsConvFactor PAR3_ITRF94_TOKYO97 = new clsConvFactor(
			146.414, -507.337, -680.507);


		private const int ITRF94 = 1;
		private const int TOKYO97 = 2;

		/// <summary>
		/// π/180 and 180/π to about 13 significant digits.
		/// </summary>
		private const double DEG2RAD = 0.01745329251994;
		private const double RAD2DEG = 57.295779513082;

		public static int world2Tokyo(int convMode, double lat, double lon, double height,
			out double newLat, out double newLon, out double newHeight)
		{
			clsXYZ xyz = new clsXYZ();
			clsLatlon latLon = null;
			double x, y, z;

			xyz = latLon2XYZ(ITRF94, lat, lon, height);

			x = xyz.x + PAR3_ITRF94_TOKYO97.t1;
			y = xyz.y + PAR3_ITRF94_TOKYO97.t2;
			z = xyz.z + PAR3_ITRF94_TOKYO97.t3;

			latLon = xyz2LatLon(TOKYO97, x, y, z);

			newLat = latLon.lat;
			newLon = latLon.lon;
			newHeight = latLon.height;
			// The outputs are filled whatever convMode is; only the return code depends on it: 0
			// when convMode equals ITRF94 (1), -1 otherwise.
			if (convMode == ITRF94) return 0;

			return -1;
		}
		public static int tokyo2World(int convMode, double lat, double lon, double height,
			out double newLat, out double newLon, out double newHeight)
		{
			clsXYZ xyz = new clsXYZ();
			clsLatlon latLon = null;
			double x, y, z;

			xyz = latLon2XYZ(TOKYO97, lat, lon, height);

			x = xyz.x - PAR3_ITRF94_TOKYO97.t1;
			y = xyz.y - PAR3_ITRF94_TOKYO97.t2;
			z = xyz.z - PAR3_ITRF94_TOKYO97.t3;

			latLon = xyz2LatLon(ITRF94, x, y, z);

			newLat = latLon.lat;
			newLon = latLon.lon;
			newHeight = latLon.height;
			// Same return rule as world2Tokyo: the conversion always runs, and only the code
			// reflects convMode.
			if (convMode == ITRF94) return 0;

			return -1;
		}
		public class clsXYZ {
			public double x, y, z;
			public int err;
		}
		public static clsXYZ latLon2XYZ(
			int datum, double lat, double lon, double height)
		{
			clsXYZ retXYZ = new clsXYZ();

			double a;       // Major axis
			double e2;      // Square of e

			switch (datum) {
			case ITRF94:
				a = GRS80.a;
				e2 = GRS80.e2;
				break;
			case TOKYO97:
				a = BESSEL.a;
				e2 = BESSEL.e2;
				break;
			default:
				// An unknown datum returns err -1 with all coordinates left at zero.
				retXYZ.err = -1;
				return retXYZ;
			}

			double rlat = lat * DEG2RAD;
			double rlon = lon * DEG2RAD;

			double sinRLat = Math.Sin(rlat);
			double cosRLat = Math.Cos(rlat);

			double sinRLon = Math.Sin(rlon);
			double cosRLon = Math.Cos(rlon);

			double dv;
			// dv is the prime-vertical radius of curvature a / sqrt(1 - e² sin²φ). Example: lat 0,
			// lon 0, height 0 on GRS80 gives dv = a, so X = 6378137 and Y = Z = 0.
			dv = a / Math.Sqrt(1.0 - e2 * sinRLat * sinRLat);

			retXYZ.x = (dv + height) * cosRLat * cosRLon;
			retXYZ.y = (dv + height) * cosRLat * sinRLon;
			retXYZ.z = (dv * (1.0 - e2) + height) * sinRLat;

			retXYZ.err = 0;
			return retXYZ;
		}

		public class clsLatlon {
			public double lat, lon, height;
			public int err;
		}

		public static clsLatlon xyz2LatLon(int datum, double x, double y, double z) {
			clsLatlon retLatLon = new clsLatlon();

			double a;       // Major axis
			double e2;      // Square of e
			double f;       // Flatness

			switch (datum) {
			case ITRF94:
				a = GRS80.a;
				e2 = GRS80.e2;
				f = GRS80.f;
				break;
			case TOKYO97:
				a = BESSEL.a;
				e2 = BESSEL.e2;
				f = BESSEL.f;
				break;
			default:
				retLatLon.err = -1;
				return retLatLon;
			}

			double rlat;
			double rlon;

			double p, c;
			double t;
			double sinT, cosT;
			double numer, denum;
			double sinRLat, cosRLat;
			double lat2;
			double M;

			// Atan2 keeps the longitude within -180..180 degrees.
			rlon = Math.Atan2(y, x);

			p = Math.Sqrt(x * x + y * y);
			c = Math.Sqrt(p * p + z * z);
			// Closed-form, non-iterative latitude: t is an auxiliary angle that accounts for
			// flattening before latitude is taken from atan2.
			t = Math.Atan2(z * (1.0 - f + e2 * a / c), p);

			sinT = Math.Sin(t);
			cosT = Math.Cos(t);
			denum = z * (1.0 - f) + e2 * a * (sinT * sinT * sinT);
			numer = (1.0 - f) * (p - e2 * a * (cosT * cosT * cosT));
			rlat = Math.Atan2(denum, numer);

			// re calculation of height

			sinRLat = Math.Sin(rlat);
			cosRLat = Math.Cos(rlat);
			// Height is p·cosφ + z·sinφ minus a·sqrt(1 - e² sin²φ), held in lat2 and M. Tracing X
			// = 6378137, Y = Z = 0 on GRS80 gives t = 0, latitude 0, lat2 = M = a and height 0.
			lat2 = p * cosRLat + z * sinRLat;
			M = a * Math.Sqrt(1.0 - e2 * sinRLat * sinRLat);

			retLatLon.lat = rlat * RAD2DEG;
			retLatLon.lon = rlon * RAD2DEG;
			retLatLon.height = lat2 - M;

			retLatLon.err = 0;
			return retLatLon;
		}
	}
}
