using System.Windows.Forms;

/// <summary>TODO</summary>
internal class hn : Form
{
}
