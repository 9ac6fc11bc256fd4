/*
 * Drives the add-in the way Enterprise Architect would and prints what results. It connects the
 * add-in, imports the technology XML the add-in returns, and waits for the splash to open and then
 * close. Only then does it send EA_FileOpen and the command-line events. The events run strictly
 * in argument order, so a click placed before "menu" changes the ticks that listing shows. One
 * add-in object receives every event, and the model and baselines are printed only after all
 * events have run, so the printout shows the state the events left.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;

namespace URMLAddin.Example
{
    /// <summary>
    /// Does Enterprise Architect's part: opens a model in the EA stand-in, creates the add-in, hands it
    /// the events given on the command line and prints the model.
    /// </summary>
    internal static class Program
    {
        /// <summary>
        /// Passed as the location to every menu call, so clicks go to the same menu tree that
        /// PrintMenu lists.
        /// </summary>
        private const string Location = "MainMenu";

        [STAThread]
        private static int Main(string[] args)
        {
            if (args.Length == 0)
            {
                Console.Error.WriteLine("usage: URMLAddin.Example.exe MODEL.xml [menu] [click=ITEM] [link=CLIENT,SUPPLIER,TYPE,STEREOTYPE] ...");
                // Exit code 2 marks a usage error; a finished run returns 0.
                return 2;
            }

            var repository = new EA.Repository();
            repository.OpenFile(args[0]);
            var addin = new URMLAddin();
            addin.EA_Connect(repository);
            var technology = (string)addin.EA_OnInitializeTechnologies(repository);
            // Importing the technology before the events lets any later SynchProfile call find the
            // tags of its stereotypes; the printed count takes Stereotype nodes at any depth of
            // the XML.
            repository.ImportTechnology(technology);
            Console.WriteLine("Technology URML: " + XElement.Parse(technology).Descendants("Stereotype").Count() + " stereotypes");

            // Under Mono a window on a second thread while the splash is open can crash its X11 and
            // GDI+ code, and a message box stops the splash's timer, so the file opens and the events
            // follow once the splash, shown on its own thread, has opened and closed itself.
            while (Application.OpenForms.Count == 0)
            {
                // Polls every 50 ms and keeps waiting for as long as no form is open.
                Thread.Sleep(50);
            }

            WaitWhileWindowsAreOpen();
            // The model is only announced to the add-in after the splash has closed, in the order
            // the comment above requires.
            addin.EA_FileOpen(repository);
            foreach (string argument in args.Skip(1))
            {
                if (argument == "menu")
                {
                    // An empty menu name asks for the top level; PrintMenu then walks down from
                    // there.
                    PrintMenu(addin, repository, "", "");
                }
                else if (argument.StartsWith("click="))
                {
                    // The text after "click=" is passed unchanged as the item, with an empty menu
                    // name, so "click=&About" sends "&About".
                    addin.EA_MenuClick(repository, Location, "", argument.Substring("click=".Length));
                }
                else if (argument.StartsWith("link="))
                {
                    // The value must have four comma-separated parts: "link=3,5,Association,Goal"
                    // gives client 3, supplier 5, type Association and stereotype Goal. Fewer
                    // parts throw IndexOutOfRangeException, and IDs that are not numbers throw
                    // FormatException.
                    string[] link = argument.Substring("link=".Length).Split(',');
                    var info = new EA.EventProperties(new Dictionary<string, object>
                    {
                        { "ClientID", int.Parse(link[0]) }, { "SupplierID", int.Parse(link[1]) }, { "Type", link[2] }, { "Stereotype", link[3] }
                    });
                    Console.WriteLine("Link " + string.Join(",", link) + ": " + (addin.EA_OnPreNewConnector(repository, info) ? "allowed" : "refused"));
                }
            }

            foreach (EA.Package package in repository.Models)
            {
                PrintPackage(package, "");
            }

            foreach (EA.Baseline baseline in repository.Baselines)
            {
                Console.WriteLine("Baseline of " + baseline.PackageGUID + ": " + baseline.Version + " (" + baseline.Notes + ")");
            }

            // Forms opened by the events, such as the About form, keep the run going until they
            // are closed, and only then is the add-in disconnected.
            WaitWhileWindowsAreOpen();
            addin.EA_Disconnect();
            return 0;
        }

        private static void WaitWhileWindowsAreOpen()
        {
            while (Application.OpenForms.Count > 0)
            {
                // Pumps this thread's window messages, so forms owned by this thread stay
                // responsive while the loop waits.
                Application.DoEvents();
                Thread.Sleep(50);
            }
        }

        private static void PrintMenu(URMLAddin addin, EA.Repository repository, string menuName, string indent)
        {
            object items = addin.EA_GetMenuItems(repository, Location, menuName);
            // The add-in answers with either a single string or a string array. For example, the
            // top level gives the single string "-&URML", which is wrapped into a one-item array
            // here.
            foreach (string item in items as string[] ?? new[] { (string)items })
            {
                // A leading dash marks a submenu. Its exact text, dash included, becomes the menu
                // name for the recursive call, which indents its items two more spaces.
                if (item.StartsWith("-"))
                {
                    Console.WriteLine(indent + item);
                    PrintMenu(addin, repository, item, indent + "  ");
                }
                else if (item != "")
                {
                    // These defaults stand if the add-in leaves them unchanged, so such an item
                    // prints as "[ ] ".
                    bool isEnabled = true;
                    bool isChecked = false;
                    addin.EA_GetMenuState(repository, Location, menuName, item, ref isEnabled, ref isChecked);
                    Console.WriteLine(indent + (isChecked ? "[x] " : "[ ] ") + item);
                }
            }
        }

        private static void PrintPackage(EA.Package package, string indent)
        {
            Console.WriteLine(indent + "Package " + package.Name);
            foreach (EA.Element element in package.Elements)
            {
                PrintElement(element, indent + "  ");
            }

            foreach (EA.Package childPackage in package.Packages)
            {
                PrintPackage(childPackage, indent + "  ");
            }
        }

        private static void PrintElement(EA.Element element, string indent)
        {
            Console.WriteLine(indent + element.ElementID + " " + element.Stereotype + " \"" + element.Name + "\" " + string.Join(", ", element.TaggedValues.Cast<EA.TaggedValue>().Select(t => t.Name + "=" + t.Value)));
            // Each connector is listed on both its ends, so keeping only the client's side prints
            // it once, under its client.
            foreach (EA.Connector connector in element.Connectors.Cast<EA.Connector>().Where(c => c.ClientID == element.ElementID))
            {
                Console.WriteLine(indent + "  -> " + connector.SupplierID + " " + connector.Type + ":" + connector.Stereotype + " " + string.Join(", ", connector.TaggedValues.Cast<EA.ConnectorTag>().Select(t => t.Name + "=" + t.Value)));
            }

            foreach (EA.Element childElement in element.Elements)
            {
                PrintElement(childElement, indent + "  ");
            }
        }
    }
}
