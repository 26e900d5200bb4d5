/*
 * Holds the chosen input file and array name, mirroring the file into its text box.
 */
using System.Windows.Controls;
using System.Windows.Media;


namespace FileToSource
{
    public class Flags
    {
        public string FileName { get; set; }
        public string ArrayName { get; set; }
        
        public TextBox FileNameTxt { get; set; }
        public TextBox ArrayNameTxt { get; set; }

        /// <summary>
        /// Both text boxes must be assigned first, since they are written and read without null
        /// checks.
        /// </summary>
        public void AddFile(string f)
        {
            FileNameTxt.Text = f;
            FileName = f;

            if (ArrayNameTxt.Text == "")
            {
                ArrayNameTxt.Background = Brushes.LightPink;
            }
        }
    }
}
