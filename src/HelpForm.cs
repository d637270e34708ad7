/*
 * Builds a fixed help window that lists the command-line usage forms, one per line, each starting
 * with the executable's file name and followed by localized switch texts. The lines are shown in a
 * read-only monospace box above a single OK button.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

/// <summary>
/// The help window: the command line the program understands (ProcessCommandLineArgs): the help
/// switches, a results file to open, and the options for folders, profile and start file, each
/// with its value.
/// </summary>
internal class HelpForm : Form
{
    public HelpForm()
    {
        MainForm.ApplyMainIconAndFont(this);
        Text = AppInfo.Title + " " + VersionInfo.Version;
        FormBorderStyle = FormBorderStyle.SizableToolWindow;
        ShowInTaskbar = false;
        StartPosition = FormStartPosition.CenterParent;
        Size = new Size(560, 300);

        // The first command-line argument is the program's path; only its file name is kept, so
        // usage lines do not show the install folder.
        string program = Path.GetFileName(Environment.GetCommandLineArgs()[0]);
        string[] lines =
        {
            program + " ? | " + StringLookup.Get(781) + " | " + StringLookup.Get(782) + " | " + StringLookup.Get(783) + " | " + StringLookup.Get(784),
            program + " *" + StringLookup.Get(785),
            program + " " + StringLookup.Get(786) + " \"...;...\"",
            "    [" + StringLookup.Get(787) + " | " + StringLookup.Get(788) + " ...]",
            "    [" + StringLookup.Get(789) + " | " + StringLookup.Get(790) + " ...]",
        };
        // With wrapping off and both scroll bars on, each usage form stays on one line, and the
        // monospace font keeps the indented option lines aligned.
        TextBox text = new TextBox
        {
            Dock = DockStyle.Fill,
            Multiline = true,
            ReadOnly = true,
            ScrollBars = ScrollBars.Both,
            WordWrap = false,
            TabStop = false,
            Font = new Font(FontFamily.GenericMonospace, Font.Size),
            Text = string.Join(Environment.NewLine, lines),
        };
        Button ok = new Button { Text = StringLookup.Get(1189), DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
        // The Fill box is added before the Bottom button so the button claims its strip first and
        // the box fills the rest without being covered.
        Controls.Add(text);
        Controls.Add(ok);
        // With OK as both accept and cancel button, Enter and Escape both close the window with
        // DialogResult.OK.
        AcceptButton = ok;
        CancelButton = ok;
    }
}
