/*
 * Plane geometry tests for polylines and polygons stored as clsPoints point arrays. lineCrossPoint
 * solves two infinite lines for their parameters s and t. The two segment tests then accept or
 * reject the hit by those parameters, so every crossing check goes through it. polygonsOverlap
 * combines a bounding-box reject, pairwise edge crossing and pointIsInside containment.
 * checkPolygon uses the endpoint-excluding segment test to find self-intersections, and edges are
 * only ever taken between consecutive stored points.
 */
using System;

namespace GeoMapLib {
	public static class Geometry {

		public const double MAX_TERA = 1e+12;
		/// <summary>
		/// Below this absolute determinant lineCrossPoint treats the lines as parallel; collinear
		/// lines and zero-length segments also fall under it.
		/// </summary>
		public const double MIN_PICO = 1e-12;

		public static bool lineSegmentsCross(
			stXY a1, stXY a2, stXY b1, stXY b2)
		{
			double s = 0;
			double t = 0;
			bool crossed = false;
			stXY crossP = new stXY();

			// Inclusive bounds mean a touch at an endpoint, or one segment's end lying on the
			// other, counts as a crossing; parallel or collinear overlapping segments return
			// false.
			int ret = lineCrossPoint(a1, a2, b1, b2, ref s, ref t, ref crossP);
			if (ret == -1) return false;

			// Determining if line segments cross
			crossed = (s >= 0 && s <= 1) && (t >= 0 && t <= 1);
			if (!crossed) {
				return false;
			}
			return true;
		}

		public static bool lineSegmentsCrossInner(
			stXY a1, stXY a2, stXY b1, stXY b2)
		{
			double s = 0;
			double t = 0;
			bool crossed = false;
			stXY crossP = new stXY();

			int ret = lineCrossPoint(a1, a2, b1, b2, ref s, ref t, ref crossP);
			if (ret == -1) return false;

			// Determining if line segments cross
			crossed = (s >= 0 && s <= 1) && (t >= 0 && t <= 1);
			// Drops hits where both parameters are exactly 0 or 1, meaning the segments meet at a
			// shared endpoint as adjacent polygon edges do; an end touching the other segment's
			// middle (s=0, t=0.5) still counts.
			bool vertex = (s == 0 && t == 0) || (s == 0 && t == 1) || (s == 1 && t == 0) || (s == 1 && t == 1);
			if (vertex) crossed = false;
			return crossed;
		}

		public static int lineCrossPoint(
			stXY p1, stXY p2, stXY p3, stXY p4,
			ref double s, ref double t, ref stXY crossPnt)
		{
			double y43, y13, y21, x43, x13, x21;
			double denom;

			y43 = p4.y - p3.y;
			y13 = p3.y - p1.y;
			y21 = p2.y - p1.y;

			x43 = p4.x - p3.x;
			x13 = p3.x - p1.x;
			x21 = p2.x - p1.x;

			// Cross product of the two direction vectors; s runs along p1→p2 and t along p3→p4.
			// Example: p1=(0,0), p2=(2,0), p3=(1,-1), p4=(1,1) give denom=4, s=0.5, t=0.5 and
			// crossPnt=(1,0).
			denom = y43 * x21 - x43 * y21;

			if (Math.Abs(denom) < MIN_PICO) {
				return -1; // Parallel lines
			}

			s = (y43 * x13 - x43 * y13) / denom;
			t = (y21 * x13 - x21 * y13) / denom;

			// The point comes from the first line only and is set even when s or t lies outside
			// 0..1.
			crossPnt.x = (p2.x - p1.x) * s + p1.x;
			crossPnt.y = (p2.y - p1.y) * s + p1.y;

			return 1; // OK
		}

		public static bool polygonsOverlap(clsPoints poly1, clsPoints poly2, bool bboxCheck) {
			int ia, ia_max, ib, ib_max;
			stXY a1 = new stXY();
			stXY a2 = new stXY();
			stXY b1 = new stXY();
			stXY b2 = new stXY();

			bool cross;

			if (poly1.m_numPoints < 1 || poly2.m_numPoints < 1) return false;

			// Bounding boxes from the clsPoints min/max fields reject disjoint pairs early, so
			// they must match the point data.
			if (bboxCheck) {
				if (poly2.m_maxX < poly1.m_minX || poly1.m_maxX < poly2.m_minX) return false;
				if (poly2.m_maxY < poly1.m_minY || poly1.m_maxY < poly2.m_minY) return false;
			}

			// Check crossing
			ia_max = poly1.m_numPoints - 2;
			// Any edge pair crossing, including a touch at an endpoint, counts as overlap.
			for (ia = 0; ia <= ia_max; ia++) {
				ib_max = poly2.m_numPoints - 2;
				a1 = poly1.m_point[ia];
				a2 = poly1.m_point[ia + 1];
				for (ib = 0; ib <= ib_max; ib++) {
					b1 = poly2.m_point[ib];
					b2 = poly2.m_point[ib + 1];
					cross = lineSegmentsCross(a1, a2, b1, b2);
					if (cross) {
						return true;
					}
				}
			}

			// Check vertex
			ia_max = poly1.m_numPoints - 2;
			// Containment catches one polygon wholly inside the other, where no edges cross; the
			// last stored point of each polygon is not tested.
			for (ia = 0; ia <= ia_max; ia++) {
				if (pointIsInside(poly1.m_point[ia], poly2)) return true;
			}

			ia_max = poly2.m_numPoints - 2;
			for (ia = 0; ia <= ia_max; ia++) {
				if (pointIsInside(poly2.m_point[ia], poly1)) return true;
			}

			return false;
		}

