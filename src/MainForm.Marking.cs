using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

/// <summary>Handlers of the Mark and Unmark menus; the session does the marking.</summary>
internal sealed partial class MainForm
{
	/// <summary>Mark all (Ctrl+A) marks every entry shown; Unmark all (the other Tag) clears the marks.</summary>
	private void OnMarkAllClick(object sender, EventArgs e)
	{
		if (!(sender is ToolStripItem item))
		{
			return;
		}
		if (item.Tag == MarkAllMainMenuItem.Tag)
		{
			Session.SetCheckedRange(new HashSet<FileEntry>(GetVisibleGroups().SelectMany((EntryGroup group) => group)), true);
		}
		else
		{
			ClearMarks(sender, e);
		}
	}

	/// <summary>Inverts the marks of the entries shown.</summary>
	private void OnInvertClick(object sender, EventArgs e)
	{
		Session.ToggleMarks(new HashSet<FileEntry>(GetVisibleGroups().SelectMany((EntryGroup group) => group)), MarkChange.Toggle);
	}

	/// <summary>Protects the selected entries (they are unmarked and stay so), or lifts it when the current one is protected.</summary>
	private void OnProtectClick(object sender, EventArgs e)
	{
		FileEntry current = Session.CurrentEntry;
		if (current != null)
		{
			Session.SetProtected(Session.SelectedNodes.ToList(), !current.IsProtected);
		}
	}

	/// <summary>
	/// Mark / Unmark by rule (Ctrl+R, Shift+Ctrl+R): the entries shown that the rule of the rule
	/// dialog (FilterDialog, kept between openings) matches. The dialog is asked first while it holds no rule.
	/// </summary>
	private void MarkByRule(bool mark)
	{
		if (Filter == null)
		{
			Filter = new FilterDialog();
		}
		if (!TextUtil.HasText(Filter.Description))
		{
			Filter.SetMode(FilterMode.Selection);
			if (Filter.ShowFor(GetVisibleGroups(), SourceColumn.Visible) != DialogResult.OK)
			{
				return;
			}
		}
		Session.SetCheckedRange(new HashSet<FileEntry>(GetVisibleGroups().SelectMany((EntryGroup group) => group).Where(Filter.Matches)), mark);
	}
}
