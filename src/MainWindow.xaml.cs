/*
 * Drives a WPF window where the user pairs up to eight input files with array names, picks an
 * output folder, class name and namespace, and has ClassBuilder write them into one generated .cs
 * file. Each row is a Flags entry in the static files dictionary that holds the row's two text
 * boxes. The TextChanged handlers validate input, color each box white, pink or green, and store
 * only accepted values in the entry. GenerateButton_Click will not run while any row box is pink;
 * it then picks the target path by overwriting or renaming and runs ClassBuilder on a worker task,
 * sending progress and errors back through the Dispatcher. The output folder and the internal,
 * overwrite and minify choices are loaded from Settings at startup and saved again as soon as the
 * user changes them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Threading.Tasks;
using System.Linq;
using Microsoft.Win32;
using Microsoft.WindowsAPICodePack.Dialogs;

#nullable disable

namespace FileToSource
{
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Persisted settings; this stays null until initConfig succeeds, so Checked handlers that
        /// can fire earlier test for null.
        /// </summary>
        Settings conf;
        /// <summary>
        /// Passed to the Settings constructor; the shown code uses it nowhere else.
        /// </summary>
        const string DEFAULT_APP_DIR = "ResourceClassGen";
        /// <summary>
        /// Copy of the saved output folder taken at startup; generation reads the folder from
        /// outFileNameText instead, and picking a new folder does not update this field.
        /// </summary>
        static string outputDir = "";
        /// <summary>
        /// Row state keyed 1 to 8, one entry per input row; being static, it is shared by every
        /// MainWindow instance.
        /// </summary>
        static Dictionary<int, Flags> files = new();
        /// <summary>
        /// Replaced by a new builder on each click of the generate button.
        /// </summary>
        ClassBuilder classBuilder;
        /// <summary>
        /// Characters allowed as the first character of array, class and namespace names; later
        /// characters are not checked anywhere in this file.
        /// </summary>
        string allowedChars = "abcdefghijklmnopqrstuvwxyz_ABCDEFGHIJKLMNOPQRSTUVWXYZ";
        /// <summary>
        /// Path chosen by the last generation after the overwrite or rename decision;
        /// SeeOutputButton_Click opens it.
        /// </summary>
        string generatedFileName = "";

        public MainWindow()
        {
            // Must run first so the named controls exist before initConfig and the row setup below
            // touch them.
            InitializeComponent();
            initConfig();
            // Builds the eight rows, linking each key to its array-name and file-name boxes so
            // checkFlags can read their colors later.
            for (int i = 1; i <= 8; i++)
            {
                var flag = new Flags();
                if(i == 1)
                {
                    flag.ArrayNameTxt = ArrayNameTxt1;
                    flag.FileNameTxt = inFileNameTxt1;
                }
                else if(i == 2)
                {
                    flag.ArrayNameTxt = ArrayNameTxt2;
                    flag.FileNameTxt = inFileNameTxt2;
                }
                else if(i == 3)
                {
                    flag.ArrayNameTxt = ArrayNameTxt3;
                    flag.FileNameTxt = inFileNameTxt3;
                }
                else if(i == 4)
                {
                    flag.ArrayNameTxt = ArrayNameTxt4;
                    flag.FileNameTxt = inFileNameTxt4;
                }
                else if(i == 5)
                {
                    flag.ArrayNameTxt = ArrayNameTxt5;
                    flag.FileNameTxt = inFileNameTxt5;
                }
                else if(i == 6)
                {
                    flag.ArrayNameTxt = ArrayNameTxt6;
                    flag.FileNameTxt = inFileNameTxt6;
                }
                else if(i == 7)
                {
                    flag.ArrayNameTxt = ArrayNameTxt7;
                    flag.FileNameTxt = inFileNameTxt7;
                }
                else if(i == 8)
                {
                    flag.ArrayNameTxt = ArrayNameTxt8;
                    flag.FileNameTxt = inFileNameTxt8;
                }
                // Dictionary.Add throws on an existing key, so this loop expects files to start
                // empty.
                files.Add(i, flag);
            }
        }

        private void initConfig()
        {
            try
            {
                // If Settings throws here, conf stays null and the controls keep the state they
                // already had.
                conf = new Settings(DEFAULT_APP_DIR);
                outputDir = conf.OutputDir;
                outFileNameText.Text = outputDir;
                isInternalRadio.IsChecked = conf.IsInternal;
                isInternalRadio.IsChecked = conf.IsInternal;
                IsOverwrite.IsChecked = conf.IsOverwrite;
                IsOverwrite.IsChecked = conf.IsOverwrite;
                IsMinified.IsChecked = conf.IsMinified; 
                // KeepIndentation is the opposite choice to IsMinified, so it is checked exactly
                // when minification is off.
                KeepIndentation.IsChecked = !conf.IsMinified;
            }
            catch (UnauthorizedAccessException ex)
            {
                // UnauthorizedAccessException gets its own caption; any other failure is caught by
                // the generic handler below.
                MessageBox.Show("Error generating configuration file: " + ex.Message, "UnauthorizedAccessException");
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error generating configuration file: " + ex.Message);
            }
        }

        /// <summary>
        /// Lets the user pick a file for row 1; a cancelled dialog, a file that no longer exists,
        /// or a path already held by any row ends the handler with no change.
        /// </summary>
        private void btnOpenFile1_Click(object sender, RoutedEventArgs e)
        {
            var op = new OpenFileDialog { Tag = "Open file" };
            var r = op.ShowDialog();
            // ShowDialog returns bool?, so comparing with true treats both false and null as a
            // cancel.
            if(! (r == true) )
            {
                return;
            }
            if (!File.Exists(op.FileName))
            {
                return;
            }
            if (isFileNameInvalid(op.FileName))
            {
                return;
            }
            // The accepted path is handed to the row's Flags entry through AddFile.
            files[1].AddFile(op.FileName);
        }

        /// <summary>
        /// Same steps as the row 1 handler, for row 2.
        /// </summary>
        private void btnOpenFile2_Click(object sender, RoutedEventArgs e)
        {
            var op = new OpenFileDialog { Tag = "Open file" };
            var r = op.ShowDialog();
            if(! (r == true))
            {
                return;
            }
            if (!File.Exists(op.FileName))
            {
                return;
            }
            if (isFileNameInvalid(op.FileName))
            {
                return;
            }
            files[2].AddFile(op.FileName);
        }

        /// <summary>
        /// Same steps as the row 1 handler, for row 3.
        /// </summary>
        private void btnOpenFile3_Click(object sender, RoutedEventArgs e)
        {
            var op = new OpenFileDialog { Tag = "Open file" };
            var r = op.ShowDialog();
            if(! (r == true))
            {
                return;
            }
            if (!File.Exists(op.FileName))
            {
                return;
            }
            if (isFileNameInvalid(op.FileName))
            {
                return;
            }
            files[3].AddFile(op.FileName);
        }

        /// <summary>
        /// Same steps as the row 1 handler, for row 4.
        /// </summary>
        private void btnOpenFile4_Click(object sender, RoutedEventArgs e)
        {
            var op = new OpenFileDialog { Tag = "Open file" };
            var r = op.ShowDialog();
            if(! (r == true))
            {
                return;
            }
            if (!File.Exists(op.FileName))
            {
                return;
            }
            if (isFileNameInvalid(op.FileName))
            {
                return;
            }
            files[4].AddFile(op.FileName);
        }

        /// <summary>
        /// Same steps as the row 1 handler, for row 5.
        /// </summary>
        private void btnOpenFile5_Click(object sender, RoutedEventArgs e)
        {
            var op = new OpenFileDialog { Tag = "Open file" };
            var r = op.ShowDialog();
            if(! (r == true))
            {
                return;
            }
            if (!File.Exists(op.FileName))
            {
                return;
            }
            if (isFileNameInvalid(op.FileName))
            {
                return;
            }
            files[5].AddFile(op.FileName);
        }

        /// <summary>
        /// Same steps as the row 1 handler, for row 6.
        /// </summary>
        private void btnOpenFile6_Click(object sender, RoutedEventArgs e)
        {
            var op = new OpenFileDialog { Tag = "Open file" };
            var r = op.ShowDialog();
            if(! (r == true))
            {
                return;
            }
            if (!File.Exists(op.FileName))
            {
                return;
            }
            if (isFileNameInvalid(op.FileName))
            {
                return;
            }
            files[6].AddFile(op.FileName);
        }

        /// <summary>
        /// Same steps as the row 1 handler, for row 7.
        /// </summary>
        private void btnOpenFile7_Click(object sender, RoutedEventArgs e)
        {
            var op = new OpenFileDialog { Tag = "Open file" };
            var r = op.ShowDialog();
            if(! (r == true))
            {
                return;
            }
            if (!File.Exists(op.FileName))
            {
                return;
            }
            if (isFileNameInvalid(op.FileName))
            {
                return;
            }
            files[7].AddFile(op.FileName);
        }

        /// <summary>
        /// Same steps as the row 1 handler, for row 8.
        /// </summary>
        private void btnOpenFile8_Click(object sender, RoutedEventArgs e)
        {
            var op = new OpenFileDialog { Tag = "Open file" };
            var r = op.ShowDialog();
            if(! (r == true))
            {
                return;
            }
            if (!File.Exists(op.FileName))
            {
                return;
            }
            if (isFileNameInvalid(op.FileName))
            {
                return;
            }
            files[8].AddFile(op.FileName);
        }

        /// <summary>
        /// Blanks the file name and array name in all eight rows; the text boxes and their colors
        /// are left unchanged.
        /// </summary>
        private void clear()
        {
            foreach (var flag in files)
            {
                flag.Value.FileName = "";
                flag.Value.ArrayName = "";
            }
        }

        /// <summary>
        /// Rejects null or empty names, names whose first character is not in allowedChars
        /// ("9lives" fails, "_img" passes), and names that any row already holds. Callers clear
        /// their own row first so a row does not clash with its own earlier name.
        /// </summary>
        private bool isArrayNameInvalid(string name)
        {
			if (name == null || name == "")
				return true;

			if (!allowedChars.ToArray().Contains(name[0]))
				return true;
			
            foreach (var flag in files.Values)
            {
				if (flag.ArrayName == name)
					return true;
            }
			
            return false;
        }

        /// <summary>
        /// A path is rejected when it is empty or when any row already holds exactly the same
        /// string; the == comparison is ordinal, so the same file spelled with different case
        /// counts as a new path.
        /// </summary>
        private bool isFileNameInvalid(string name)
        {
            if (name == null || name == "")
                return true;

            foreach (var flag in files.Values)
            {
                if (flag.FileName == name)
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Uses the row boxes' backgrounds as the validation result: pink means that box's
        /// TextChanged handler rejected the input. White (empty) and green both pass, so blank rows
        /// do not block generation. The comparison is by reference and relies on the handlers
        /// assigning this same Brushes.LightPink value.
        /// </summary>
        private bool checkFlags()
        {
            foreach (var flag in files.Values)
            {
                if (flag.ArrayNameTxt.Background == Brushes.LightPink)
                    return false;
                if (flag.FileNameTxt.Background == Brushes.LightPink)
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Raised by ClassBuilder from the worker task, so the UI updates go through
        /// Dispatcher.Invoke. For example, 42.5 shows "42.5%" and "working!", while 100 or more
        /// shows "done!".
        /// </summary>
        private void OnProgress(float value)
        {
            Dispatcher.Invoke(() =>
            {
                output.Text = value.ToString() + "%";
                progress.Value = value;
                if (value < 100)
                    status.Text = "working!";
                else
                    status.Text = "done!";
            });
        }

        /// <summary>
        /// Lets the user choose an output folder, shows it in outFileNameText (the box generation
        /// reads) and saves it to the settings at once; a cancelled dialog changes nothing.
        /// </summary>
        private void outbtnOpenFile_Click(object sender, RoutedEventArgs e)
        {
			var dialog = new CommonOpenFileDialog
			{
                InitialDirectory = "C:\\Users",
                IsFolderPicker = true
            };
			if (dialog.ShowDialog() == CommonFileDialogResult.Ok)
			{
                outFileNameText.Text = dialog.FileName;
                conf.OutputDir = dialog.FileName;
                conf.Save();
            }
        }

        /// <summary>
        /// Joins the arguments in order; with no arguments it returns an empty string.
        /// </summary>
        public static string Concat(params string[] strings)
        {
            StringBuilder sb = new StringBuilder();
            foreach (string s in strings)
            {
                sb.Append(s);
            }
            return sb.ToString();
        }

        /// <summary>
        /// Finds a free name beside an existing file. For C:\out\Res.cs it tries Res-kopy.cs, then
        /// Res-kopy 1.cs, Res-kopy 2.cs and so on, and returns the first that does not exist. A
        /// null input returns null.
        /// </summary>
        private string RenameToKeepDuplicates(String filename)
        {
            if (filename == null) return null;
            var filenameWithoutExtension = Path.GetFileNameWithoutExtension(filename);
            var extension = Path.GetExtension(filename);
            var path = Path.GetDirectoryName(filename);
            var newFilenameWithoutExtension = filenameWithoutExtension + "-kopy";
            var counter = 0;
            // While we find existing files, add '-kopy N' to the filename and try again
            while (File.Exists(Path.Combine(path, Concat(newFilenameWithoutExtension, extension))))
            {
                ++counter;
                // The suffix is rebuilt from the original base name each time, so "-kopy 2"
                // replaces "-kopy 1" instead of stacking on it.
                newFilenameWithoutExtension = $"{filenameWithoutExtension}-kopy {counter}";
            }
            return Path.Combine(path, Concat(newFilenameWithoutExtension, extension));
        }

        /// <summary>
        /// Validates the form, settles the output path, then starts generation on a worker task;
        /// the click returns before the file is written.
        /// </summary>
        private void GenerateButton_Click(object sender, RoutedEventArgs e)
        {
            // Hides the previous run's result indicators so a failed run does not leave the old
            // tick and button showing.
            Dispatcher.Invoke(() => { SeeOutputButton.Visibility = Visibility.Hidden; doneImage.Source = null; });
            // Any pink row stops generation silently, since the pink box already marks the
            // problem.
            if(!checkFlags())
            {
                return;
            }
            // Class and namespace are checked here only for being empty; an empty one turns pink
            // and ends the click, the class name being checked first.
            if(classNameTxt.Text == "")
            {
                classNameTxt.Background = Brushes.LightPink;
                return;
            }
            else if(namespaceNameTxt.Text == "")
            {
                namespaceNameTxt.Background = Brushes.LightPink;
                return;
            }
            // The target is <output folder>\<class name>.cs; for example, C:\out and Res give
            // C:\out\Res.cs.
            var filepath = Path.Combine(outFileNameText.Text, classNameTxt.Text + ".cs");
            // IsChecked is bool?, so == true treats an indeterminate box as unchecked. With
            // overwrite on, the old file is deleted before generation; otherwise an existing file
            // leads to a renamed path so both files are kept.
            if (IsOverwrite.IsChecked == true)
            {
                if (File.Exists(filepath))
                {
                    File.Delete(filepath);
                }
            }
            else
            {
                if (File.Exists(filepath))
                {
                    filepath = RenameToKeepDuplicates(filepath);
                }
            }
            // Stored before generation starts, so SeeOutputButton_Click opens the path that was
            // actually written.
            generatedFileName = filepath;
            classBuilder = new ClassBuilder(namespaceNameTxt.Text, classNameTxt.Text, generatedFileName, isInternalRadio.IsChecked == true, IsMinified.IsChecked == true);
            // The handler runs on the worker thread that raises the event, which is why OnProgress
            // marshals to the Dispatcher.
            classBuilder.OnProgress += OnProgress;
            // Each row's file name and array name are passed to AddFile, then Generate writes the
            // file; any exception thrown here faults the task.
            Task.Factory.StartNew(() =>
            {
                foreach (var flag in files.Values)
                {
                    classBuilder.AddFile(flag.FileName, flag.ArrayName);
                }
                // A false result is turned into an IOException so it reaches the faulted
                // continuation like any other failure.
                if (!classBuilder.Generate())
                    throw new IOException("Could not write " + generatedFileName);
                // Reached only when every AddFile call and Generate succeeded.
                onFinishGeneration();
            }).ContinueWith(t => Dispatcher.Invoke(() =>
            {
                // Runs only when the task faulted. t.Exception is an AggregateException, so the
                // message shown comes from its first inner exception.
                status.Text = "error!";
                MessageBox.Show("Error generating class: " + t.Exception.InnerException.Message);
            }), TaskContinuationOptions.OnlyOnFaulted);
        }

        /// <summary>
        /// Called from the worker task after a successful generation, so the button change is
        /// marshaled through Dispatcher.Invoke.
        /// </summary>
        private void onFinishGeneration()
        {
            Dispatcher.Invoke(() => { SeeOutputButton.Visibility = Visibility.Visible; });
            doneImage.SetSource(Data.checkImage);
        }

        /// <summary>
        /// Each of the three tab buttons shows its own panel and hides the other two.
        /// </summary>
        private void convertButton_Click(object sender, RoutedEventArgs e)
        {
            convert.Visibility = Visibility.Visible;
            settings.Visibility = Visibility.Hidden;
            about.Visibility = Visibility.Hidden;
        }

        private void settingsButton_Click(object sender, RoutedEventArgs e)
        {
            settings.Visibility = Visibility.Visible;
            convert.Visibility = Visibility.Hidden;
            about.Visibility = Visibility.Hidden;
        }
        
        private void aboutButton_Click(object sender, RoutedEventArgs e)
        {
            about.Visibility = Visibility.Visible;
            settings.Visibility = Visibility.Hidden;
            convert.Visibility = Visibility.Hidden;
        }

        /// <summary>
        /// Validates the typed path for row 1. An empty box turns white. A path held by another row
        /// or a missing file turns pink. An existing, unused file turns green and is stored in the
        /// row.
        /// </summary>
        private void inFileNameTxt1_TextChanged(object sender, TextChangedEventArgs e)
        {
            var txt = (TextBox)sender;
            // The row's path is cleared first so isFileNameInvalid does not match this row's own
            // previous value, and so rejected text leaves the row without a path.
            files[1].FileName = null;
            if(txt.Text == "" || isFileNameInvalid(txt.Text))
            {
                txt.Background = txt.Text == "" ? Brushes.White : Brushes.LightPink;
                return;
            }
            if(!File.Exists(txt.Text))
            {
                txt.Background = Brushes.LightPink;
                return;
            }
            txt.Background = Brushes.LightGreen;
            files[1].FileName = txt.Text;
        }

        /// <summary>
        /// Same checks as the row 1 handler, for row 2.
        /// </summary>
        private void inFileNameTxt2_TextChanged(object sender, TextChangedEventArgs e)
        {
            var txt = (TextBox)sender;
            files[2].FileName = null;
            if(txt.Text == "" || isFileNameInvalid(txt.Text))
            {
                txt.Background = txt.Text == "" ? Brushes.White : Brushes.LightPink;
                return;
            }
            if(!File.Exists(txt.Text))
            {
                txt.Background = Brushes.LightPink;
                return;
            }
            txt.Background = Brushes.LightGreen;
            files[2].FileName = txt.Text;
        }

        /// <summary>
        /// Same checks as the row 1 handler, for row 3.
        /// </summary>
        private void inFileNameTxt3_TextChanged(object sender, TextChangedEventArgs e)
        {
            var txt = (TextBox)sender;
            files[3].FileName = null;
            if(txt.Text == "" || isFileNameInvalid(txt.Text))
            {
                txt.Background = txt.Text == "" ? Brushes.White : Brushes.LightPink;
                return;
            }
            if(!File.Exists(txt.Text))
            {
                txt.Background = Brushes.LightPink;
                return;
            }
            txt.Background = Brushes.LightGreen;
            files[3].FileName = txt.Text;
        }

        /// <summary>
        /// Same checks as the row 1 handler, for row 4.
        /// </summary>
        private void inFileNameTxt4_TextChanged(object sender, TextChangedEventArgs e)
        {
            var txt = (TextBox)sender;
            files[4].FileName = null;
            if(txt.Text == "" || isFileNameInvalid(txt.Text))
            {
                txt.Background = txt.Text == "" ? Brushes.White : Brushes.LightPink;
                return;
            }
            if(!File.Exists(txt.Text))
            {
                txt.Background = Brushes.LightPink;
                return;
            }
            txt.Background = Brushes.LightGreen;
            files[4].FileName = txt.Text;
        }

        /// <summary>
        /// Same checks as the row 1 handler, for row 5.
        /// </summary>
        private void inFileNameTxt5_TextChanged(object sender, TextChangedEventArgs e)
        {
            var txt = (TextBox)sender;
            files[5].FileName = null;
            if(txt.Text == "" || isFileNameInvalid(txt.Text))
            {
                txt.Background = txt.Text == "" ? Brushes.White : Brushes.LightPink;
                return;
            }
            if(!File.Exists(txt.Text))
            {
                txt.Background = Brushes.LightPink;
                return;
            }
            txt.Background = Brushes.LightGreen;
            files[5].FileName = txt.Text;
        }

        /// <summary>
        /// Same checks as the row 1 handler, for row 6.
        /// </summary>
        private void inFileNameTxt6_TextChanged(object sender, TextChangedEventArgs e)
        {
            var txt = (TextBox)sender;
            files[6].FileName = null;
            if(txt.Text == "" || isFileNameInvalid(txt.Text))
            {
                txt.Background = txt.Text == "" ? Brushes.White : Brushes.LightPink;
                return;
            }
            if(!File.Exists(txt.Text))
            {
                txt.Background = Brushes.LightPink;
                return;
            }
            txt.Background = Brushes.LightGreen;
            files[6].FileName = txt.Text;
        }

        /// <summary>
        /// Same checks as the row 1 handler, for row 7.
        /// </summary>
        private void inFileNameTxt7_TextChanged(object sender, TextChangedEventArgs e)
        {
            var txt = (TextBox)sender;
            files[7].FileName = null;
            if(txt.Text == "" || isFileNameInvalid(txt.Text))
            {
                txt.Background = txt.Text == "" ? Brushes.White : Brushes.LightPink;
                return;
            }
            if(!File.Exists(txt.Text))
            {
                txt.Background = Brushes.LightPink;
                return;
            }
            txt.Background = Brushes.LightGreen;
            files[7].FileName = txt.Text;
        }

        /// <summary>
        /// Same checks as the row 1 handler, for row 8.
        /// </summary>
        private void inFileNameTxt8_TextChanged(object sender, TextChangedEventArgs e)
        {
            var txt = (TextBox)sender;
            files[8].FileName = null;
            if(txt.Text == "" || isFileNameInvalid(txt.Text))
            {
                txt.Background = txt.Text == "" ? Brushes.White : Brushes.LightPink;
                return;
            }
            if(!File.Exists(txt.Text))
            {
                txt.Background = Brushes.LightPink;
                return;
            }
            txt.Background = Brushes.LightGreen;
            files[8].FileName = txt.Text;
        }

        /// <summary>
        /// An empty box turns white, a name failing isArrayNameInvalid turns pink, and anything
        /// else turns green and is stored. For example, typing "logo" in row 1 while row 3 holds
        /// "logo" turns row 1 pink.
        /// </summary>
        private void ArrayNameTxt1_TextChanged(object sender, TextChangedEventArgs e)
        {
            var txt = (TextBox)sender;
            // Clearing first keeps the duplicate check from matching this row's own earlier name,
            // and leaves the row without a name if the text is rejected.
            files[1].ArrayName = null;
            if(txt.Text == "")
            {
                txt.Background = Brushes.White;
                return;
            }
            if(isArrayNameInvalid(txt.Text))
            {
                txt.Background = Brushes.LightPink;
                return;
            }
            txt.Background = Brushes.LightGreen;
            files[1].ArrayName = txt.Text;
        }

        /// <summary>
        /// Same rules as the row 1 array-name handler, for row 2.
        /// </summary>
        private void ArrayNameTxt2_TextChanged(object sender, TextChangedEventArgs e)
        {
            var txt = (TextBox)sender;
            files[2].ArrayName = null;
            if(txt.Text == "")
            {
                txt.Background = Brushes.White;
                return;
            }
            if(isArrayNameInvalid(txt.Text))
            {
                txt.Background = Brushes.LightPink;
                return;
            }
            txt.Background = Brushes.LightGreen;
            files[2].ArrayName = txt.Text;
        }

        /// <summary>
        /// Same rules as the row 1 array-name handler, for row 3.
        /// </summary>
        private void ArrayNameTxt3_TextChanged(object sender, TextChangedEventArgs e)
        {
            var txt = (TextBox)sender;
            files[3].ArrayName = null;
            if(txt.Text == "")
            {
                txt.Background = Brushes.White;
                return;
            }
            if(isArrayNameInvalid(txt.Text))
            {
                txt.Background = Brushes.LightPink;
                return;
            }
            txt.Background = Brushes.LightGreen;
            files[3].ArrayName = txt.Text;
        }

        /// <summary>
        /// Same rules as the row 1 array-name handler, for row 4.
        /// </summary>
        private void ArrayNameTxt4_TextChanged(object sender, TextChangedEventArgs e)
        {
            var txt = (TextBox)sender;
            files[4].ArrayName = null;
            if(txt.Text == "")
            {
                txt.Background = Brushes.White;
                return;
            }
            if(isArrayNameInvalid(txt.Text))
            {
                txt.Background = Brushes.LightPink;
                return;
            }
            txt.Background = Brushes.LightGreen;
            files[4].ArrayName = txt.Text;
        }
             
        /// <summary>
        /// Same rules as the row 1 array-name handler, for row 5.
        /// </summary>
        private void ArrayNameTxt5_TextChanged(object sender, TextChangedEventArgs e)
        {
            var txt = (TextBox)sender;
            files[5].ArrayName = null;
            if(txt.Text == "")
            {
                txt.Background = Brushes.White;
                return;
            }
            if(isArrayNameInvalid(txt.Text))
            {
                txt.Background = Brushes.LightPink;
                return;
            }
            txt.Background = Brushes.LightGreen;
            files[5].ArrayName = txt.Text;
        }

        /// <summary>
        /// Same rules as the row 1 array-name handler, for row 6.
        /// </summary>
        private void ArrayNameTxt6_TextChanged(object sender, TextChangedEventArgs e)
        {
            var txt = (TextBox)sender;
            files[6].ArrayName = null;
            if(txt.Text == "")
            {
                txt.Background = Brushes.White;
                return;
            }
            if(isArrayNameInvalid(txt.Text))
            {
                txt.Background = Brushes.LightPink;
                return;
            }
            txt.Background = Brushes.LightGreen;
            files[6].ArrayName = txt.Text;
        }

        /// <summary>
        /// Same rules as the row 1 array-name handler, for row 7.
        /// </summary>
        private void ArrayNameTxt7_TextChanged(object sender, TextChangedEventArgs e)
        {
            var txt = (TextBox)sender;
            files[7].ArrayName = null;
            if(txt.Text == "")
            {
                txt.Background = Brushes.White;
                return;
            }
            if(isArrayNameInvalid(txt.Text))
            {
                txt.Background = Brushes.LightPink;
                return;
            }
            txt.Background = Brushes.LightGreen;
            files[7].ArrayName = txt.Text;
        }

        /// <summary>
        /// Same rules as the row 1 array-name handler, for row 8.
        /// </summary>
        private void ArrayNameTxt8_TextChanged(object sender, TextChangedEventArgs e)
        {
            var txt = (TextBox)sender;
            files[8].ArrayName = null;
            if(txt.Text == "")
            {
                txt.Background = Brushes.White;
                return;
            }
            if(isArrayNameInvalid(txt.Text))
            {
                txt.Background = Brushes.LightPink;
                return;
            }
            txt.Background = Brushes.LightGreen;
            files[8].ArrayName = txt.Text;
        }

        /// <summary>
        /// Colors the class name box by its first character only, so "1Res" turns pink.
        /// GenerateButton_Click reads only whether this box is empty, so this color does not gate
        /// generation.
        /// </summary>
        private void classNameTxt_TextChanged(object sender, TextChangedEventArgs e)
        {
            var txt = (TextBox)sender;
            if(txt.Text == "")
            {
                txt.Background = Brushes.White;
                return;
            }
            else if (!allowedChars.ToArray().Contains(txt.Text[0]))
            {
                txt.Background = Brushes.LightPink;
                return;
            }
            txt.Background = Brushes.LightGreen;
        }

        /// <summary>
        /// Applies the same first-character rule as the class name; a dotted namespace such as
        /// Res.Data passes because only its first character is checked.
        /// </summary>
        private void namespaceNameTxt_TextChanged(object sender, TextChangedEventArgs e)
        {
            var txt = (TextBox)sender;
            if(txt.Text == "")
            {
                txt.Background = Brushes.White;
                return;
            }
            else if (!allowedChars.ToArray().Contains(txt.Text[0]))
            {
                txt.Background = Brushes.LightPink;
                return;
            }
            txt.Background = Brushes.LightGreen;
        }

        /// <summary>
        /// UseShellExecute makes the shell open the web address with its default handler instead of
        /// trying to run it as an executable.
        /// </summary>
        private void urlButton_Click(object sender, RoutedEventArgs e)
        {
            System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo
            {
                FileName = "https://studio.example",
                UseShellExecute = true
            });
        }

        /// <summary>
        /// Opens the folder of the last generated file; the button becomes visible only after a
        /// successful run.
        /// </summary>
        private void SeeOutputButton_Click(object sender, RoutedEventArgs e)
        {
            openPath(generatedFileName);
        }

        /// <summary>
        /// explorer.exe with /select opens the containing folder with the file highlighted; the
        /// path is quoted so that spaces do not split it into separate arguments.
        /// </summary>
        private void openPath(string filePath)
        {
            if (!File.Exists(filePath))
            {
                MessageBox.Show("Path doesn't exist!");
                return;
            }
            string argument = "/select, \"" + filePath + "\"";
            System.Diagnostics.Process.Start("explorer.exe", argument);
        }

        /// <summary>
        /// Each option handler saves its choice immediately. This handler and RadioButton_Checked
        /// form the internal/other pair; unlike its partner, this one has no null guard on conf.
        /// </summary>
        private void isInternalRadio_Checked(object sender, RoutedEventArgs e)
        {
            conf.IsInternal = true;
            conf.Save();
        }

        /// <summary>
        /// The null guard lets this run without effect if the box becomes checked before initConfig
        /// has created conf.
        /// </summary>
        private void RadioButton_Checked(object sender, RoutedEventArgs e)
        {
            if (conf == null)
                return;
            conf.IsInternal = false;
            conf.Save();
        }

        /// <summary>
        /// Paired with IsOverwrite_Checked; the choice saved here makes GenerateButton_Click rename
        /// instead of delete an existing file.
        /// </summary>
        private void KeepBoth_Checked(object sender, RoutedEventArgs e)
        {
            if (conf == null)
                return;
            conf.IsOverwrite = false;
            conf.Save();
        }

        /// <summary>
        /// Saves the overwrite choice that GenerateButton_Click reads through the IsOverwrite box.
        /// </summary>
        private void IsOverwrite_Checked(object sender, RoutedEventArgs e)
        {
            conf.IsOverwrite = true;
            conf.Save();
        }

        /// <summary>
        /// Paired with KeepIndentation_Checked; both write the same IsMinified setting with
        /// opposite values.
        /// </summary>
        private void IsMinified_Checked(object sender, RoutedEventArgs e)
        {
            if (conf == null)
                return;
            conf.IsMinified = true;
            conf.Save();
        }

        /// <summary>
        /// Unlike IsMinified_Checked, this has no null guard on conf.
        /// </summary>
        private void KeepIndentation_Checked(object sender, RoutedEventArgs e)
        {
            conf.IsMinified = false;
            conf.Save();
        }
    }
}