		public static bool pointIsInside(stXY point, clsPoints polygon) {
			int k;
			int np;
			int leftCrossCount = 0;
			stXY pnt1, pnt2;
			bool pnt1IsLeft = false;
			bool pnt2IsLeft = false;
			bool pnt1IsDown = false;
			bool pnt2IsDown = false;
			bool vertical;
			int i;
			double tx;

			np = polygon.m_numPoints;
			if (np < 1) return false;

			pnt1 = polygon.m_point[0];

			// IsLeft means the point lies at or left of that vertex, IsDown that it lies at or
			// below it.
			pnt1IsLeft = (point.x <= pnt1.x);
			pnt1IsDown = (point.y <= pnt1.y);
			k = np - 1;
			for (i = 1; i <= k; i++) {
				pnt2 = polygon.m_point[i];
				pnt2IsLeft = (point.x <= pnt2.x);
				pnt2IsDown = (point.y <= pnt2.y);

				// An edge counts only when its ends lie on opposite sides of the point's
				// horizontal line, so the interpolation below never divides by zero.
				vertical = (pnt1IsDown != pnt2IsDown);
				if (vertical) {
					if (pnt1IsLeft == pnt2IsLeft) {
						// Both ok
						if (pnt1IsLeft) {  // if pnt1IsLeft then pnt2IsLeft
							// Inside
							if (pnt1IsDown) leftCrossCount--;
							else leftCrossCount++;
						}
					}
					else {
						// Example: edge (0,0)-(2,2) and point (0.5,1) give tx=1, so the crossing
						// lies to the right and the count rises by one.
						tx = pnt1.x + (pnt2.x - pnt1.x) * (point.y - pnt1.y) / (pnt2.y - pnt1.y);
						if (point.x <= tx) {
							// Inside
							if (pnt1IsDown) leftCrossCount--;
							else leftCrossCount++;
						}
					}
				}

				pnt1 = pnt2;
				pnt1IsLeft = pnt2IsLeft;
				pnt1IsDown = pnt2IsDown;
			}

			// The signed count acts as a winding number: opposite-direction crossings cancel. No
			// edge from the last point back to the first is walked.
			return (leftCrossCount != 0);
		}

		public static bool pointIsInside(double x, double y, clsPoints polygon) {
			return pointIsInside(new stXY { x = x, y = y }, polygon);
		}

		public static int checkPolygon(clsPoints points) {
			try {
				stXY[] pnt = points.points;
				int np = points.numPoints;
				int loopMax = np - 1;

				// Fewer than four points cannot make a ring whose last point repeats the first; -1
				// is also the exception result.
				if (np < 4) return -1;
				double dx = pnt[np - 1].x - pnt[0].x;
				double dy = pnt[np - 1].y - pnt[0].y;
				// -2 when first and last points are more than 1e-10 apart (squared distance above
				// 1e-20).
				if (dx * dx + dy * dy > 1e-20) {
					return -2;
				}
				// Each edge is tested against every later edge. Adjacent edges and the first/last
				// pair meet at shared endpoints, which lineSegmentsCrossInner ignores, so -3
				// reports edges that cross or touch elsewhere.
				for (int i1 = 0; i1 < loopMax - 1; i1++) {
					stXY a1 = pnt[i1];
					stXY a2 = pnt[i1 + 1];
					for (int i2 = i1 + 1; i2 < loopMax; i2++) {
						stXY b1 = pnt[i2];
						stXY b2 = pnt[i2 + 1];
						bool isCross = lineSegmentsCrossInner(a1, a2, b1, b2);
						if (isCross) {
							return -3;
						}
					}
				}

				return 0;
			}
			catch(Exception exc) {
				Util.MsgBox(exc.ToString());
				return -1;
			}
		}
	}
}
