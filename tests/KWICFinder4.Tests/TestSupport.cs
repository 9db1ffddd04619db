/*
 * Builds and shows Form1, pumps the Windows message queue so the form's queued work runs on the
 * test thread, and reaches private fields and methods by reflection. Parallel runs are turned off
 * because every test shares static state, such as the settings object and Form1's static fields.
 */
using System;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace KWICFinder4.Tests
{
    /// <summary>
    /// Starts the program's main window as Program.Main does, and reaches its parts.
    /// </summary>
    static class App
    {
        public static Form1 Start()
        {
            Form1 form = new Form1();
            form.Show();
            Pump();
            return form;
        }

        // The program's Properties.Settings.Default.
        public static ApplicationSettingsBase Settings()
        {
            Type settings = typeof(Form1).Assembly.GetType("KWICFinder4.Properties.Settings");
            return (ApplicationSettingsBase)settings.GetProperty("Default").GetValue(null);
        }

        public static void Pump()
        {
            // A fixed twenty passes of DoEvents, not a wait for any condition; work that takes
            // longer needs PumpUntil.
            for (int i = 0; i < 20; i++)
                Application.DoEvents();
        }

        public static void PumpUntil(Func<bool> done)
        {
            // Gives up after 20 seconds without failing, leaving the caller's own assertions to
            // report it. done is checked only after a pump, so at least one pump always runs.
            DateTime until = DateTime.Now.AddSeconds(20);
            do
            {
                Pump();
            } while (!done() && DateTime.Now < until);
        }

        // A search runs on Form1's worker; the search button is enabled again when it has finished.
        public static void WaitForSearch(Form1 form)
        {
            ToolStripButton button = Field<ToolStripButton>(form, "searchToolStripButton");
            PumpUntil(() => button.Enabled);
            Pump();
        }

        public static void SetRoot(string dir)
        {
            typeof(Form1).GetField("m_currentRoot", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, dir);
        }

        public static void Click(Form dialog, string button)
        {
            Field<Button>(dialog, button).PerformClick();
            Pump();
        }

        public static T Field<T>(object owner, string name)
        {
            Type t = owner.GetType();
            FieldInfo f = null;
            // Walks up the base types because GetField does not return private fields declared on
            // a base class. If no type has the name, f stays null and GetValue throws
            // NullReferenceException.
            while (f == null && t != null)
            {
                f = t.GetField(name, BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public);
                t = t.BaseType;
            }
            return (T)f.GetValue(owner);
        }

        public static object Call(object owner, string name, params object[] args)
        {
            // Only the owner's own type is searched, so private methods of base types are not
            // found, and two overloads of the name make GetMethod throw.
            MethodInfo m = owner.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
            return m.Invoke(owner, args);
        }

        public static string TempDir()
        {
            // The GUID in N form gives a new folder each call; nothing here deletes it.
            string dir = Path.Combine(Path.GetTempPath(), "kwic-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }
    }
}
