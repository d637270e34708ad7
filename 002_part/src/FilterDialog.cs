using System.Windows.Forms;

/// <summary>TODO</summary>
internal class FilterDialog : Form
{
}
