/*
 * Acts as a COM-registered add-in whose public methods the host application calls by name.
 * Connecting starts a splash window on its own thread, and technology loading hands back an
 * embedded XML resource. The menu callbacks build a nested menu and flip two user settings that
 * are saved between sessions. Opening a file can migrate outdated URML elements while a progress
 * window runs on a second thread; the static progress field is shared by both threads. Before a
 * connector is created, its endpoints and type are checked, and a failed check shows a warning and
 * vetoes the creation.
 */
using System;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using URMLAddin.Exceptions;
using URMLAddin.Forms;
using URMLAddin.Properties;
using URMLAddin.StaticClasses;

namespace URMLAddin
{
    /// <summary>
    /// The fixed Guid and ProgId are the COM identity the class is registered under, so changing
    /// either needs a new registration.
    /// </summary>
    [Guid("7e294d6e-9725-426b-bbb9-3e9865cf3a7a")]
    [ClassInterface(ClassInterfaceType.None)]
    [ProgId("URMLAddin.URMLAddin")]
    public class URMLAddin
    {
        private const string UrmlInfo = "URML Add in Information";
        private const string UrmlWarn = "URML Add in Warning";
        private const string MenuHeader = "-&URML";
        private const string MenuConfig = "-&Configuration";
        private const string MenuSetVersion = "&Set Version";
        private const string MenuAbout = "&About";
        private const string MenuSQL = "&Get SQL string";
        private const string MenuOnTheFly = "&Enable 'on-the-fly' model validation";
        private const string MenuUrmlCheck = "&Enable URML version check when loading a file (recommended)";
        /// <summary>
        /// Assigned in EA_FileOpen before the form thread starts, because ShowMigrationForm reads
        /// it from that thread.
        /// </summary>
        private static MigrationProgess _migrationProgess;

        private static void ShowSplashScreen()
        {
            // Application.Run blocks until the form closes, which is why callers run it on a
            // separate thread.
            Application.Run(new StartUpScreen());
        }

        private static void ShowMigrationForm()
        {
            Application.Run(_migrationProgess);
        }

        public string EA_Connect(EA.Repository repository)
        {
            var thread = new Thread(ShowSplashScreen);
            // The thread is never joined, so EA_Connect returns at once while the splash runs on
            // its own.
            thread.Start();

            return "";
        }

        public object EA_OnInitializeTechnologies(EA.Repository repository)
        {
            // The reader is disposed after the whole XML text is read and returned.
            using (var reader = LoadEmbeddedResource.Load("urml.xml"))
            {
                return reader.ReadToEnd();
            }
        }

        public object EA_GetMenuItems(EA.Repository repository, string location, string menuName)
        {
            // The host asks for children level by level: an empty name yields the top header, the
            // header yields two entries, and the configuration entry yields the two toggles.
            switch (menuName)
            {
                case "":
                    return MenuHeader;
                // defining the sub menus for URMLAddin
                case MenuHeader:
                    return new[] { MenuConfig, MenuAbout };
                case MenuConfig:
                    return new[] { MenuOnTheFly, MenuUrmlCheck };
            }

            // Any other name yields an empty string, meaning it has no submenu.
            return "";
        }

        public void EA_GetMenuState(EA.Repository repository, string menuLocation, string menuName,
            string itemName, ref bool isEnabled, ref bool isChecked)
        {
            // Only the two toggles get a checkmark taken from the stored settings; isEnabled is
            // left untouched for every item.
            switch (itemName)
            {
                case MenuOnTheFly:
                    isChecked = Settings.Default.OnTheFlyValidationEnabled;
                    break;
                case MenuUrmlCheck:
                    isChecked = Settings.Default.CheckForUrmlVersionAtOpenFile;
                    break;
            }
        }

