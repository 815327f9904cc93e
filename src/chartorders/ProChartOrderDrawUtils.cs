/*
 * Static drawing and hit-testing helpers for chart order elements. Three shared strokes map to the
 * LineStyle values through getStroke, and getWidth gives the matching width, which callers also
 * use to size hit areas. DetermineLinePolygon turns a segment into a rectangle around it, and
 * IsPointOnLine tests a point against that rectangle.
 */
using net.awt;
using System;
using System.Linq;

namespace obmelor.client.app.charting.prochart.orders.core
{
    public class ProChartOrderDrawUtils
    {
        public enum LineStyle
        {
            SOLID, DASHED, DOTTED
        }
        public const float STROKE_WIDTH = 1f;
        public static readonly Stroke SOLID_STROKE = new BasicStroke(STROKE_WIDTH);
        public static readonly Stroke DASHED_STROKE = new BasicStroke(STROKE_WIDTH, BasicStroke.CAP_BUTT, BasicStroke.JOIN_ROUND, 0.0f, new float[] { 5.0f, 10.0f }, 0.0f);
        /// <summary>
        /// Built from getWidth, so the dotted stroke is 2 pixels wide while solid and dashed use
        /// STROKE_WIDTH.
        /// </summary>
        public static readonly Stroke DOTTED_STROKE = new BasicStroke(getWidth(LineStyle.DOTTED), BasicStroke.CAP_BUTT, BasicStroke.JOIN_ROUND, 0.0f, new float[] { 2.0f }, 0.0f);
        public static Stroke getStroke(LineStyle val)
        {
            switch (val)
            {
                case LineStyle.SOLID:
                    {
                        return SOLID_STROKE;
                    }
                case LineStyle.DASHED:
                    {
                        return DASHED_STROKE;
                    }
                case LineStyle.DOTTED:
                    {
                        return DOTTED_STROKE;
                    }
            }
            return null;
        }
        public static float getWidth(LineStyle val)
        {
            if (val == LineStyle.DOTTED)
            {
                return 2.0f;
            }
            return STROKE_WIDTH;
        }
        public static void DrawLine(Point p1, Point p2, Stroke s, Graphics2D g)
        {
            // The caller's stroke is saved and put back afterwards, so drawing one line does not
            // change the stroke for later drawing on g.
            Stroke temp = g.GetStroke();
            g.SetStroke(s);
            g.DrawLine(p1.x, p1.y, p2.x, p2.y);
            g.SetStroke(temp);
        }
        public static void DrawDot(int x, int y, int diameter, Graphics g)
        {
            // Integer division moves the center to the top-left corner: diameter 5 at x = 10 gives
            // xTL = 8.
            int xTL = x - diameter / 2;
            int yTL = y - diameter / 2;
            g.FillOval(xTL, yTL, diameter, diameter);
        }
        public static bool IsPointOnLine(Point lineStart, Point lineEnd, Point p, float lineWidth)
        {
            Polygon linerectangle = DetermineLinePolygon(lineStart, lineEnd, lineWidth);
            return linerectangle.Contains(p);
        }
        public static Polygon DetermineLinePolygon(Point lineStart, Point lineEnd, float lineWidth)
        {
            int x0 = lineStart.x;
            int y0 = lineStart.y;
            int x1 = lineEnd.x;
            int y1 = lineEnd.y;
            int dx = x1 - x0;
            int dy = y1 - y0;
            double k = Math.Sqrt(dx * dx + dy * dy);
            // (-dy, dx) is perpendicular to the segment and wx scales it to half the width, so (r,
            // s) offsets each end to both long sides. Example: (0,0) to (10,0) with width 4 gives
            // k = 10, wx = 0.2, r2 = 0 and s2 = 2.
            double wx = lineWidth / (2 * k);
            double r2 = -wx * dy;
            double s2 = wx * dx;
            // Adding ±0.5 before the truncating int cast rounds half away from zero; in the
            // example s2 stays 2 and r2 stays 0, giving corners (0,2), (0,-2), (10,-2) and (10,2).
            r2 += r2 > 0 ? .5 : -.5;
            s2 += s2 > 0 ? .5 : -.5;
            int r = (int)r2;
            int s = (int)s2;
            int[] xpts = new int[4];
            int[] ypts = new int[4];
            xpts[0] = x0 + r;
            ypts[0] = y0 + s;
            xpts[1] = x0 - r;
            ypts[1] = y0 - s;
            xpts[2] = x1 - r;
            ypts[2] = y1 - s;
            xpts[3] = x1 + r;
            ypts[3] = y1 + s;
            return new Polygon(xpts, ypts, xpts.Length);
        }
        public static bool IsPointWithinCircle(Point dotCenter, int diameter, Point p)
        {
            double rSquared = Math.Pow((double)diameter / 2, 2);
            //left side of the quation
            double xSquared = Math.Pow(p.x-dotCenter.x, 2);
            double ySquared = Math.Pow(p.y-dotCenter.y, 2);
            // Compares squared distances, which avoids a square root; the boundary counts as
            // inside, so diameter 6 with offset (3, 0) gives 9 <= 9 and returns true.
            if (xSquared + ySquared <= rSquared)
            {
                return true;
            }
            return false;
        }
    }
}
