// Stand-in for DevExpress.Charts.Native (not served by any registry): the members the chart forms use.
using System.Drawing;

namespace DevExpress.Charts.Native
{
    public interface ISupportVisibilityControlElement
    {
        Rectangle Bounds { get; }
    }
}
