// Stand-in for the Windows Script Host COM library (IWshRuntimeLibrary), which can't be had
// here: a shortcut is written as a small text file with its target, description and icon.
using System.IO;

namespace IWshRuntimeLibrary
{
    public interface IWshShortcut
    {
        string TargetPath { get; set; }

        string Description { get; set; }

        string IconLocation { get; set; }

        void Save();
    }

    public class WshShell
    {
        public object CreateShortcut(string pathLink)
        {
            return new Shortcut(pathLink);
        }

        private class Shortcut : IWshShortcut
        {
            private readonly string _pathLink;

            public Shortcut(string pathLink)
            {
                _pathLink = pathLink;
            }

            public string TargetPath { get; set; }

            public string Description { get; set; }

            public string IconLocation { get; set; }

            public void Save()
            {
                File.WriteAllLines(_pathLink, new string[] { "TargetPath=" + TargetPath, "Description=" + Description, "IconLocation=" + IconLocation });
            }
        }
    }
}
