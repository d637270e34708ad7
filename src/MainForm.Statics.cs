using System.Windows.Forms;

internal sealed partial class MainForm : Form, IPathPickerHost, IFilterable, ISessionAware
{
    /// <summary>
    /// The licence data read at start by AppStart.Run (ScanSession.GetLicense). The feature gates
    /// (LicenseChecker, AvailabilityRules, SharedProfile, the picker's eu) are asked about it.
    /// </summary>
    internal static LicenseInfo? Registration { get; set; }
}
