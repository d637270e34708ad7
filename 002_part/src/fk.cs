using System.Windows.Forms;

/// <summary>TODO</summary>
internal class fk : Form
{
}
