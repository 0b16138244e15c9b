// Stand-in for the maker's MethodTranslatorNS library, which is not here: the two views that the
// motion controller's calibration tab creates and adds to its panels, as plain UserControls.
using System.Windows.Controls;

namespace MethodTranslatorNS
{
    public class Diagramm : UserControl
    {
    }

    public class Auswertung : UserControl
    {
    }
}
