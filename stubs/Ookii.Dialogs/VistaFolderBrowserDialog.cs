// Stand-in for the Ookii.Dialogs folder picker, which the package registry does not serve. It has
// only the members the settings window uses and hands them on to the framework's own dialog.
using System;
using System.Windows.Forms;

namespace Ookii.Dialogs
{
    public class VistaFolderBrowserDialog
    {
        private readonly FolderBrowserDialog dialog = new FolderBrowserDialog();

        public Environment.SpecialFolder RootFolder
        {
            get { return dialog.RootFolder; }
            set { dialog.RootFolder = value; }
        }

        public string SelectedPath
        {
            get { return dialog.SelectedPath; }
            set { dialog.SelectedPath = value; }
        }

        public DialogResult ShowDialog()
        {
            return dialog.ShowDialog();
        }
    }
}
