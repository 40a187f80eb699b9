// Example host: a stand-in for the host program that loads these import plug-ins. It loads one
// plug-in assembly by path, creates its IPluginBase and runs one job.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using PluginBase;

internal static class Program
{
    [STAThread]
    private static int Main(string[] args)
    {
        if (args.Length < 2)
        {
            Console.Error.WriteLine("usage: Host.exe <plug-in.dll> info | settings <file> | import <data file> <import definition file> <program settings file>");
            return 2;
        }
        // The plug-in's own dependencies are found beside it, also where the framework asks for them by name.
        string folder = Path.GetDirectoryName(Path.GetFullPath(args[0]));
        AppDomain.CurrentDomain.AssemblyResolve += (sender, e) =>
        {
            string file = Path.Combine(folder, new AssemblyName(e.Name).Name + ".dll");
            return File.Exists(file) ? Assembly.LoadFrom(file) : null;
        };
        Assembly assembly = Assembly.LoadFrom(Path.GetFullPath(args[0]));
        Type type = assembly.GetTypes().First(t => typeof(IPluginBase).IsAssignableFrom(t) && !t.IsAbstract);
        IPluginBase plugin = (IPluginBase)Activator.CreateInstance(type);
        switch (args[1])
        {
            case "info":
                Console.WriteLine("{0}\t{1}\t{2}", plugin.PluginName, plugin.PluginVersion, plugin.PluginHumanVersion);
                return 0;
            case "settings":
                string settings = File.Exists(args[2]) ? File.ReadAllText(args[2]) : string.Empty;
                if (!plugin.ShowSettings(ref settings))
                {
                    Console.WriteLine("cancelled");
                    return 1;
                }
                File.WriteAllText(args[2], settings);
                Console.WriteLine("saved to " + args[2]);
                return 0;
            case "import":
                string fileName = args[2];
                plugin.ProgramSettings = File.ReadAllText(args[4]);
                if (!plugin.DoWork(ref fileName, File.ReadAllText(args[3])))
                {
                    Console.Error.WriteLine(plugin.ErrorMessage);
                    return 1;
                }
                Console.WriteLine(fileName);
                return 0;
        }
        Console.Error.WriteLine("unknown job: " + args[1]);
        return 2;
    }
}
