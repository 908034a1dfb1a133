// Stand-in for the Windows Script Host COM library (IWshRuntimeLibrary), which can't be had here:
// only the members MyCommonUty.CreateAutoStartShortcut uses. Save() writes a plain text shortcut
// file at the given path that holds the target, the working folder and the arguments, one per line.
using System.IO;

namespace IWshRuntimeLibrary
{
    public interface WshShell
    {
        object CreateShortcut(string pathLink);
    }

    public interface IWshShortcut
    {
        string TargetPath { get; set; }
        string WorkingDirectory { get; set; }
        string Arguments { get; set; }
        void Save();
    }

    public class WshShellClass : WshShell
    {
        public object CreateShortcut(string pathLink)
        {
            return new WshShortcut(pathLink);
        }
    }

    class WshShortcut : IWshShortcut
    {
        private readonly string _pathLink;

        public WshShortcut(string pathLink)
        {
            _pathLink = pathLink;
        }

        public string TargetPath { get; set; }
        public string WorkingDirectory { get; set; }
        public string Arguments { get; set; }

        public void Save()
        {
            File.WriteAllLines(_pathLink, new[] { TargetPath, WorkingDirectory, Arguments });
        }
    }
}
