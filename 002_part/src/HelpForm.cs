using System.Windows.Forms;

/// <summary>TODO</summary>
internal class HelpForm : Form
{
}
