// Stand-in for MRG.Controls.UI.LoadingCircle, a spinner control that can't be had here; PSTMerge
// calls none of its members.
using System.Windows.Forms;

namespace MRG.Controls.UI
{
    public class LoadingCircle : Control
    {
    }
}
