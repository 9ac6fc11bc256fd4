/*
 * Checks how the add-in brings outdated models up to date. Opening a model through EA_FileOpen
 * should rewrite tags on every element and connector, record baselines and close the progress
 * window, unless the open-file check is switched off. Direct calls to the package version update
 * and to the Set Version menu item should stamp version tags on nested items too. Each test opens
 * its own copy of a model from Models/, and tests that change Settings.Default put the old value
 * back in a finally block so later tests see the saved setting.
 */
using System.Collections.Generic;
using System.Linq;
using URMLAddin.Forms;
using URMLAddin.Properties;
using URMLAddin.StaticClasses;
using Xunit;

namespace URMLAddin.Tests
{
    public class MigrationTests
    {
        /// <summary>
        /// The version string expected where a model was left unmigrated or where Set Version
        /// stamped it.
        /// </summary>
        private const string OldVersion = "URML Version 0.90";

        /// <summary>
        /// xUnit builds a new class instance for each test, so every test gets a fresh add-in.
        /// </summary>
        private readonly URMLAddin _addin = new URMLAddin();

        [Fact]
        public void FileOpen_MigratesAnOldModelBehindBaselinesAndClosesTheProgressWindow()
        {
            EA.Repository repository = Host.Open("model090.xml");
            _addin.EA_FileOpen(repository);

            // Host.Elements walks nested packages and nested elements, so elements at any depth
            // are checked, along with each of their connectors.
            Assert.All(Host.Elements(repository), element =>
            {
                Assert.Equal(URMLSettings.UrmlVersion, Host.Tag(element.TaggedValues, "elementUrmlVersion"));
                Assert.Null(Host.Tag(element.TaggedValues, "isMandatory"));
                Assert.All(element.Connectors.Cast<EA.Connector>(), connector =>
                    Assert.Equal(URMLSettings.UrmlVersion, Host.Tag(connector.TaggedValues, "relationshipUrmlVersion")));
            });
            // Elements 1 to 3 must end with these selection types in this order; element 1 holds
            // "AND" before migration and becomes "All".
            Assert.Equal(new[] { "All", "Exclusive", "Any" }, new[] { 1, 2, 3 }.Select(id => Host.Tag(repository.GetElementByID(id).TaggedValues, "selectionType")));

            // The brake's connectors, in file order: AggregateFeature from 1, Exclude to 5, Detail from 6.
            EA.Connector[] connectors = repository.GetElementByID(4).Connectors.Cast<EA.Connector>().ToArray();
            // On the AggregateFeature connector the value must now sit under "Mandatory", with
            // "isMandatory" gone.
            Assert.Equal("true", Host.Tag(connectors[0].TaggedValues, "Mandatory"));
            Assert.Null(Host.Tag(connectors[0].TaggedValues, "isMandatory"));
            // Exclude and Detail both end as Interact InformationFlow, keeping their own type and
            // line-style tags: use/Orthogonal and create/Bezier.
            Assert.Equal(
                new[] { "Interact InformationFlow use Orthogonal", "Interact InformationFlow create Bezier" },
                connectors.Skip(1).Select(connector => connector.Stereotype + " " + connector.Type + " "
                    + Host.Tag(connector.TaggedValues, "type") + " " + Host.Tag(connector.TaggedValues, "_lineStyle")));
            // The Detail between two elements nested in the brake gets its saved tags back too.
            EA.Connector nested = repository.GetElementByID(8).Connectors.GetAt(0);
            Assert.Equal("create Straight", Host.Tag(nested.TaggedValues, "type") + " " + Host.Tag(nested.TaggedValues, "_lineStyle"));

            // Assert.Equal compares sequences in order, so the baselines must be for packages {A}
            // and {C}, in that order.
            Assert.Equal(new[] { "{A}", "{C}" }, repository.Baselines.Select(baseline => baseline.PackageGUID));
            // The progress window must be closed by the time EA_FileOpen returns.
            Assert.Empty(Host.OpenForms().OfType<MigrationProgess>());
        }

        [Fact]
        public void FileOpen_LeavesTheModelAsItWasWhenTheCheckIsOff()
        {
            EA.Repository repository = Host.Open("model090.xml");
            // Saved so that the finally block can restore the shared setting even if the call
            // throws.
            bool check = Settings.Default.CheckForUrmlVersionAtOpenFile;
            Settings.Default.CheckForUrmlVersionAtOpenFile = false;
            try
            {
                _addin.EA_FileOpen(repository);
            }
            finally
            {
                Settings.Default.CheckForUrmlVersionAtOpenFile = check;
            }

            // With the check off, element 1 keeps its old version and its "AND" selection type,
            // and no baseline is made.
            Assert.Equal(OldVersion, Host.Tag(repository.GetElementByID(1).TaggedValues, "elementUrmlVersion"));
            Assert.Equal("AND", Host.Tag(repository.GetElementByID(1).TaggedValues, "selectionType"));
            Assert.Empty(repository.Baselines);
        }

        [Fact]
        public void FileOpen_MigratesAModelOutdatedOnlyInAConnector()
        {
            EA.Repository repository = Host.Open("model100.xml");
            _addin.EA_FileOpen(repository);

            // In model100 only this connector is outdated, yet that alone must trigger migration
            // and exactly one baseline.
            EA.Connector connector = repository.GetElementByID(1).Connectors.GetAt(0);
            Assert.Equal(URMLSettings.UrmlVersion, Host.Tag(connector.TaggedValues, "relationshipUrmlVersion"));
            Assert.Single(repository.Baselines);
        }

        [Fact]
        public void VersionUpdate_StampsTheVersionTagThatFollowsADeletedTag()
        {
            // The Detail connector leads out of the Requirements package, so it is visited once.
            EA.Repository repository = Host.Open("model090.xml");
            // Runs only on the first subpackage of the first model, starting with an empty
            // dictionary.
            Migration.DoVersionUpdateForPackage(((EA.Package)repository.Models.GetAt(0)).Packages.GetAt(0), new Dictionary<string, string>());

            EA.Connector detail = repository.GetElementByID(6).Connectors.GetAt(0);
            Assert.Equal(URMLSettings.UrmlVersion, Host.Tag(detail.TaggedValues, "relationshipUrmlVersion"));
        }

        [Fact]
        public void SetVersion_StampsOldVersionOnElementsAndConnectorsAtEveryDepth()
        {
            EA.Repository repository = Host.Open("model100.xml");
            // These menu location and item strings select the Set Version command.
            _addin.EA_MenuClick(repository, "MainMenu", "-&URML", "&Set Version");

            // Elements without a stereotype are skipped, because Set Version is only expected to
            // stamp stereotyped ones.
            Assert.All(Host.Elements(repository).Where(element => element.Stereotype != null), element =>
            {
                Assert.Equal(OldVersion, Host.Tag(element.TaggedValues, "elementUrmlVersion"));
                Assert.All(element.Connectors.Cast<EA.Connector>(), connector =>
                    Assert.Equal(OldVersion, Host.Tag(connector.TaggedValues, "relationshipUrmlVersion")));
            });
        }
    }
}