        public void EA_MenuClick(EA.Repository repository, string location, string menuName, string itemName)
        {
            // Each toggle inverts its setting, reports the new state, then saves it. For example,
            // on-the-fly validation that is false becomes true and shows the "enabled" message.
            switch (itemName)
            {
                case MenuOnTheFly:
                    if (!Settings.Default.OnTheFlyValidationEnabled)
                    {
                        Settings.Default.OnTheFlyValidationEnabled = true;
                        MessageBox.Show(@"'On-the-fly' model validation is enabled", UrmlInfo, MessageBoxButtons.OK,
                                        MessageBoxIcon.Information);
                    }
                    else
                    {
                        Settings.Default.OnTheFlyValidationEnabled = false;
                        MessageBox.Show(@"'On-the-fly' model validation is disabled", UrmlInfo, MessageBoxButtons.OK,
                                        MessageBoxIcon.Information);
                    }

                    Settings.Default.Save();
                    break;
                case MenuUrmlCheck:
                    if (!Settings.Default.CheckForUrmlVersionAtOpenFile)
                    {
                        Settings.Default.CheckForUrmlVersionAtOpenFile = true;
                        MessageBox.Show(@"URML version check when loading a file is enabled", UrmlInfo, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else
                    {
                        Settings.Default.CheckForUrmlVersionAtOpenFile = false;
                        MessageBox.Show(@"URML version check when loading a file is disabled (not recommended when working with URML models)", UrmlInfo, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }

                    Settings.Default.Save();
                    break;
                case MenuSetVersion:
                    SetVersionNumber.SetNewVersionToElementsOrConnectorsInARepository(repository, URMLSettings.OldUrmlVersion090);
                    break;
                case MenuAbout:
                    // Shown without blocking, so the host stays usable while the window is open.
                    var about = new AboutURMLForm();
                    about.Show();
                    break;
            }
        }

        /// <summary>
        /// When the check is on and the model holds outdated URML parts, baselines are made and the
        /// model is migrated while the progress window shows on its own thread.
        /// </summary>
        public void EA_FileOpen(EA.Repository repository)
        {
            // The && short-circuits, so the repository is scanned only when the check is switched
            // on.
            if (Settings.Default.CheckForUrmlVersionAtOpenFile && Migration.RepositoryHasAnOldVersionedUrmlElementOrConnector(repository))
            {
                // The baseline is taken before anything is migrated.
                Migration.SetBaseLine(repository);
                // The form must exist before the thread starts, since ShowMigrationForm runs it.
                _migrationProgess = new MigrationProgess();
                var thread = new Thread(ShowMigrationForm);
                thread.Start();
                // Migration runs on the calling thread while the form thread keeps its own message
                // loop.
                Migration.MigrateTheRepository(repository);
                _migrationProgess.EndMigration();
                // After EndMigration, Join waits until the form thread's message loop has ended.
                thread.Join();
            }
        }

        public bool EA_OnPreNewConnector(EA.Repository repository, EA.EventProperties info)
        {
            // Both ends are looked up by the IDs carried in the event properties.
            EA.Element client = repository.GetElementByID(info.Get("ClientID").Value);
            EA.Element supplier = repository.GetElementByID(info.Get("SupplierID").Value);

            try
            {
                // The returned value decides whether the host may create the connector.
                return OnTheFlyValidation.IsValidConnection(client, supplier,
                                                            info.Get("Type").Value.ToString(),
                                                            info.Get("Stereotype").Value.ToString());
            }
            catch (NotAValidConnectionException ex)
            {
                MessageBox.Show("A type \"" + client.Stereotype + "\" can't be connected to a type \"" + supplier.Stereotype + "\" with a connector \"" + info.Get("Type").Value + ":" + info.Get("Stereotype").Value + "\".\n" + ex.Message, UrmlWarn, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                // A rejected combination gets a warning naming both stereotypes and the connector
                // type:stereotype, then returns false to cancel.
                return false;
            }
        }

        /// <summary>
        /// Nothing is released when the host disconnects.
        /// </summary>
        public void EA_Disconnect()
        {
        }
    }
}
