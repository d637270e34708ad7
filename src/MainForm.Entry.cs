using System;
using System.Windows.Forms;

/// <summary>Working with one entry.</summary>
internal sealed partial class MainForm
{
	/// <summary>Open with (the entry's file) and Open with other (the folder that holds it): the user picks the program.</summary>
	private void OnOpenWithClick(object sender, EventArgs e)
	{
		FileEntry entry = Session.CurrentEntry;
		if (entry == null)
		{
			return;
		}
		bool folder = (sender as ToolStripItem)?.Tag == OpenWithOtherMenuItem.Tag;
		Shell.OpenWith(folder ? entry.Location.GetPath() : entry.FullPath, this);
	}
}
