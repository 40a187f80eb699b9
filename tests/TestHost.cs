using System;
using System.IO;
using System.Linq;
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

    /// <summary>Answers the record picker with the row whose key is key, or with all rows where key is null (its check box must show).</summary>
    public static void Pick(Form form, string key)
    {
        if (key == null)
        {
            Xunit.Assert.True(Find<CheckBox>(form, "AllRowsCheck").Visible);
            Find<CheckBox>(form, "AllRowsCheck").Checked = true;
        }
        else
        {
            DataGridView grid = Find<DataGridView>(form, "ItemGrid");
            foreach (DataGridViewRow row in grid.Rows)
            {
                if ((string)row.Cells["Titel"].Value == key) grid.CurrentCell = row.Cells[0];
            }
        }
        Click(form, "OkButton");
    }

    /// <summary>Imports with the record picker answered as Pick does; the output's ';' rows. A false result fails with ErrorMessage.</summary>
    public static string[][] Import(IPluginBase plugin, string fileName, string definition, string pick)
    {
        if (!Answer(form => Pick(form, pick), () => plugin.DoWork(ref fileName, definition)))
            throw new Exception("import failed: " + plugin.ErrorMessage);
        return File.ReadAllLines(fileName).Select(line => line.Split(';')).ToArray();
    }

    /// <summary>A fixed-width line: each text of the pairs is written at its offset.</summary>
    public static string FixedWidth(int length, params object[] offsetsAndTexts)
    {
        char[] line = new string(' ', length).ToCharArray();
        for (int pair = 0; pair < offsetsAndTexts.Length; pair += 2)
        {
            string text = (string)offsetsAndTexts[pair + 1];
            text.CopyTo(0, line, (int)offsetsAndTexts[pair], text.Length);
        }
        return new string(line);
    }

    /// <summary>CheckNumericString, public on 004's and 006's DataClass: true only for a non-empty string of digits.</summary>
    public static void AssertChecksNumericStrings(IPluginBase plugin)
    {
        MethodInfo check = plugin.GetType().GetMethod("CheckNumericString");
        foreach (string text in new[] { "0123456789", "7" })
            Xunit.Assert.True((bool)check.Invoke(plugin, new object[] { text }), text);
        foreach (string text in new[] { "-1", "+1", "1 2", "12a", "1.5", "", null })
            Xunit.Assert.False((bool)check.Invoke(plugin, new object[] { text }), text);
    }

    public static string TempDir()
    {
        string dir = Path.Combine(Path.GetTempPath(), "valvolor-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        return dir;
    }
}
