// Stand-in for the Windows Script Host COM interop (Interop.IWshRuntimeLibrary). Mono has no COM, so only the
// interfaces the code casts to are declared; nothing here implements them.
namespace IWshRuntimeLibrary
{
    public interface WshShell
    {
        object CreateShortcut(string PathLink);
    }

    public interface IWshShortcut
    {
        string TargetPath { get; set; }
        string WorkingDirectory { get; set; }
        string Description { get; set; }
        string IconLocation { get; set; }
        void Save();
    }
}
