// The results grid: a DataGridView that keeps the .NET behaviour the grid's handlers
// (InitializeComponent) rest on where Mono's DataGridView differs:
// - Mono's OnKeyDown runs its own key processing (Ctrl+Up/Down to the first/last row, ...) even
//   when a KeyDown handler has set Handled, so OnGridKeyDown's Ctrl+Up/Down was undone at once;
// - Mono raises no CellMouseClick for a column header cell (.NET does, with RowIndex -1), so the
//   column menu (right click on a header) never opened (and Mono keeps an open menu when another
//   opens);
// - Mono never raises CellToolTipTextNeeded and shows no cell tool tips (and its ShowCellToolTips
//   starts false, .NET's true).
// On Mono this grid does what .NET does; elsewhere it is a plain DataGridView.
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

internal class ResultsGridView : DataGridView
{
    private static readonly bool OnMono = Type.GetType("Mono.Runtime") != null;

    private ToolTip cellToolTip;

    public ResultsGridView()
    {
        ShowCellToolTips = true;
    }

    protected override bool ProcessDataGridViewKey(KeyEventArgs e)
    {
        return e.Handled || base.ProcessDataGridViewKey(e);
    }

    protected override void OnColumnHeaderMouseClick(DataGridViewCellMouseEventArgs e)
    {
        if (OnMono)
        {
            // Mono's OnCellMouseClick looks up the cell of row -1 and throws, so the handlers are
            // called directly (Mono keeps them under its private CellMouseClickEvent key). A menu
            // that the MouseClick handlers opened is closed first, as .NET closes it when the
            // handlers open another one (Mono would leave both open, the first one stuck).
            typeof(ToolStripManager).GetMethod("FireAppClicked", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, null);
            object key = typeof(DataGridView).GetField("CellMouseClickEvent", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
            (Events[key] as DataGridViewCellMouseEventHandler)?.Invoke(this, e);
        }
        base.OnColumnHeaderMouseClick(e);
    }

    protected override void OnCellMouseEnter(DataGridViewCellEventArgs e)
    {
        base.OnCellMouseEnter(e);
        if (!OnMono || !ShowCellToolTips || e.RowIndex < 0 || e.ColumnIndex < 0)
        {
            return;
        }
        // Mono's event arguments have only an internal constructor (text, row, column).
        DataGridViewCellToolTipTextNeededEventArgs args = (DataGridViewCellToolTipTextNeededEventArgs)Activator.CreateInstance(
            typeof(DataGridViewCellToolTipTextNeededEventArgs), BindingFlags.Instance | BindingFlags.NonPublic, null,
            new object[] { string.Empty, e.RowIndex, e.ColumnIndex }, null);
        OnCellToolTipTextNeeded(args);
        // Shown at once below the pointer: a ToolTip's own delay runs only when the pointer enters
        // the control, not a cell.
        cellToolTip ??= new ToolTip();
        cellToolTip.SetToolTip(this, args.ToolTipText);
        if (args.ToolTipText.Length > 0)
        {
            Point at = PointToClient(Cursor.Position);
            cellToolTip.Show(args.ToolTipText, this, at.X, at.Y + 20, cellToolTip.AutoPopDelay);
        }
    }

    protected override void OnCellMouseLeave(DataGridViewCellEventArgs e)
    {
        base.OnCellMouseLeave(e);
        cellToolTip?.Hide(this);
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            cellToolTip?.Dispose();
        }
        base.Dispose(disposing);
    }
}
