using System.Windows.Forms;

/// <summary>TODO</summary>
internal class ToolTipForm : Form
{
}
