// Stand-in for the host program's plug-in interface (the host is not in this repository).
// It holds the seven members that every plug-in's valvolor.DataClass implements.
namespace PluginBase
{
    public interface IPluginBase
    {
        string ProgramSettings { get; set; }
        string ErrorMessage { get; set; }
        string PluginVersion { get; }
        string PluginHumanVersion { get; }
        string PluginName { get; }
        bool ShowSettings(ref string PluginSettings);
        bool DoWork(ref string ImportDataSourceFileName, string ImportDefSettings);
    }
}
