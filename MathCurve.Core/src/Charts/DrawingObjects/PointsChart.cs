/*
 * Holds fixed point sequences and clips them to a region on request. A lone point is kept if the
 * region contains it. Otherwise each neighbouring pair is cropped as a segment, and the ends that
 * survive are collected into new sequences through a builder.
 */
using System;
using System.Collections.Generic;
using MathCurve.Core.Common;
using System.Windows;

namespace MathCurve.Core.Charts.DrawingObjects
{
  public class PointsChart : DrawingObject
  {
    private List<List<Point2D>> _sequences;

    public PointsChart(List<List<Point2D>> sequences)
    {
      _sequences = sequences;
    }

    /// <summary>
    /// Wraps the single sequence so both constructors leave the same list-of-lists shape.
    /// </summary>
    public PointsChart(List<Point2D> sequence)
    {
      _sequences = new List<List<Point2D>>();
      _sequences.Add(sequence);
    }

    public override List<List<Point2D>> Sequences(Region2D region)
    {
      var toR = new Point2DSequencesBuilder();

      Point2D p1, p2;

      foreach (var sequence in _sequences)
      {
        toR.BeginSequence();
        // A one-point sequence has no segment, so it is tested for containment instead of being
        // cropped.
        if (sequence.Count == 1)
        {
          p1 = sequence[0].Clone();
          if (region.Contains(p1))
            toR.Add(p1);
        }
        else
        {
          for (int i = 0; i < sequence.Count - 1; i++)
          {
            // Clones go to Crop, so any change it makes to the ends stays off the stored points.
            p1 = sequence[i].Clone();
            p2 = sequence[i + 1].Clone();

            if (region.Crop(p1, p2))
            {
              if (toR.LastSequence().Count != 0 && p1 != sequence[i])
              {
                toR.BeginSequence();
              }
              if (!(i != 0 && i > 0 && p1.Equals(sequence[i - 1])))
              {
                toR.Add(p1);
              }
              toR.Add(p2);
            }
          }
        }
      }

      return toR.Sequences;
    }
  }
}
