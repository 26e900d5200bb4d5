// Stand-in for the Windows API Code Pack dialogs (Microsoft.WindowsAPICodePack.Dialogs), which are not served here:
// only the members MainWindow calls, handing the work on to WPF's own folder picker.
using Microsoft.Win32;

namespace Microsoft.WindowsAPICodePack.Dialogs
{
    public enum CommonFileDialogResult
    {
        Ok,
        Cancel
    }

    public class CommonOpenFileDialog
    {
        public string InitialDirectory { get; set; }
        public bool IsFolderPicker { get; set; }
        public string FileName { get; private set; }

        public CommonFileDialogResult ShowDialog()
        {
            // Picks a folder even with IsFolderPicker false, where the real dialog picks files.
            var dialog = new OpenFolderDialog { InitialDirectory = InitialDirectory };
            if (dialog.ShowDialog() != true)
                return CommonFileDialogResult.Cancel;
            FileName = dialog.FolderName;
            return CommonFileDialogResult.Ok;
        }
    }
}
