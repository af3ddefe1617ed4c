/*
 * Static geometry helpers on System.Drawing PointF: distances, angles, line, circle, segment and
 * Bezier intersections, point-in-shape tests, Bezier splitting, a convex hull and a
 * pixel-to-centimetre conversion. Every method is static and keeps no state; only GrahamScan
 * changes an input, reordering pointSet and writing into ch and convexpolygon. Most line code
 * handles exactly vertical (equal X) and exactly horizontal (equal Y) lines first, because
 * slope-intercept form cannot express a vertical line; the test Math.Abs(d) <= 0 means exact
 * equality. Many methods return PointF.Empty, which equals (0,0), to mean "no point". The
 * rectangle and Bezier tests are built from the segment overload of GetIntersectionLineLine with
 * both flags true, and QuadraticEquation is the shared solver for the circle and Bezier-line
 * intersections.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace syneTia
{
    public class Calculator
    {
        /// <summary>
        /// 获取两点之间的距离
        /// </summary>
        /// <param name="pt1">第一个点</param>
        /// <param name="pt2">第二个点</param>
        /// <returns>两点之间距离</returns>
        public static double GetDistance(PointF pt1, PointF pt2)
        {
            // The squares and their sum are computed in float, and only the final square root is
            // in double; (0,0) and (3,4) give 5.
            return Math.Sqrt((pt1.X - pt2.X) * (pt1.X - pt2.X) + (pt1.Y - pt2.Y) * (pt1.Y - pt2.Y));
        }


        /// <summary>
        /// 获取两点之间的距离
        /// </summary>
        /// <param name="pt1">第一个点</param>
        /// <param name="pt2">第二个点</param>
        /// <returns>两点之间距离</returns>
        public static double GetDistance(PointF pt1, PointF pt2,bool round)
        {
            // PointF is a struct, so rounding changes only these local copies and never the
            // caller's points. Math.Round rounds halves to even, so (0.5,0) and (3.5,4) become
            // (0,0) and (4,4), and the distance is about 5.657.
            if (round)
            {
                pt1.X = (float)Math.Round(pt1.X);
                pt1.Y = (float)Math.Round(pt1.Y);

                pt2.X = (float)Math.Round(pt2.X);
                pt2.Y = (float)Math.Round(pt2.Y);
            }

            return GetDistance(pt1, pt2);
        }

        /// <summary>
        /// 计算点到两点之间距离
        /// </summary>
        /// <param name="pt">点</param>
        /// <param name="pt1">线段第一个点</param>
        /// <param name="pt2">线段第二个点</param>
        /// <returns>点到两点之间距离</returns>
        public static double GetDistanceL(PointF pt, PointF pt1, PointF pt2)
        {
            double distance;

            float x1 = pt1.X;
            float y1 = pt1.Y;

            float x2 = pt2.X;
            float y2 = pt2.Y;

            float x = pt.X;
            float y = pt.Y;

            // The result is the distance to the infinite line through pt1 and pt2, not to the
            // segment, so a point beyond an endpoint still gets its perpendicular distance to the
            // extended line.
            if (Math.Abs(pt1.X - pt2.X) <= 0)  //垂线的情况
            {
                distance = Math.Abs(pt.X - pt1.X);
            }
            else if (Math.Abs(pt1.Y - pt2.Y) <= 0) //水平线的情况
            {
                distance = Math.Abs(pt.Y - pt1.Y);
            }
            else
            {
                // Uses |A*x + B*y + C| / sqrt(A^2 + B^2) with A = y2 - y1, B = x1 - x2 and C =
                // y1*x2 - x1*y2. Example: pt1 (0,0), pt2 (4,4), pt (4,0) gives A = 4, B = -4, C =
                // 0, so the distance is 16/sqrt(32), about 2.83.
                distance = Math.Abs((y2 - y1) * x + (x1 - x2) * y + (y1 * x2) - (x1 * y2)) / Math.Sqrt(((y2 - y1) * (y2 - y1)) + ((x1 - x2) * (x1 - x2)));
            }

            return distance;
        }

        /// <summary>
        /// 获取和网格点对齐距离增量
        /// </summary>
        /// <param name="curDis">当前位置和起点距离</param>
        /// <param name="offsets">起始和终止位置偏移数据</param>
        /// <param name="tag">排列方向，负为升序，正为降序</param>
        /// <returns>对齐距离增量</returns>
        public static float GetAlignDis(float curDis, int[] offsets, int tag)
        {
            // The sign of curDis is kept on every nonzero result. tag is added to an index, so 1
            // or -1 steps one offset. The between-test further down only finds a gap when offsets
            // ascend. An empty offsets array makes First() throw. Here a value below the first
            // offset with a positive tag snaps out to the first offset: with {5,10,20}, curDis -3
            // and tag 1 give -5.
            if (Math.Abs(curDis) < offsets.First() && tag > 0)
            {
                return curDis < 0 ? -offsets.First() : offsets.First();
            }

            // A value beyond the last offset with a negative tag snaps back to the last offset:
            // with {5,10,20}, curDis 25 and tag -1 give 20.
            if (Math.Abs(curDis) > offsets.Last() && tag < 0)
            {
                return curDis < 0 ? -offsets.Last() : offsets.Last();
            }

            for (int i = 0; i < offsets.Length; i++)
            {
                // On an exact match the result is the neighbouring offset in tag's direction. With
                // {5,10,20}, curDis -10 and tag 1 give -20. With curDis 20 and tag 1 there is no
                // next offset, so the result is 0.
                if (Math.Abs(Math.Abs(curDis) - offsets[i]) <= 0)
                {
                    if (i + tag < 0 || i + tag >= offsets.Length)
                    {
                        return 0;
                    }

                    float d = offsets[i + tag];
                    if (curDis < 0)
                    {
                        d = -d;
                    }
                    return d;
                }
            }


            // Strictly between two offsets, a negative tag takes the lower one and a positive tag
            // the upper one. With {5,10,20}, curDis 15 gives 10 for tag -1 and 20 for tag 1.
            for (int i = 0; i < offsets.Length - 1; i++)
            {
                if (Math.Abs(curDis) > offsets[i] && Math.Abs(curDis) < offsets[i + 1])
                {
                    float d = tag < 0 ? offsets[i] : offsets[i + 1];

                    if (curDis < 0)
                    {
                        d = -d;
                    }

                    return d;
                }
            }

            // Reached when no case applies. Example: curDis 3 with tag -1 and offsets {5,10,20}
            // matches no test.
            return 0;
        }

        /// <summary>
        /// Works on rounded coordinates and returns the straight distance and the absolute X and Y
        /// differences: the hypotenuse and the two legs of the right triangle the points span.
        /// Example: (0.4,0.2) and (3.6,4.2) round to (0,0) and (4,4), giving {5.657..., 4, 4}.
        /// </summary>
        public static double[] GetThreeSideLength(PointF point0, PointF point1)
        {
            return new[]
                       {
                           GetDistance(point0,point1,true),
                           Math.Abs(Math.Round(point0.X) - Math.Round(point1.X)),
                           Math.Abs(Math.Round(point0.Y) - Math.Round(point1.Y))
                       };
        }



        /// <summary>
        /// 计算夹角角度
        /// </summary>
        /// <param name="cen">中心点</param>
        /// <param name="first">第一个点</param>
        /// <param name="second">第二个点</param>
        public static double Angle(PointF cen, PointF first, PointF second)
        {
            // The result is the unsigned angle at cen between cen→first and cen→second, from 0 to
            // 180 degrees, taken as acos of the dot product over the product of lengths. Example:
            // cen (0,0), first (1,0), second (0,2) gives c = 0, so 90.
            double dx1 = first.X - cen.X;
            double dy1 = first.Y - cen.Y;

            double dx2 = second.X - cen.X;
            double dy2 = second.Y - cen.Y;

            double c = dx1 * dx2 + dy1 * dy2;
            double d = Math.Sqrt(dx1 * dx1 + dy1 * dy1);
            double e = Math.Sqrt(dx2 * dx2 + dy2 * dy2);

            // If first or second equals cen, both c and d*e are 0, so the division is 0/0 = NaN
            // and Acos returns NaN.
            return Math.Acos(c / (d * e)) * 180.0 / Math.PI;
        }

        /// <summary>
        /// 获取直线和圆的交点
        /// </summary>
        /// <param name="linePt1">线段第一个点</param>
        /// <param name="linePt2">线段第二个点</param>
        /// <param name="circlePtc">圆的圆心</param>
        /// <param name="circleRadius">圆的半径</param>
        /// <returns>交点</returns>
        public static PointF[] GetIntersectionLineCircle(PointF linePt1, PointF linePt2, PointF circlePtc,
                                                         float circleRadius)
        {
            // pts stays null when QuadraticEquation finds no real root, meaning the line misses
            // the circle. A tangent gives one point and a crossing gives two. The line is treated
            // as infinite, so the points may lie outside the span between linePt1 and linePt2.
            PointF[] pts = null;

            if (Math.Abs(linePt1.X - linePt2.X) <= 0) //垂线
            {
                //把xi作为y带入，求出yi 

                float x1 = linePt1.X;
                float xc = circlePtc.X;
                float yc = circlePtc.Y;
                float r = circleRadius;


                // Substituting x = x1 into (x-xc)^2 + (y-yc)^2 = r^2 gives y^2 - 2*yc*y +
                // ((x1-xc)^2 + yc^2 - r^2) = 0. Example: x1 = 3, centre (0,0), r = 5 gives c =
                // -16, so y = ±4 and the points are (3,4) and (3,-4).
                float a = 1;
                float b = -2 * yc;
                float c = x1 * x1 + xc * xc + (-2) * xc * x1 + yc * yc - r * r;

                double y1;
                double y2;
                if (QuadraticEquation(a, b, c, out y1, out y2))
                {
                    // Exactly equal roots mean the line is tangent, so a single point is returned.
                    pts = Math.Abs(y1 - y2) <= 0 ? new PointF[] { new PointF(x1, (float)y1) } : new PointF[] { new PointF(x1, (float)y1), new PointF(x1, (float)y2) };
                }
            }
            else if (Math.Abs(linePt1.Y - linePt2.Y) <= 0)
            {
                //把yi作为x带入，求出xi 

                float y1 = linePt1.Y;
                float xc = circlePtc.X;
                float yc = circlePtc.Y;
                float r = circleRadius;


                // Same substitution with y fixed at y1: x^2 - 2*xc*x + (xc^2 + (y1-yc)^2 - r^2) =
                // 0.
                float a = 1;
                float b = -2 * xc;
                float c = y1 * y1 + xc * xc + (-2) * yc * y1 + yc * yc - r * r;

                double x1;
                double x2;
                if (QuadraticEquation(a, b, c, out x1, out x2))
                {
                    pts = Math.Abs(x1 - x2) <= 0 ? new PointF[] { new PointF((float)x1, y1) } : new PointF[] { new PointF((float)x1, y1), new PointF((float)x2, y1) };
                }
            }
            else
            {
                //把y=k*x+m带入，求出xi
                float k = (linePt2.Y - linePt1.Y) / (linePt2.X - linePt1.X);
                float m = linePt1.Y - k * linePt1.X;
                float xc = circlePtc.X;
                float yc = circlePtc.Y;
                float r = circleRadius;

                // Putting y = k*x + m into the circle gives (1+k^2)x^2 + (2k(m-yc) - 2xc)x + (xc^2
                // + (m-yc)^2 - r^2) = 0, and each root's y is taken from the line. Example: y = x
                // + 1 with centre (0,0) and r = 5 gives a = 2, b = 2, c = -24, so x = 3 or -4 and
                // the points are (3,4) and (-4,-3).
                float a = 1 + k * k;
                float b = 2 * k * (m - yc) - 2 * xc;
                float c = xc * xc + (m - yc) * (m - yc) - r * r;

                double x1;
                double x2;
                if (QuadraticEquation(a, b, c, out x1, out x2))
                {
                    pts = Math.Abs(x1 - x2) <= 0 ? new PointF[] { new PointF((float)x1, (float)(k * x1 + m)) } : new PointF[] { new PointF((float)x1, (float)(k * x1 + m)), new PointF((float)x2, (float)(k * x2 + m)) };
                }
            }
            return pts;
        }

        /// <summary>
        /// 获取直线和直线方程的交点
        /// </summary>
        /// <param name="k1">第一条直线方程的斜率</param>
        public static PointF GetIntersectionLineLine(float k1, float b1, float k2, float b2)
        {
            // Solves k1*x + b1 = k2*x + b2. Example: y = x and y = -x + 2 give x = 2/2 = 1 and y =
            // 1. Equal slopes make the float division by zero produce an infinite or NaN x instead
            // of throwing.
            float x = (b2 - b1) / (k1 - k2);
            float y = k1 * x + b1;
            return new PointF(x, y);
        }

        /// <summary>
        /// 获取线段和线段的交点
        /// </summary>
        /// <param name="l1P1">#1第一个端点</param>
        /// <param name="l1P2">#1第二个端点</param>
        /// <param name="l2P1">#2第一个端点</param>
        /// <param name="l2P2">#2第二个端点</param>
        /// <param name="containEndPoint">是否检查端点</param>
        /// <param name="limitInSegment">交点是否要求在线段上</param>
        /// <returns>交点</returns>
        public static PointF GetIntersectionLineLine(PointF l1P1, PointF l1P2, PointF l2P1, PointF l2P2,bool containEndPoint,bool limitInSegment)
        {
            float x = 0;
            float y = 0;

            //垂直 + 水平
            if (Math.Abs(l1P1.X - l1P2.X) > 0 && Math.Abs(l1P1.Y - l1P2.Y) > 0 && Math.Abs(l2P1.Y - l2P2.Y) <= 0)
            {
                float k1 = (l1P2.Y - l1P1.Y) / (l1P2.X - l1P1.X);
                float b1 = l1P1.Y - k1 * l1P1.X;

                x = (l2P1.Y - b1) / k1;
                y = l2P1.Y;
            }
            else
            {
                float k1 = 0;
                float k2 = 0;

                int count = 0;

                if (Math.Abs(l1P1.X - l1P2.X) > 0)//非垂线
                {
                    k1 = (l1P2.Y - l1P1.Y) / (l1P2.X - l1P1.X);

                    count |= 1;
                }


                if (Math.Abs(l2P1.X - l2P2.X) > 0)
                {
                    k2 = (l2P2.Y - l2P1.Y) / (l2P2.X - l2P1.X);
                    count |= 2;
                }

                switch (count)
                {
                    // Both lines are vertical, so they are parallel or coincident and there is no
                    // single crossing point.
                    case 0:
                        {
                            return PointF.Empty;
                        }
                    case 1:
                        {
                            x = l2P1.X;
                            y = k1 * x - k1 * l1P1.X + l1P1.Y;
                        }
                        break;
                    case 2:
                        {
                            x = l1P1.X;
                            y = k2 * x - k2 * l2P1.X + l2P1.Y;
                        }
                        break;
                    case 3:
                        {
                            // Exactly equal slopes mean parallel lines, and coincident lines are
                            // treated the same way.
                            if (Math.Abs(k1 - k2) <= 0)
                            {
                                //平行线
                                return PointF.Empty;
                            }

                            // Equates k1*(x - l1P1.X) + l1P1.Y with k2*(x - l2P1.X) + l2P1.Y.
                            // Example: (0,0)-(4,4) and (0,4)-(4,0) give k1 = 1 and k2 = -1, so x =
                            // 4/2 = 2 and y = 2.
                            x = (k1 * l1P1.X - k2 * l2P1.X - l1P1.Y + l2P1.Y) / (k1 - k2);
                            y = k1 * x - k1 * l1P1.X + l1P1.Y;
                        }
                        break;
                }
            }


            // Without the limit, the crossing of the infinite lines is returned wherever it lies.
            if (!limitInSegment)
            {
                return new PointF(x, y);
            }

            // x1..x2 and y1..y2 are the overlap of the two segments' bounding boxes; a point on
            // both segments must lie inside this overlap.
            float x1 = Math.Max(Math.Min(l1P1.X, l1P2.X), Math.Min(l2P1.X, l2P2.X));
            float x2 = Math.Min(Math.Max(l1P1.X, l1P2.X), Math.Max(l2P1.X, l2P2.X));

            float y1 = Math.Max(Math.Min(l1P1.Y, l1P2.Y), Math.Min(l2P1.Y, l2P2.Y));
            float y2 = Math.Min(Math.Max(l1P1.Y, l1P2.Y), Math.Max(l2P1.Y, l2P2.Y));

            // containEndPoint selects inclusive bounds, so a crossing exactly at an endpoint
            // counts; otherwise the crossing must lie strictly inside.
            if (containEndPoint)
            {
                if (x >= x1 && x <= x2 && y >= y1 && y <= y2)
                {
                    return new PointF(x, y);
                }
            }
            else
            {
                if (x > x1 && x < x2 && y > y1 && y < y2)
                {
                    return new PointF(x, y);
                }
            }
            // Empty, which equals (0,0), means no crossing within the segments.
            return PointF.Empty;
        }

        /// <summary>
        /// 获取点到直线的垂点
        /// </summary>
        public static PointF GetIntersectionPointLine(PointF p, PointF p1, PointF p2)
        {
            // Returns the foot of the perpendicular from p, or Empty when the foot falls outside
            // the segment. For a vertical segment the foot is (p1.X, p.Y), and only p.Y is checked
            // against the segment's range.
            if (Math.Abs(p1.X - p2.X) <= 0)
            {
                return p.Y > Math.Max(p1.Y, p2.Y) || p.Y < Math.Min(p1.Y, p2.Y) ? PointF.Empty : new PointF(p1.X, p.Y);
            }

            // For a horizontal segment the foot is (p.X, p1.Y), checked against the X range.
            if (Math.Abs(p1.Y - p2.Y) <= 0)
            {
                return p.X > Math.Max(p1.X, p2.X) || p.X < Math.Min(p1.X, p2.X) ? PointF.Empty : new PointF(p.X, p1.Y);
            }

            float k1 = (p1.Y - p2.Y) / (p1.X - p2.X);
            float b1 = p1.Y - k1 * p1.X;

            // The perpendicular through p has slope -1/k1, and the two lines are crossed with the
            // slope-intercept overload. Example: p (0,2) and segment (0,0)-(2,2) give k1 = 1, b1 =
            // 0, k2 = -1, b2 = 2, so the foot is (1,1).
            float k2 = -1 / k1;
            float b2 = p.Y - k2 * p.X;


            var ptIntersection = GetIntersectionLineLine(k1, b1, k2, b2);

            // Only X is range-checked; for a sloped segment, a point on its line whose X lies in
            // the range also lies on the segment.
            return ptIntersection.X > Math.Max(p1.X, p2.X) || ptIntersection.X < Math.Min(p1.X, p2.X) ? PointF.Empty : ptIntersection;
        }

        /// <summary>
        /// 获取贝塞尔曲线和直线的交点
        /// </summary>
        /// <param name="pt0">贝塞尔曲线起始控制点</param>
        /// <param name="pt1">贝塞尔曲线中间控制点</param>
        /// <param name="pt2">贝塞尔曲线终止控制点</param>
        /// <param name="p1">直线上一点</param>
        /// <param name="p2">直线上另一点</param>
        /// <returns>交点</returns>
        public static PointF[] GetIntersectionBezier2Line(PointF pt0, PointF pt1, PointF pt2, PointF p1, PointF p2)
        {
            // a, b and c are coefficients in the curve parameter t, not in x. They come from
            // substituting B(t) = (1-t)^2*pt0 + 2t(1-t)*pt1 + t^2*pt2 into the line's equation.
            float a, b, c;

            if (Math.Abs(p1.X - p2.X) <= 0)
            {
                // For a vertical line x = p1.X, Bx(t) - p1.X expands to (pt0 - 2pt1 + pt2)t^2 +
                // 2(pt1 - pt0)t + (pt0 - p1.X), using X coordinates.
                a = pt0.X - 2 * pt1.X + pt2.X;
                b = 2 * pt1.X - 2 * pt0.X;
                c = pt0.X - p1.X;
            }
            else
            {
                float k = (p2.Y - p1.Y) / (p2.X - p1.X);
                float b0 = p2.Y - k * p2.X;

                // For a sloped line y = k*x + b0, the equation is By(t) - k*Bx(t) - b0 = 0: the
                // same expansion on Y minus k times the expansion on X.
                a = (pt0.Y - 2 * pt1.Y + pt2.Y) - (k * pt0.X - 2 * k * pt1.X + k * pt2.X);
                b = 2 * pt1.Y - 2 * pt0.Y - (2 * k * pt1.X - 2 * k * pt0.X);
                c = pt0.Y - k * pt0.X - b0;
            }

            double x1;
            double x2;

            // When roots exist the result always has two slots. A slot is Empty when its root lies
            // outside 0..1 or when IsPointInSegment rejects its point. A double root fills both
            // slots with the same point, and null means no real root.
            if (QuadraticEquation(a, b, c, out x1, out x2))
            {
                var pts = new PointF[2];

                // Evaluates B(t) at the first root. Example: pt0 (0,0), pt1 (1,2), pt2 (2,0)
                // against the vertical line x = 1 gives a = 0, b = 2, c = -1, so the linear case
                // yields t = 0.5 and the point (1,1).
                pts[0] = x1 >= 0 && x1 <= 1 ? new PointF((float)((1 - x1) * (1 - x1) * pt0.X + 2 * x1 * (1 - x1) * pt1.X + x1 * x1 * pt2.X), (float)((1 - x1) * (1 - x1) * pt0.Y + 2 * x1 * (1 - x1) * pt1.Y + x1 * x1 * pt2.Y)) : PointF.Empty;


                // IsPointInSegment limits the hit to the segment p1-p2: its bounding box, plus the
                // tolerance it allows for vertical and horizontal segments.
                if (!pts[0].IsEmpty && !IsPointInSegment(p1, p2, pts[0]))
                {
                    pts[0] = PointF.Empty;
                }


                pts[1] = x2 >= 0 && x2 <= 1 ? new PointF((float)((1 - x2) * (1 - x2) * pt0.X + 2 * x2 * (1 - x2) * pt1.X + x2 * x2 * pt2.X), (float)((1 - x2) * (1 - x2) * pt0.Y + 2 * x2 * (1 - x2) * pt1.Y + x2 * x2 * pt2.Y)) : PointF.Empty;


                if (!pts[1].IsEmpty && !IsPointInSegment(p1, p2, pts[1]))
                {
                    pts[1] = PointF.Empty;
                }
                return pts;
            }
            return null;
        }

        /// <summary>
        /// 获取贝塞尔曲线和贝塞尔曲线的交点
        /// </summary>
        /// <param name="b1P0">#1曲线起始控制点</param>
        /// <param name="b1P1">#1曲线中间控制点</param>
        /// <param name="b1P2">#1曲线终止控制点</param>
        /// <param name="b2P0">#2曲线起始控制点</param>
        /// <param name="b2P1">#2曲线中间控制点</param>
        /// <param name="b2P2">#2曲线终止控制点</param>
        public static PointF GetIntersectionBezier2Bezier2(PointF b1P0, PointF b1P1, PointF b1P2, PointF b2P0, PointF b2P1, PointF b2P2)
        {
            // Each curve is approximated by 11 sample points, that is 10 chords. All 100 chord
            // pairs are tested in loop order and the first crossing found is returned, which need
            // not be the one nearest either curve's start. Empty means no pair of chords crosses.
            var b1Ps = CalcBezierQPoints(b1P0, b1P1, b1P2, 10);
            var b2Ps = CalcBezierQPoints(b2P0, b2P1, b2P2, 10);

            //两条曲线的折线逐段求交
            for (int i = 0; i < b1Ps.Length - 1; i++)
            {
                for (int j = 0; j < b2Ps.Length - 1; j++)
                {
                    var pt = GetIntersectionLineLine(b1Ps[i], b1Ps[i + 1], b2Ps[j], b2Ps[j + 1], true, true);
                    if (!pt.IsEmpty)
                    {
                        return pt;
                    }
                }
            }

            return PointF.Empty;
        }

        /// <summary>
        /// 检查直线和矩形是否有相交
        /// </summary>
        /// <param name="rectPoints">矩形起始点</param>
        /// <param name="pt0">直线第一个点</param>
        /// <param name="pt1">直线第二个点</param>
        /// <returns>是否存在交点</returns>
        public static bool HasIntersectionRectLine(PointF[] rectPoints, PointF pt0, PointF pt1)
        {
            // rectPoints[0] and rectPoints[1] are used as opposite corners of an axis-aligned
            // rectangle; no other entries are read.
            float x0 = Math.Min(rectPoints[0].X, rectPoints[1].X);
            float y0 = Math.Min(rectPoints[0].Y, rectPoints[1].Y);

            float x1 = Math.Max(rectPoints[0].X, rectPoints[1].X);
            float y1 = Math.Max(rectPoints[0].Y, rectPoints[1].Y);

            // The corners are listed in order, so points[i] to points[(i+1)%4] walks the four
            // edges, and the modulo closes the last edge back to the first corner.
            PointF[] points = { new PointF(x0, y0), new PointF(x0, y1), new PointF(x1, y1), new PointF(x1, y0) };

            for (int i = 0; i < points.Length; ++i)
            {
                // Only edge crossings count, so a segment lying wholly inside the rectangle gives
                // false.
                var pt = GetIntersectionLineLine(points[i], points[(i + 1) % points.Length], pt0, pt1,true,true);

                if (!pt.IsEmpty)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 检查矩形和贝塞尔曲线是否存在交点
        /// </summary>
        /// <param name="rectPoints">矩形坐标</param>
        /// <param name="pt0">起始控制点</param>
        /// <param name="pt1">中间控制点</param>
        /// <param name="pt2">中间控制点</param>
        /// <param name="pt3">终止控制点</param>
        public static bool HasIntersectionRectBezier3(PointF[] rectPoints, PointF pt0, PointF pt1, PointF pt2, PointF pt3)
        {
            float x0 = Math.Min(rectPoints[0].X, rectPoints[1].X);
            float y0 = Math.Min(rectPoints[0].Y, rectPoints[1].Y);

            float x1 = Math.Max(rectPoints[0].X, rectPoints[1].X);
            float y1 = Math.Max(rectPoints[0].Y, rectPoints[1].Y);

            PointF[] points = { new PointF(x0, y0), new PointF(x0, y1), new PointF(x1, y1), new PointF(x1, y0) };

            // With time 5, SplitBezier3 turns the four control points into 128 points. Each
            // consecutive pair is used as a chord, including zero-length chords where a point
            // repeats.
            var ptsLines = SplitBezier3(new[] { pt0, pt1, pt2, pt3 }, 5);

            for (int i = 0; i < points.Length; ++i)
            {
                var ptsStart = points[i];
                var ptsEnd = points[(i + 1) % points.Length];

                for (int j = 0; j < ptsLines.Length - 1; ++j)
                {
                    var ptStart = ptsLines[j];
                    var ptEnd = ptsLines[j + 1];

                    // Each of the 4 edges is tested against up to 127 chords, and the first
                    // crossing ends the search.
                    var pt = GetIntersectionLineLine(ptsStart, ptsEnd, ptStart, ptEnd, true, true);

                    if (!pt.IsEmpty)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// 求一元二次函数a*x^2+b*x+c=0的实根
        /// </summary>
        /// <param name="a">二次项系数</param>
        /// <param name="b">一次项系数</param>
        /// <param name="c">常数项</param>
        /// <param name="x1">输出第一个实根</param>
        /// <param name="x2">输出第二个实根</param>
        /// <returns>符合是否有实根的标记</returns>
        public static bool QuadraticEquation(float a, float b, float c, out double x1, out double x2)
        {
            // These values remain in x1 and x2 when false is returned, so callers must check the
            // result before using them.
            x1 = -0.1f;
            x2 = -0.1f;

            //原公式: a*z^2+b*z+c=0
            //解得z1=(-b+sqrt(b*b-4*a*c))/(2*a) 
            //    z2=(-b-sqrt(b*b-4*a*c))/(2*a)

            if (Math.Abs(a) <= 0) //一次方程 b*x+c=0
            {
                // With a exactly 0 the equation is linear, so both roots are -c/b. If b is also 0
                // the result is false, even when c is 0.
                if (Math.Abs(b) <= 0) return false;
                x1 = x2 = -c / b;
                return true;
            }

            // The discriminant is computed in float and then widened to double.
            double t = b * b - 4 * a * c;  //求出公式中 b*b-4*a*c 的值      (b*b-4*a*c)

            try
            {
                if (t > 0)
                {
                    // x1 takes the positive square root, so for a > 0 it is the larger root.
                    // Example: a = 1, b = -3, c = 2 gives t = 1, so x1 = 2 and x2 = 1.
                    x1 = (-b + Math.Sqrt(t)) / (2 * a);
                    x2 = (-b - Math.Sqrt(t)) / (2 * a);
                    return true;
                }

                // A discriminant of exactly 0 gives one double root, written to both outputs.
                if (Math.Abs(t - 0.0) <= 0)
                {
                    x1 = -(b / (2 * a));
                    x2 = -(b / (2 * a));
                    return true;
                }
                //如果 t<0 则表示 没有实根
                return false;

            }
            catch (Exception)
            {
                return false;
            }

        }

        /// <summary>
        /// 求两个点的中点
        /// </summary>
        /// <param name="p1">第一个点</param>
        /// <param name="p2">第二个点</param>
        /// <returns>两个点的中点</returns>
        public static PointF GetMidPointF(PointF p1, PointF p2)
        {
            return GetMidPointF(p1.X, p1.Y, p2.X, p2.Y);
        }

        /// <summary>
        /// 求两个点的中点
        /// </summary>
        /// <param name="x1">第一个点x坐标</param>
        /// <param name="y1">第一个点y坐标</param>
        /// <param name="x2">第二个点x坐标</param>
        /// <param name="y2">第二个点y坐标</param>
        /// <returns>两个点的中点</returns>
        public static PointF GetMidPointF(float x1, float y1, float x2, float y2)
        {
            // Equal to averaging each coordinate: (4,0) and (0,2) give (0 + 2, 0 + 1) = (2,1).
            return new PointF(Math.Min(x1, x2) + Math.Abs(x1 - x2) / 2, Math.Min(y1, y2) + Math.Abs(y1 - y2) / 2);
        }

        /// <summary>
        /// 求向量上的一点
        /// </summary>
        /// <param name="pt1">起始点</param>
        /// <param name="pt2">终止点</param>
        /// <param name="len">矢量长度</param>
        /// <returns>向量上一点</returns>
        public static PointF GetPointOnVector(PointF pt1, PointF pt2, float len)
        {
            //矢量化求点

            float vectorSize = (float)Math.Sqrt((pt2.X - pt1.X) * (pt2.X - pt1.X) + (pt2.Y - pt1.Y) * (pt2.Y - pt1.Y));
            // ratio is len as a fraction of the length of pt2 - pt1, and the point is interpolated
            // with it. A len above that length goes past pt2, and a negative len goes behind pt1.
            // Example: (0,0) to (3,4) with len 10 gives ratio 2 and the point (6,8). Coincident
            // points make vectorSize 0, so ratio becomes infinite or NaN.
            float ratio = len / vectorSize;

            float x = ratio * pt2.X + (1 - ratio) * pt1.X;
            float y = ratio * pt2.Y + (1 - ratio) * pt1.Y;

            return new PointF(x, y);
        }

        /// <summary>
        /// 获取旋转角度后向量上的一点
        /// </summary>
        /// <param name="pt1">起始点</param>
        /// <param name="pt2">终止点</param>
        /// <param name="angle">旋转角度</param>
        /// <returns>向量上一点</returns>
        public static PointF GetRotatedPointOnVector(PointF pt1, PointF pt2, float angle)
        {
            //向量矢量化求点

            float dx = pt2.X - pt1.X;
            float dy = pt2.Y - pt1.Y;

            // Rotates the vector pt1→pt2 about pt1 by angle degrees with the standard rotation
            // matrix, which keeps its length. Example: pt1 (0,0), pt2 (1,0), angle 90 gives a
            // point near (0,1), up to floating error.
            var x = (float)(dx * Math.Cos(angle * Math.PI / 180.0) - dy * Math.Sin(angle * Math.PI / 180.0));
            var y = (float)(dx * Math.Sin(angle * Math.PI / 180.0) + dy * Math.Cos(angle * Math.PI / 180.0));

            return new PointF(pt1.X + x, pt1.Y + y);
        }

        /// <summary>
        /// 获取旋转长度和角度后向量上的一点
        /// </summary>
        /// <param name="pt1">起始点</param>
        /// <param name="pt2">终止点</param>
        /// <param name="len">矢量长度</param>
        /// <param name="angle">旋转角度</param>
        /// <returns>向量上一点</returns>
        public static PointF GetRotatedPointOnVector(PointF pt1, PointF pt2, float len, float angle)
        {
            // First scales pt1→pt2 to length len, then rotates that point about pt1. Example:
            // (0,0), (2,0), len 5, angle 180 gives about (-5,0).
            return GetRotatedPointOnVector(pt1, GetPointOnVector(pt1, pt2, len), angle);
        }


        /// <summary>
        /// 获取倾斜矢量上在水平或者垂直线上一点
        /// </summary>
        /// <param name="pt1">起始点</param>
        /// <param name="pt2">终止点</param>
        /// <param name="d">长度</param>
        /// <param name="dn">方向</param>
        /// <returns>倾斜矢量上在水平或者垂直线上一点</returns>
        public static PointF GetLeanedPointOnVector(PointF pt1, PointF pt2, float d, float dn = 0)
        {

            // ptn is the point at distance d along pt1→pt2. dn 0 projects it onto the horizontal
            // line through pt2, and dn 90 onto the vertical line through pt2. Example: (0,0) to
            // (3,4) with d 2.5 gives ptn (1.5,2), so dn 0 returns (1.5,4) and dn 90 returns (3,2).
            PointF ptn = GetPointOnVector(pt1, pt2, d);

            if (Math.Abs(dn - 0f) <= 0)
            {
                return new PointF(ptn.X, pt2.Y);
            }

            if (Math.Abs(dn - 90f) <= 0)
            {
                return new PointF(pt2.X, ptn.Y);
            }
            // Any dn other than exactly 0 or 90 gives Empty.
            return PointF.Empty;


        }

        /// <summary>
        /// 获取最近点
        /// </summary>
        /// <param name="ptDes">参考点</param>
        /// <param name="points">点队列</param>
        /// <returns>最近点</returns>
        public static PointF GetNearestPoint(PointF ptDes, List<PointF> points)
        {
            // An empty list gives Empty, which is the ordinary-looking point (0,0).
            if (points.Count == 0)
            {
                return PointF.Empty;
            }

            if (points.Count == 1)
            {
                return points[0];
            }

            PointF ptNearest = points[0];
            double min = GetDistance(ptDes, points[0]);

            for (int i = 1; i < points.Count; i++)
            {
                var t = points[i];

                double d;
                // The test is <=, so on equal distances the later point in the list wins. Example:
                // ptDes (0,0) with points (1,0) and (0,1), both at distance 1, returns (0,1).
                if ((d = GetDistance(t, ptDes)) <= min)
                {
                    ptNearest = t;
                    min = d;
                }
            }
            return ptNearest;
        }

        /// <summary>
        /// 检查两条线是否垂直
        /// </summary>
        /// <param name="l1P1">#1起始点</param>
        /// <param name="l1P2">#1终止点</param>
        /// <param name="l2P1">#2起始点</param>
        /// <param name="l2P2">#2终止点</param>
        /// <returns>是否垂直</returns>
        public static bool IsPerpendicularLineLine(PointF l1P1, PointF l1P2, PointF l2P1, PointF l2P2)
        {
            //垂直 + 水平
            if (Math.Abs(l1P1.X - l1P2.X) <= 0 && Math.Abs(l2P1.Y - l2P2.Y) <= 0 || Math.Abs(l1P1.Y - l1P2.Y) <= 0 && Math.Abs(l2P1.X - l2P2.X) <= 0)
            {
                // One line is vertical and the other horizontal, judged by exact coordinate
                // equality.
                return true;
            }

            // Otherwise the slopes are compared. A vertical line that did not match above gets an
            // infinite or NaN slope here, and the product test then fails.
            float k1 = (l1P2.Y - l1P1.Y) / (l1P2.X - l1P1.X);
            float k2 = (l2P2.Y - l2P1.Y) / (l2P2.X - l2P1.X);

            // The product must equal -1 exactly, with no tolerance; slopes 2 and -0.5 pass.
            if (Math.Abs(k1 * k2 - (-1)) <= 0)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// 检查点是否在线段上
        /// </summary>
        /// <param name="pt1">线段第一个端点</param>
        /// <param name="pt2">线段第二个端点</param>
        /// <param name="pt0">检查点</param>
        /// <returns>是否在线段上</returns>
        public static bool IsPointInSegment(PointF pt1, PointF pt2, PointF pt0)
        {
            // This first test checks only the inclusive bounding box of the two endpoints, so for
            // a sloped segment any point in that box counts, whether or not it lies on the line.
            // Example: segment (0,0)-(4,4) accepts (4,0).
            if (pt0.X >= Math.Min(pt1.X, pt2.X) && pt0.X <= Math.Max(pt1.X, pt2.X) &&
            pt0.Y >= Math.Min(pt1.Y, pt2.Y) && pt0.Y <= Math.Max(pt1.Y, pt2.Y))
            {
                return true;
            }

            // A vertical or horizontal segment has a box of zero width, so a point up to 5 units
            // off the line is still accepted if it lies within the segment's span. Example:
            // (0,0)-(0,10) accepts (3,5) but not (6,5).
            if (Math.Abs(pt1.X - pt2.X) <= 0 && pt0.Y >= Math.Min(pt1.Y, pt2.Y) && pt0.Y <= Math.Max(pt1.Y, pt2.Y))
            {
                if (Math.Abs(pt0.X - pt1.X) <= 5)
                {
                    return true;
                }
            }
            else if (Math.Abs(pt1.Y - pt2.Y) <= 0 && pt0.X >= Math.Min(pt1.X, pt2.X) && pt0.X <= Math.Max(pt1.X, pt2.X))
            {
                if (Math.Abs(pt0.Y - pt1.Y) <= 5)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 检查点是否在多边形内部
        /// </summary>
        /// <param name="p">需要检查的点</param>
        /// <param name="ptPolygon">多边形的端点集合</param>
        /// <returns>是否在内部还是外部</returns>
        public static bool IsPointInPolygon(PointF p, List<PointF> ptPolygon)
        {
            // A point exactly on a vertex counts as inside before any crossings are counted.
            if (ptPolygon.Any(point => Math.Abs(p.X - point.X) <= 0 && Math.Abs(p.Y - point.Y) <= 0))
            {
                return true;
            }

            // Ray casting: counts the edges crossed by the ray from p towards +X, and an odd count
            // means inside. Example: square (0,0),(10,0),(10,10),(0,10) with p (5,5): only edge
            // (10,0)-(10,10) gives x = 10 > 5, so nCross = 1 and p is inside. An empty polygon
            // gives 0 crossings and false.
            int nCross = 0;
            for (int i = 0; i < ptPolygon.Count; i++)
            {
                PointF p1 = ptPolygon[i];
                // The modulo joins the last vertex back to the first, so ptPolygon is treated as a
                // closed ring.
                PointF p2 = ptPolygon[(i + 1) % ptPolygon.Count];

                // 求解 y=p.y 与 p1p2 的交点
                if (Math.Abs(p1.Y - p2.Y) <= 0) // p1p2 与 y=p0.y平行
                {
                    continue;
                }

                if (p.Y < Math.Min(p1.Y, p2.Y)) // 交点在p1p2延长线上 
                {
                    continue;
                }

                // The half-open range p.Y in [min, max) counts a ray through a shared vertex once
                // when the two edges lie on opposite sides of it.
                if (p.Y >= Math.Max(p1.Y, p2.Y)) // 交点在p1p2延长线上 
                {
                    continue;
                }

                // 求交点的 X 坐标 --------------------------------------------------------------
                double x = ((p.Y - p1.Y) * (p2.X - p1.X) / (p2.Y - p1.Y)) + p1.X;
                // 只要交点
                if (x > p.X)
                {
                    nCross++;
                }
            }

            //单边交点为偶数，点在多边形之外
            return (nCross % 2 == 1);
        }

        /// <summary>
        /// 检查点是否在矩形内部
        /// </summary>
        /// <param name="point1">矩形端点</param>
        /// <param name="point2">矩形端点</param>
        /// <param name="point3">矩形端点</param>
        /// <param name="point4">矩形端点</param>
        /// <param name="point0">检查点</param>
        public static bool IsPointInSection(PointF point1, PointF point2, PointF point3, PointF point4, PointF point0)
        {
            // Tests against the axis-aligned bounding box of the four points, boundaries included;
            // for a rotated rectangle this box is larger than the shape.
            float minX = Math.Min(Math.Min(point1.X, point2.X), Math.Min(point3.X, point4.X));
            float minY = Math.Min(Math.Min(point1.Y, point2.Y), Math.Min(point3.Y, point4.Y));

            float maxX = Math.Max(Math.Max(point1.X, point2.X), Math.Max(point3.X, point4.X));
            float maxY = Math.Max(Math.Max(point1.Y, point2.Y), Math.Max(point3.Y, point4.Y));

            return point0.X >= minX && point0.X <= maxX && point0.Y >= minY && point0.Y <= maxY;
        }


        /// <summary>
        /// 计算一组点是否为一条线
        /// </summary>
        /// <param name="points">一组点集合</param>
        /// <returns>是否为一条线</returns>
        public static bool IsPointSameLine(PointF[] points)
        {
            //垂直的增量
            float[] dx = new float[points.Length - 1];
            //求得直线的斜率
            float[] ks = new float[points.Length - 1];

            for (int i = 0; i < points.Length - 1; i++)
            {
                // A zero X step between consecutive points is counted below as a vertical piece.
                dx[i] = points[i + 1].X - points[i].X;
            }

            //统计垂直线的个数
            var area = dx.Count(dx1 => Math.Abs(dx1 - 0) <= 0);

            //所有点都在垂直线上
            if (area == dx.Length)
            {
                // Every step is vertical, so all points share one X. A single point also lands
                // here, because both arrays are empty and area is 0.
                return true; //返回true
            }

            //部分垂直线,部分斜线
            if (area > 0 && area < dx.Length)
            {
                // Some steps are vertical and some are not. Repeated consecutive points give a
                // zero step, so (0,0), (0,0), (1,1) returns false here.
                return false;//返回false
            }

            //求得直线的斜率
            for (int i = 0; i < points.Length - 1; i++)
            {
                ks[i] = (points[i + 1].Y - points[i].Y) / (points[i + 1].X - points[i].X);
            }

            // Only adjacent slopes are compared, each within 0.001; the tolerance is on slope, not
            // angle. Example: (0,0), (1,2), (2,4) gives slopes 2 and 2, so the result is true.
            for (int i = 0; i < ks.Length - 1; i++)
            {
                if (Math.Abs(ks[i + 1] - ks[i]) > 0.001)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// 计算两个矢量绕点b的夹角
        /// </summary>
        /// <param name="a">#1终点</param>
        /// <param name="b">起始点</param>
        /// <param name="c">#2终点</param>
        /// <returns>两个矢量绕点b的夹角</returns>
        public static double VectorialAngle(PointF a, PointF b, PointF c)
        {
            PointF ab = new PointF(a.X - b.X, a.Y - b.Y);
            PointF cb = new PointF(c.X - b.X, c.Y - b.Y);

            // dot receives the 2D cross product ab×cb. Atan2 of it over the inner product gives
            // the signed angle from ab to cb, from -180 to 180 degrees, which cross then holds.
            double dot = (ab.X * cb.Y - ab.Y * cb.X);
            double cross = Math.Atan2(dot, InnerProduct(ab, cb)) * 180.0 / Math.PI;

            // Adding 360 and taking % 360 maps the angle to 0..360, and the return is 360 minus
            // that, so it lies in (0, 360]. Example: a (1,0), b (0,0), c (0,1) gives atan2(1, 0) =
            // 90, so 270 is returned; a and c in the same direction give 360, not 0.
            cross = (cross + 360) % 360;

            return 360.0 - cross;
        }

        /// <summary>
        /// 计算内积
        /// </summary>
        /// <param name="ptA">点A</param>
        /// <param name="ptB">点B</param>
        /// <returns>内积</returns>
        public static float InnerProduct(PointF ptA, PointF ptB)
        {
            // Dot product of the two points taken as vectors; VectorialAngle passes it the offsets
            // from b.
            return ptA.X * ptB.X + ptA.Y * ptB.Y;
        }

        /// <summary>
        /// 计算叉积
        /// </summary>
        /// <param name="ptA">点A</param>
        /// <param name="ptB">点B</param>
        /// <param name="ptC">点C</param>
        /// <returns>叉积</returns>
        public static float CrossProduct(PointF ptA, PointF ptB, PointF ptC)
        {
            // Cross product of A - C and B - C: twice the signed area of triangle C, A, B, and 0
            // when the three points are collinear. Example: A (1,0), B (0,1), C (0,0) gives 1.
            return (ptA.X - ptC.X) * (ptB.Y - ptC.Y) - (ptB.X - ptC.X) * (ptA.Y - ptC.Y);
        }

        //依层次将贝曲线分开
        /// <summary>
        /// 依层数分离三阶贝塞尔曲线
        /// </summary>
        /// <param name="points">贝塞尔曲线起始控制点</param>
        /// <param name="time">拆分次数</param>
        /// <returns>拆分后的点集合</returns>
        public static PointF[] SplitBezier3(PointF[] points, int time = 1)
        {
            //分离后的最大点数
            var spots = new PointF[(int)(points.Length * 2 * Math.Pow(2, time - 1))];
            // spots has points.Length * 2 * 2^(time-1) slots, so each level doubles the point
            // count: 4 points with time 3 give 32. points is read in groups of four (start, two
            // controls, end), so its length must be a multiple of 4. With time 0 the size equals
            // points.Length, the loop below does not run, and a copy of points is returned.
            int i3 = 0;

            if (time == 1)//依层次将贝曲线分开
            {
                for (int i = 0; i < points.Length; i += 4)
                {
                    //四个控制点
                    var po = points[i];
                    var p1 = points[i + 1];//靠近起始点的控制点
                    var p2 = points[i + 2];//靠近终止点的控制点
                    var p3 = points[i + 3];

                    // pm is the cubic's point at t = 0.5, (p0 + 3p1 + 3p2 + p3)/8, the same value
                    // GetBezier3Point gives there.
                    var pm = new PointF((po.X + 3 * p1.X + 3 * p2.X + p3.X) / 8,
                                    (po.Y + 3 * p1.Y + 3 * p2.Y + p3.Y) / 8);

                    var p01 = new PointF((7 * po.X + 9 * p1.X) / 16, (7 * po.Y + 9 * p1.Y) / 16);
                    var p02 = new PointF((7 * po.X + 21 * p1.X + 3 * p2.X + p3.X) / 32, (7 * po.Y + 21 * p1.Y + 3 * p2.Y + p3.Y) / 32);
                    var p12 = new PointF((po.X + 3 * p1.X + 21 * p2.X + 7 * p3.X) / 32, (po.Y + 3 * p1.Y + 21 * p2.Y + 7 * p3.Y) / 32);
                    var p11 = new PointF((7 * p3.X + 9 * p2.X) / 16, (7 * p3.Y + 9 * p2.Y) / 16);

                    // Each group of 4 becomes 8 points: the start, two weighted points, pm twice,
                    // two weighted points, and the end. Repeating pm makes each half a four-point
                    // group again for the next level.
                    spots[i3 * 8] = po;
                    spots[i3 * 8 + 1] = p01;
                    spots[i3 * 8 + 2] = p02;
                    spots[i3 * 8 + 3] = pm;
                    spots[i3 * 8 + 4] = pm;
                    spots[i3 * 8 + 5] = p12;
                    spots[i3 * 8 + 6] = p11;
                    spots[i3 * 8 + 7] = p3;
                    i3++;

                }
            }
            else
            {
                var tem = points;


                // For time > 1, the single-level split is applied time times to the growing array.
                // tem ends with points.Length * 2^time entries, which equals the length of spots,
                // so the copy fills it exactly.
                while (time > 0) //依层次将贝曲线分开
                {
                    tem = SplitBezier3(tem);
                    time--;
                }

                for (int j = 0; j < tem.Length; j++)
                {
                    spots[j] = tem[j];
                }
            }

            return spots;
        }

        /// <summary>
        /// 三阶贝塞尔曲线拆分2变1
        /// </summary>
        /// <param name="p0">#1起始点</param>
        /// <param name="p1">#1起始控制点</param>
        /// <param name="p2">#1终止控制点</param>
        /// <param name="p3">#1终止点0</param>
        /// <param name="p4">#2起始点1</param>
        /// <param name="p5">#2起始控制点</param>
        /// <param name="p6">#2终止控制点</param>
        /// <returns>两个贝塞尔曲线拆分后的控制点</returns>
        public static PointF[] Bezier3Combine2To1(PointF p0, PointF p1, PointF p2, PointF p3, PointF p4, PointF p5, PointF p6)
        {
            // pc1 and pc4 stay Empty when the matching pair of lines is parallel or both lines are
            // vertical.
            var pc1 = PointF.Empty;
            var pc4 = PointF.Empty;

            //求得交点
            var pt1 = GetIntersectionLineLine(p0, p1, p2, p3,true,false);
            // pt1 is where the infinite lines p0-p1 and p2-p3 meet; limitInSegment is false, so
            // containEndPoint has no effect. pc1 is p0 + 4/3 * (pt1 - p0). Example: p0 (0,0), p1
            // (1,0), p2 (3,1), p3 (3,2) give pt1 (3,0) and pc1 (4,0).
            if (!pt1.IsEmpty)
            {
                //求第一条贝赛曲线的控制点2
                pc1.X = (4 * pt1.X - p0.X) / 3;
                pc1.Y = (4 * pt1.Y - p0.Y) / 3;
            }

            // The second curve uses lines p3-p4 and p5-p6, and pc4 = p6 + 4/3 * (pt2 - p6).
            var pt2 = GetIntersectionLineLine(p3, p4, p5, p6,true,false);
            if (!pt2.IsEmpty)
            {
                //求第二条贝赛曲线的控制点1
                pc4.X = (4 * pt2.X - p6.X) / 3;
                pc4.Y = (4 * pt2.Y - p6.Y) / 3;
            }

            return new[] { pc1, pc4 };
        }

        /// <summary>
        /// 将三阶贝塞尔曲线拆分为两个三阶贝塞尔曲线
        /// </summary>
        /// <param name="p0">贝塞尔曲线起始点</param>
        /// <param name="p1">贝塞尔曲线起始控制点</param>
        /// <param name="p2">贝塞尔曲线终止控制点</param>
        /// <param name="p3">贝塞尔曲线终止点</param>
        /// <param name="p">进行拆分的点</param>
        /// <param name="p11">计算拆分后的第一条贝塞尔曲线终止控制点</param>
        /// <param name="p21">计算拆分后的第二条贝塞尔曲线起始控制点</param>
        /// <param name="p41">计算拆分后的第一条贝塞尔曲线起始控制点</param>
        /// <param name="p51">计算拆分后的第二条贝塞尔曲线终止控制点</param>
        /// <returns>贝塞尔曲线是否被拆分</returns>
        public static bool Bezier3Split1To2(PointF p0, PointF p1, PointF p2, PointF p3, PointF p, out PointF p11, out PointF p21, out PointF p41, out PointF p51)
        {
            // The outputs start as Empty and stay Empty when false is returned.
            p11 = PointF.Empty;
            p21 = PointF.Empty;
            p41 = PointF.Empty;
            p51 = PointF.Empty;

            // t comes from sampling the curve near p. -1 means no sample lies within 1 unit of p,
            // and then nothing is split.
            var t = GetBezier3PointValueT(p0, p1, p2, p3, p);

            if (Math.Abs(t - (-1)) <= 0)
            {
                return false;
            }

            // These are de Casteljau points at t: p11 = p0 + t(p1 - p0), and p21 equals the
            // quadratic Bezier of p0, p1, p2 at t. The part from p0 to the split has controls p0,
            // p11, p21 and the curve point B(t).
            p11.X = (p1.X - p0.X) * t + p0.X;
            p11.Y = (p1.Y - p0.Y) * t + p0.Y;

            p21.X = ((p0.X - 2 * p1.X + p2.X) * (t * t)) + 2 * p11.X - p0.X;
            p21.Y = ((p0.Y - 2 * p1.Y + p2.Y) * (t * t)) + 2 * p11.Y - p0.Y;


            // Mirrored from the end: p51 = p3 + (1 - t)(p2 - p3), and p41 is the quadratic Bezier
            // of p3, p2, p1 at 1 - t. The part from the split to p3 has controls B(t), p41, p51,
            // p3. Example: t = 0.5 gives p11 = (p0 + p1)/2 and p51 = (p2 + p3)/2. The split point
            // itself is not output.
            p51.X = (p2.X - p3.X) * (1 - t) + p3.X;
            p51.Y = (p2.Y - p3.Y) * (1 - t) + p3.Y;


            p41.X = ((p3.X - 2 * p2.X + p1.X) * ((1 - t) * (1 - t))) + 2 * p51.X - p3.X;
            p41.Y = ((p3.Y - 2 * p2.Y + p1.Y) * ((1 - t) * (1 - t))) + 2 * p51.Y - p3.Y;

            return true;
        }

        /// <summary>
        /// 获取贝塞尔曲线的拆分T值
        /// </summary>
        /// <param name="p0">贝塞尔曲线起始点</param>
        /// <param name="p1">贝塞尔曲线起始控制点</param>
        /// <param name="p2">贝塞尔曲线终止控制点</param>
        /// <param name="p3">贝塞尔曲线终止点</param>
        /// <param name="p">进行拆分的点</param>
        /// <param name="alpha">误差大小</param>
        /// <param name="time">精度大小</param>
        /// <returns>拆分T值</returns>
        private static float GetBezier3PointValueT(PointF p0, PointF p1, PointF p2, PointF p3, PointF p, float alpha = 1, int time = 10000)
        {
            // Scans t = 0, 1/time, ..., 1, which is time + 1 samples (10001 by default), and
            // returns the first t whose curve point lies within alpha of p. Where the curve passes
            // near p more than once, the earliest t wins. The cost grows linearly with time.
            for (int i = 0; i <= time; i++)
            {
                float t = i / (float)time;
                if (GetDistance(GetBezier3Point(p0, p1, p2, p3, t), p) <= alpha)
                {
                    return t;
                }
            }

            // -1 lies outside 0..1, so it marks that no sample matched.
            return -1;
        }

        /// <summary>
        /// 获取三阶贝塞尔曲线上T值处的点
        /// </summary>
        /// <param name="p0">贝塞尔曲线起始点</param>
        /// <param name="p1">贝塞尔曲线起始控制点</param>
        /// <param name="p2">贝塞尔曲线终止控制点</param>
        /// <param name="p3">贝塞尔曲线终止点</param>
        /// <param name="t">控制距离</param>
        private static PointF GetBezier3Point(PointF p0, PointF p1, PointF p2, PointF p3, float t)
        {
            // Cubic Bernstein form: t = 0 gives p0, t = 1 gives p3, and t = 0.5 gives (p0 + 3p1 +
            // 3p2 + p3)/8.
            var x = p0.X * (1 - t) * (1 - t) * (1 - t) + 3 * p1.X * t * (1 - t) * (1 - t) + 3 * p2.X * t * t * (1 - t) + p3.X * t * t * t;
            var y = p0.Y * (1 - t) * (1 - t) * (1 - t) + 3 * p1.Y * t * (1 - t) * (1 - t) + 3 * p2.Y * t * t * (1 - t) + p3.Y * t * t * t;
            return new PointF(x, y);
        }

        /// <summary>
        /// 计算二阶贝塞尔曲线上点坐标
        /// </summary>
        /// <param name="pt0">贝塞尔曲线起始控制点</param>
        /// <param name="pt1">贝塞尔曲线中间控制点</param>
        /// <param name="pt2">贝塞尔曲线终止控制点</param>
        /// <param name="accuracy">精度，要计算的总点数</param>
        /// <returns>指定精度的点</returns>
        public static PointF[] CalcBezierQPoints(PointF pt0, PointF pt1, PointF pt2, int accuracy = 10)
        {
            //需要计算的总点数
            PointF[] ps = new PointF[accuracy + 1];
            // Produces accuracy + 1 points on the quadratic Bezier at evenly spaced t from 0 to 1,
            // both ends included. Example: accuracy 2 gives pt0, (pt0 + 2pt1 + pt2)/4 and pt2.
            for (int i = 0; i <= accuracy; i++)
            {
                PointF tagP = default(PointF);
                float r1 = (float)i / accuracy;
                tagP.X = (1 - r1) * (1 - r1) * pt0.X + 2 * r1 * (1 - r1) * pt1.X + r1 * r1 * pt2.X;
                tagP.Y = (1 - r1) * (1 - r1) * pt0.Y + 2 * r1 * (1 - r1) * pt1.Y + r1 * r1 * pt2.Y;
                ps[i] = tagP;
            }
            return ps;
        }

        /// <summary>
        /// 计算多边形选择域
        /// </summary>
        /// <param name="pointSet">点集</param>
        /// <param name="ch">ch</param>
        /// <param name="convexpolygon">点集</param>
        /// <returns>返回生成的墨迹的区域范围.True:创建成功,False:点集少于3个或创建失败</returns>
        public static bool GrahamScan(PointF[] pointSet, PointF[] ch, List<PointF> convexpolygon)
        {
            // Builds the convex hull of pointSet into convexpolygon, with ch as the working stack.
            // pointSet is reordered in place and ch is overwritten.
            if (convexpolygon == null)
            {
                throw new ArgumentNullException("convexpolygon");
            }

            // An empty set returns before sorting; sets of 1 or 2 points are still sorted and then
            // rejected by the length check below.
            if (pointSet.Length == 0)
            {
                return false;
            }

            int k = 0, top = 2;
            PointF tmp;

            // The pivot is the point with the lowest Y, ties broken by the lowest X, and it is
            // swapped to index 0.
            for (int i = 1; i < pointSet.Length; i++)
            {
                //找到Y轴上最小位置的值，若有多个取X轴上最小位置的值  
                if ((pointSet[i].Y < pointSet[k].Y)
                    || ((Math.Abs(pointSet[i].Y - pointSet[k].Y) <= 0) && (pointSet[i].X < pointSet[k].X)))
                {
                    k = i;
                }
            }

            //交换元素(choice[0]为Y轴最小点)  
            tmp = pointSet[0];
            pointSet[0] = pointSet[k];
            pointSet[k] = tmp;

            // Selection sort of the remaining points by angle around the pivot: Multiply > 0 moves
            // j ahead of k, and collinear points (Multiply exactly 0) are ordered nearest first.
            // The sort takes time quadratic in the number of points.
            for (int i = 1; i < pointSet.Length - 1; i++)
            {
                k = i;
                for (int j = i + 1; j < pointSet.Length; j++)
                {
                    //按极角大小排序  
                    if (Multiply(pointSet[j], pointSet[k], pointSet[0]) > 0
                        || ((Math.Abs(Multiply(pointSet[j], pointSet[k], pointSet[0]) - 0) <= 0) && GetDistance(pointSet[0], pointSet[j]) < GetDistance(pointSet[0], pointSet[k])))
                    {
                        k = j;
                    }
                }
                tmp = pointSet[i];
                pointSet[i] = pointSet[k];
                pointSet[k] = tmp;
            }

            // ch needs room for at least 3 points, and the stack can grow to pointSet.Length
            // entries. Writing past the end of ch throws inside the try below, which returns false
            // before anything is added to convexpolygon.
            if (ch.Length < 3 || pointSet.Length < 3)
            {
                return false;
            }

            ch[0] = pointSet[0];
            ch[1] = pointSet[1];
            ch[2] = pointSet[2];


            try
            {

                for (int i = 3; i < pointSet.Length; i++)
                {
                    // Pops the stack top while, seen from ch[top - 1], the new point would sort
                    // ahead of ch[top]. A zero product is not popped, so collinear points on the
                    // hull are kept.
                    while (Multiply(pointSet[i], ch[top], ch[top - 1]) > 0)
                    {
                        top--;
                    }
                    ch[++top] = pointSet[i];
                }



                // top indexes the last hull point, so top + 1 points are appended, starting at the
                // pivot. convexpolygon is only appended to, never cleared.
                var n = top + 1;

                for (int i = 0; i < n; i++)
                {
                    convexpolygon.Add(ch[i]);
                }

                return true;
            }
            catch (Exception)
            {
                return false;
            }


        }

        /// <summary>
        /// 叉乘
        /// </summary>
        private static float Multiply(PointF p1, PointF p2, PointF p0)
        {
            // Cross product of p1 - p0 and p2 - p0, the same value as CrossProduct(p1, p2, p0).
            return ((p1.X - p0.X) * (p2.Y - p0.Y) - (p2.X - p0.X) * (p1.Y - p0.Y));
        }

        /// <summary>
        /// 获取点相对直线的位置和方向
        /// </summary>
        /// <param name="p0">要计算的点</param>
        /// <param name="p1">终点1</param>
        /// <param name="p2">终点2</param>
        /// <returns>-1内部、0边上、1外部</returns>
        public static int GetPointPositionRefLine(PointF p0, PointF p1, PointF p2)
        {
            //先做垂线和水平线的特殊判断
            if (Math.Abs(p1.Y - p2.Y) <= 0)
            {
                // For a horizontal line, Y is compared: 1 when p0.Y is greater and -1 when it is
                // smaller. A point on the line falls through to the slope step, where k is 0 and
                // ly equals the line's Y, so 0 is returned.
                if (p0.Y > p1.Y)
                {
                    return 1;
                }

                if (p0.Y < p1.Y)
                {
                    return -1;
                }

            }


            if (Math.Abs(p1.X - p2.X) <= 0)
            {
                // For a vertical line, X is compared the same way. A point on it reaches the slope
                // step with a zero X difference, so k is infinite and ly becomes NaN; both
                // comparisons then fail and 0 is returned.
                if (p0.X > p1.X)
                {
                    return 1;
                }

                if (p0.X < p1.X)
                {
                    return -1;
                }

            }

            //求出斜率
            float k = (p2.Y - p1.Y) / (p2.X - p1.X);
            //求出截距
            float b = p2.Y - k * p2.X;
            //计算边上的值
            var ly = k * p0.X + b;

            //检查位置
            if (p0.Y > ly)
            {
                // Otherwise the result compares p0.Y with the line's Y at p0.X: 1 when greater, -1
                // when smaller. Example: line (0,0)-(2,2) and p0 (1,3) give ly = 1, so the result
                // is 1.
                return 1;
            }

            if (p0.Y < ly)
            {
                return -1;
            }

            return 0;



        }

        /// <summary>
        /// 像素转厘米
        /// </summary>
        /// <param name="px">像素值</param>
        /// <param name="dpi">dpi</param>
        public static float Px2Cm(float px, float dpi)
        {
            // Dividing by dpi gives inches, and multiplying by 2.54 converts to centimetres: 96 px
            // at 96 dpi gives about 2.54. A dpi of 0 gives an infinite or NaN result.
            return (float)((px / dpi) * (double)2.54f);
        }
    }
}
