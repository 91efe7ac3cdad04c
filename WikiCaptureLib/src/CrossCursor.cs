/*
 * The cursor shown over the mask while a region is selected.
 */
using System.Windows.Input;

namespace WikiCaptureLib
{
    static class CrossCursor
    {
        public static Cursor Create()
        {
            return Cursors.Cross;
        }
    }
}
