// Stand-in for the ObjectListView classes that PSTMerge takes from the namespace Vartika, which can't
// be had here: the plain ListView and ColumnHeader that the form uses them as.
using System.Windows.Forms;

namespace Vartika
{
    public class FastObjectListView : ListView
    {
    }

    public class OLVColumn : ColumnHeader
    {
    }
}
