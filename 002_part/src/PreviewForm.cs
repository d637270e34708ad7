using System.Windows.Forms;

/// <summary>TODO</summary>
internal class PreviewForm : Form
{
}
