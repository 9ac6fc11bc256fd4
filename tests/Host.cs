using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

// The settings and the open windows are shared by all tests.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace URMLAddin.Tests
{
    /// <summary>
    /// Does the host's part for the tests: opens a model from Models/ with the add-in's technology
    /// imported, reads tags and answers message boxes.
    /// </summary>
    internal static class Host
    {
        internal static EA.Repository Open(string model)
        {
            var repository = new EA.Repository();
            repository.OpenFile(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Models", model));
            repository.ImportTechnology((string)new URMLAddin().EA_OnInitializeTechnologies(repository));
            return repository;
        }

        internal static string Tag(EA.Collection tags, string name)
        {
            dynamic tag = tags.GetByName(name);
            return tag == null ? null : tag.Value;
        }

        internal static IEnumerable<EA.Element> Elements(EA.Repository repository)
        {
            return repository.Models.Cast<EA.Package>().SelectMany(Elements);
        }

        internal static EA.EventProperties Link(int client, int supplier, string type, string stereotype)
        {
            return new EA.EventProperties(new Dictionary<string, object>
            {
                { "ClientID", client }, { "SupplierID", supplier }, { "Type", type }, { "Stereotype", stereotype }
            });
        }

        /// <summary>
        /// Runs the call while a timer on this thread answers the message box it shows with its first
        /// button; gives the box's caption and text, or null when no box was shown.
        /// </summary>
        internal static string AnswerMessageBox(Action call)
        {
            string shown = null;
            using (var timer = new System.Windows.Forms.Timer { Interval = 100 })
            {
                timer.Tick += (sender, e) =>
                {
                    Form box = OpenForms().FirstOrDefault(form => form.GetType().Name == "MessageBoxForm");
                    if (box != null)
                    {
                        timer.Stop();
                        shown = box.Text + ": " + box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box);
                        box.Controls.OfType<Button>().First().PerformClick();
                    }
                };
                timer.Start();
                call();
            }

            return shown;
        }

        internal static List<Form> OpenForms()
        {
            return Application.OpenForms.Cast<Form>().ToList();
        }

        /// <summary>
        /// Polls for up to ten seconds; a window list changed by another thread meanwhile is read again.
        /// </summary>
        internal static bool WaitFor(Func<bool> condition)
        {
            for (int i = 0; i < 100; i++)
            {
                try
                {
                    if (condition())
                    {
                        return true;
                    }
                }
                catch (InvalidOperationException)
                {
                }

                Thread.Sleep(100);
            }

            return false;
        }

        private static IEnumerable<EA.Element> Elements(EA.Package package)
        {
            return package.Elements.Cast<EA.Element>().SelectMany(Elements).Concat(package.Packages.Cast<EA.Package>().SelectMany(Elements));
        }

        private static IEnumerable<EA.Element> Elements(EA.Element element)
        {
            return new[] { element }.Concat(element.Elements.Cast<EA.Element>().SelectMany(Elements));
        }
    }
}
