using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CalmeDor;
using Xunit;

// The library keeps its settings in statics (UserPath, ProActi, the simulated hearing aid).
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CalmeDor.Tests
{
    /// <summary>
    /// A customer database of its own for one test: a copy of the shipped UserInfo.mdb, or an empty
    /// file, which DataAccesscs.UserPath points at until Dispose.
    /// </summary>
    sealed class LocalDb : IDisposable
    {
        public readonly string Path = System.IO.Path.GetTempFileName();
        readonly string oldUserPath = DataAccesscs.UserPath;

        public LocalDb(bool empty = false)
        {
            if (!empty) File.Copy("UserInfo.mdb", Path, true);
            DataAccesscs.UserPath = "Provider=Microsoft.Jet.OLEDB.4.0;Data source=" + Path;
        }

        public void Dispose()
        {
            DataAccesscs.UserPath = oldUserPath;
            File.Delete(Path);
        }
    }

    static class Boxes
    {
        /// <summary>
        /// Runs action and closes each message box it shows; returns the texts of those boxes.
        /// </summary>
        public static List<string> Shown(Action action)
        {
            List<string> texts = new List<string>();
            using (Timer timer = new Timer { Interval = 50 })
            {
                timer.Tick += (s, e) =>
                {
                    foreach (Form box in Application.OpenForms.Cast<Form>().ToArray())
                    {
                        texts.Add((string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box));
                        box.Close();
                    }
                };
                timer.Start();
                action();
            }
            return texts;
        }
    }
}
