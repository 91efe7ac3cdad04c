/*
 * Samples an expression in x at evenly spaced points over the part of its own x range that
 * overlaps a region. It splits the curve into point lists that stay within the region's y bounds.
 * The constructor parses the text once into a funject. Sequences then evaluates it steps+1 times
 * through GetAt and feeds the points to a Point2DSequencesBuilder. It starts a new list each time
 * the curve re-enters the band and adds points interpolated on the top or bottom edge where the
 * curve crosses it.
 */
using System.Collections.Generic;
using MathCurve.Core.Common;
using MathCurve.Core.Expressions;
using MathCurve.Core.Expressions.Funjects;

namespace MathCurve.Core.Charts.DrawingObjects
{
    public class FunctionChart : DrawingObject
    {
        private double _minx;
        private double _maxx;
        private int _steps;
        private IFunject _funject;

        /// <summary>
        /// steps is the number of intervals, so Sequences evaluates steps+1 samples. The expression
        /// is parsed here once, not on every call to Sequences.
        /// </summary>
        public FunctionChart(string function, double minx, double maxx, int steps)
        {
            _minx = minx;
            _maxx = maxx;
            _steps = steps;
            Expression evaluator = new Expression(function);
            _funject = evaluator.Funject;
        }

        /// <summary>
        /// Binds only the variable named x, using a fresh map per call. Any other variable in the
        /// expression gets no value from here.
        /// </summary>
        private double GetAt(double x)
        {
            var vars = new Dictionary<string, double>();
            vars.Add("x", x);
            return _funject.Compute(vars);
        }

        public override List<List<Point2D>> Sequences(Region2D region)
        {
            Point2DSequencesBuilder sb = new Point2DSequencesBuilder();
            double left, right, dx;
            double prevx = 0, prevy = 0;
            // Tracks whether the previous sample lay outside the y band. It starts true so that
            // the first inside sample opens a sequence.
            bool outside = true;

            // Clips the sampled x range to the overlap of the function's range and the region.
            // With no overlap nothing is sampled and the result is empty.
            left = (region.Minx < _minx) ? _minx : region.Minx;
            right = (_maxx < region.Maxx) ? _maxx : region.Maxx;

            if (left < right)
            {
                // Example: left = -1, right = 1 and steps = 4 give dx = 0.5, with samples at -1,
                // -0.5, 0, 0.5 and 1.
                dx = (right - left) / _steps; //Step of the x's values

                double x = left;
                for (int i = 0; i < _steps + 1; i++)
                { //Values of the line
                    double y = GetAt(x);
                    bool inside = (y <= region.Maxy) && (y >= region.Miny);

                    if (i == 0)
                    { //First Point
                        if (inside)
                        {
                            outside = false;
                            sb.BeginSequence(); //It's the first point inside the view
                        }
                    }
                    else
                    {

                        if (!inside && !outside)
                        { //Going out
                            double aux = (y < region.Miny) ? region.Miny : region.Maxy;

                            // m is the inverse slope dx/dy of the segment, so the segment meets
                            // the edge y = aux at x - m*(y - aux). Example: previous (0,0),
                            // current (1,2) and Maxy 1 give m = 0.5 and a crossing at (0.5, 1).
                            // This edge point closes the current list.
                            double m = (x - prevx) / (y - prevy);
                            double auxx = x - m * (y - aux);
                            sb.Add(new Point2D(auxx, aux));
                            outside = true;

                        }
                        else if (inside && outside)
                        { //Going in
                            // Re-entry interpolates toward the edge the previous sample was
                            // beyond. It then opens a new list whose first point is that edge
                            // point, and the current sample is added after it below.
                            double aux = (prevy < region.Miny) ? region.Miny : region.Maxy;
                            double m = (x - prevx) / (y - prevy);
                            double auxx = prevx - m * (prevy - aux);
                            outside = false;

                            sb.BeginSequence(); // The line is going in again
                            sb.Add(new Point2D(auxx, aux));
                        }
                        else if (!inside && outside)
                        { //Passing! 
                            // Both samples are outside. When this test holds, a separate two-point
                            // list is emitted. It joins the crossing on the edge chosen from the
                            // previous sample to the crossing on the edge chosen from the current
                            // one.
                            if ((prevy < region.Miny && y > region.Maxy) || (prevy > region.Miny && y < region.Maxy))
                            { //Maybe diagonal or invisible
                                double m = (x - prevx) / (y - prevy);

                                double aux = (prevy < region.Miny) ? region.Miny : region.Maxy;
                                double auxx = prevx - m * (prevy - aux);
                                sb.BeginSequence();
                                sb.Add(new Point2D(auxx, aux));

                                aux = (y < region.Miny) ? region.Miny : region.Maxy;
                                auxx = x - m * (y - aux);
                                sb.Add(new Point2D(auxx, aux));
                            }
                        }
                    }

                    // Inside samples are added after any edge point, which keeps each list ordered
                    // by x.
                    if (inside)
                    {
                        sb.Add(new Point2D(x, y));
                    }

                    prevx = x;
                    prevy = y;
                    x += dx;
                }
            }

            return sb.Sequences;
        }
    }
}
