/*
 * Declares a delegate type for callbacks that receive a single boolean check box state.
 */
using System.Windows.Forms;

namespace PartsFinder
{
    public delegate void CheckBoxClickedHandler(bool state);
}
