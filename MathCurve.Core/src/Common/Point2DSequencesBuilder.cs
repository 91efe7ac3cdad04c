/*
 * Collects points into a list of point lists, where a single point goes to the most recently
 * started or added list. Points added before any list exists are dropped. Lists passed in are
 * stored as given, so later changes by the caller show up in Sequences. LastSequence returns null
 * while nothing has been added.
 */
using System.Collections.Generic;

namespace MathCurve.Core.Common
{
    public class Point2DSequencesBuilder
    {
        private List<List<Point2D>> _sequences;
        public List<List<Point2D>> Sequences { get { return _sequences; } }

        private List<Point2D> _lastSequence;

        public Point2DSequencesBuilder()
        {
            _sequences = new List<List<Point2D>>();
        }
        // 序列开始 Mark Sequence Begin
        public void BeginSequence()
        {
            Add(new List<Point2D>());
        }
        // 将点坐标序列加入总集 开始一个序列
        public void Add(List<Point2D> sequence)
        {
            _sequences.Add(sequence);
            _lastSequence = sequence;
        }
        // 将点坐标序列集合加入
        public void Add(List<List<Point2D>> sequences)
        {
            _sequences.AddRange(sequences);
            if (_sequences.Count > 0) _lastSequence = _sequences[_sequences.Count - 1];
        }
        // 将二维点坐标加入最后一个序列
        public void Add(Point2D p)
        {
            if (_lastSequence != null) _lastSequence.Add(p);
        }

        public List<Point2D> LastSequence()
        {
            return _sequences.Count > 0 ? _lastSequence : null;
        }
    }
}
