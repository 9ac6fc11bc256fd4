/*
 * Exercises the add-in's connect, menu and formula-export entry points. xUnit creates a new class
 * instance for each test, so each test gets its own add-in. Host waits for forms, answers message
 * boxes and opens fixture models. The two toggle settings live in Settings.Default and are shared
 * by every test: the menu-state test saves and restores them, and the click test toggles each one
 * twice so that it ends where it began.
 */
using System.Linq;
using URMLAddin.Forms;
using URMLAddin.Properties;
using URMLAddin.StaticClasses;
using Xunit;

namespace URMLAddin.Tests
{
    public class AddinTests
    {
        /// <summary>
        /// These must match the add-in's captions character for character, ampersands included, or
        /// the state and click calls will not find the items.
        /// </summary>
        private const string OnTheFly = "&Enable 'on-the-fly' model validation";
        private const string UrmlCheck = "&Enable URML version check when loading a file (recommended)";

        private readonly URMLAddin _addin = new URMLAddin();

        [Fact]
        public void Connect_ReturnsEmptyAndItsSplashClosesItself()
        {
            Assert.Equal("", _addin.EA_Connect(new EA.Repository()));
            // The first wait sees the splash open. The second wait sees it close itself after 6
            // ticks of 500 ms, about three seconds.
            Assert.True(Host.WaitFor(() => Host.OpenForms().OfType<StartUpScreen>().Any()), "the splash is shown");
            Assert.True(Host.WaitFor(() => !Host.OpenForms().OfType<StartUpScreen>().Any()), "the splash closes");
        }

        [Fact]
        public void MenuItems_GiveTheUrmlTreeAndTheTicksFollowTheSettings()
        {
            Assert.Equal("-&URML", _addin.EA_GetMenuItems(null, "MainMenu", ""));
            Assert.Equal(new[] { "-&Configuration", "&About" }, _addin.EA_GetMenuItems(null, "MainMenu", "-&URML"));
            Assert.Equal(new[] { OnTheFly, UrmlCheck }, _addin.EA_GetMenuItems(null, "MainMenu", "-&Configuration"));
            Assert.Equal("", _addin.EA_GetMenuItems(null, "MainMenu", "&About"));

            bool onTheFly = Settings.Default.OnTheFlyValidationEnabled;
            bool urmlCheck = Settings.Default.CheckForUrmlVersionAtOpenFile;
            try
            {
                foreach (bool value in new[] { true, false })
                {
                    Settings.Default.OnTheFlyValidationEnabled = value;
                    Settings.Default.CheckForUrmlVersionAtOpenFile = !value;
                    // With value true, on-the-fly is on and the version check is off, so the ticks
                    // must read {true, false]; the second pass reverses both.
                    Assert.Equal(new[] { value, !value }, new[] { OnTheFly, UrmlCheck }.Select(IsChecked));
                }
            }
            finally
            {
                Settings.Default.OnTheFlyValidationEnabled = onTheFly;
                Settings.Default.CheckForUrmlVersionAtOpenFile = urmlCheck;
            }
        }

        [Fact]
        public void MenuClick_EachToggleFlipsItsSettingAndSaysSo()
        {
            foreach (string item in new[] { OnTheFly, UrmlCheck })
            {
                bool before = IsChecked(item);
                // The first click must flip the tick and the second must restore it. Each click
                // shows a message box that Host answers, returning the box's text for the checks
                // below.
                foreach (bool expected in new[] { !before, before })
                {
                    string shown = Host.AnswerMessageBox(() => _addin.EA_MenuClick(null, "MainMenu", "-&Configuration", item));
                    Assert.Equal(expected, IsChecked(item));
                    Assert.StartsWith("URML Add in Information: ", shown);
                    Assert.Contains(expected ? "is enabled" : "is disabled", shown);
                }
            }
        }

        [Fact]
        public void MenuClick_AboutOpensTheAboutForm()
        {
            _addin.EA_MenuClick(null, "MainMenu", "-&URML", "&About");
            // Single fails when no About form is open or more than one is, and closing the form
            // keeps it from affecting later tests.
            AboutURMLForm about = Host.OpenForms().OfType<AboutURMLForm>().Single();
            about.Close();
        }

        [Fact]
        public void ExtractFormulaCode_TurnsTheModelIntoFormulaText()
        {
            // The expected text has the connector line twice, once after each of its two elements.
            string connector = "CONN_StakeholderToGoal(Stakeholder_{S}, Goal_{G})\n";
            Assert.Equal(
                "model MyObjectDiagram of ClassDiagram \n{\n" + "Stakeholder_{S} is Stakeholder(3)\n" + connector + "Goal_{G} is Goal()\n" + connector + "}",
                ExtractFormulaCode.ExtractForumlaDiagramCodeFromRepository(Host.Open("formula.xml")));
        }

        private bool IsChecked(string item)
        {
            bool isEnabled = true;
            bool isChecked = false;
            // The state is asked for with "-&Configuration" as the parent menu, the same parent
            // the click test uses.
            _addin.EA_GetMenuState(null, "MainMenu", "-&Configuration", item, ref isEnabled, ref isChecked);
            return isChecked;
        }
    }
}
