using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using PluginBase;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Loads a plug-in as the host does and answers its dialogs as a person would.</summary>
internal static class TestHost
{
    public static IPluginBase Load(string name)
    {
        Assembly assembly = Assembly.LoadFrom(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, name + ".dll"));
        return (IPluginBase)Activator.CreateInstance(assembly.GetType("valvolor.DataClass"));
    }

    /// <summary>Runs job; the first form it opens is handed to answer from a timer, once it shows.</summary>
    public static T Answer<T>(Action<Form> answer, Func<T> job)
    {
        Exception failure = null;
        Timer timer = new Timer();
        timer.Interval = 50;
        timer.Tick += delegate
        {
            Form form = Application.OpenForms.Count > 0 ? Application.OpenForms[Application.OpenForms.Count - 1] : null;
            if (form == null || !form.Visible) return;
            timer.Stop();
            try { answer(form); }
            catch (Exception ex) { failure = ex; form.Close(); }
        };
        timer.Start();
        try { return job(); }
        finally
        {
            timer.Dispose();
            if (failure != null) throw new Exception("answering the dialog failed", failure);
        }
    }

    public static T Find<T>(Form form, string name) where T : Control
    {
        return (T)form.Controls.Find(name, true)[0];
    }

    public static void Click(Form form, string buttonName)
    {
        foreach (Control control in form.Controls)
        {
            ToolStrip strip = control as ToolStrip;
            if (strip != null && strip.Items.ContainsKey(buttonName))
            {
                strip.Items[buttonName].PerformClick();
                return;
            }
        }
        throw new ArgumentException("no button " + buttonName);
    }

    public static string TempDir()
    {
        string dir = Path.Combine(Path.GetTempPath(), "valvolor-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        return dir;
    }
}
