// Stand-in for the InteractiveDataDisplay.WPF chart library, which no package registry here
// serves. It holds only the two classes that the program creates; it draws nothing (a chart
// renderer is not rebuilt here).
using System.Windows.Controls;

namespace InteractiveDataDisplay.WPF
{
    /// <summary>Chart area: a plain ContentControl.</summary>
    public class Chart : ContentControl
    {
    }

    /// <summary>Bar graph that is set as a Chart's content: a plain Control.</summary>
    public class BarGraph : Control
    {
    }
}
