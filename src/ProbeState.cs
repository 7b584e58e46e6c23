using System.Windows.Forms;

namespace App
{
    /// <summary>
    /// The question that LoadSettings asks at start-up until the user's answer is saved.
    /// </summary>
    internal sealed class ProbeState : Form
    {
    }
}
