using System.Drawing;
using System.Windows.Forms;

internal sealed partial class MainForm
{
    // Small, medium and large, index for index.
    private Font[] FormFonts;
    private Font[] ToolboxFonts;
    private ToolStripMenuItem[] FontMenuItems;
    private Font LineNumberFont;
}
