/*
 * Checks connector validation against model100.xml. The technology document must declare exactly
 * the URML element and relationship stereotypes. EA_OnPreNewConnector returns true for an allowed
 * link, and returns false with a warning box for a forbidden one.
 * OnTheFlyValidation.IsValidConnection refuses a link by throwing NotAValidConnectionException,
 * whose message gives the reason, and returns true for non-URML links or while validation is
 * switched off.
 */
using System.Linq;
using System.Xml.Linq;
using URMLAddin.Exceptions;
using URMLAddin.Properties;
using URMLAddin.StaticClasses;
using Xunit;

namespace URMLAddin.Tests
{
    public class ValidationTests
    {
        // Element ids of Models/model100.xml.
        private const int Stakeholder = 1;
        private const int Goal = 2;
        private const int Actor = 3;
        /// <summary>
        /// This element carries no URML tags, so links from it are not checked.
        /// </summary>
        private const int UntaggedNote = 4;

        private readonly EA.Repository _repository = Host.Open("model100.xml");

        [Fact]
        public void InitializeTechnologies_DefinesEveryUrmlStereotype()
        {
            string technology = (string)new URMLAddin().EA_OnInitializeTechnologies(_repository);
            // Both lists are sorted before comparing, so declaration order doesn't matter, but a
            // missing, extra or duplicated stereotype fails.
            Assert.Equal(
                URML10Elements.UrmlStereotypes.Concat(URML10Relationships.UrmlStereotypes).OrderBy(name => name),
                XElement.Parse(technology).Descendants("Stereotype").Select(stereotype => (string)stereotype.Attribute("name")).OrderBy(name => name));
        }

        [Fact]
        public void PreNewConnector_AllowsAValidLinkAndWarnsAndRefusesAForbiddenOne()
        {
            var addin = new URMLAddin();
            Assert.True(addin.EA_OnPreNewConnector(_repository, Host.Link(Stakeholder, Goal, "Dependency", "Motivate")));

            bool allowed = true;
            // allowed starts as true, so the false check below proves the call actually returned
            // false; the helper clicks the box's first button.
            string shown = Host.AnswerMessageBox(() => allowed = addin.EA_OnPreNewConnector(_repository, Host.Link(Actor, Goal, "Dependency", "Motivate")));
            Assert.False(allowed);
            // The result is the caption, then ": ", then the text, which ends with the refusal
            // reason.
            Assert.Equal("URML Add in Warning: A type \"Actor\" can't be connected to a type \"Goal\" with a connector \"Dependency:Motivate\".\n"
                         + "Only a Stakeholder motivates a Goal; an Actor interacts with the system.", shown);
        }

        [Fact]
        public void IsValidConnection_RefusesForbiddenReversedAndUnknownLinks()
        {
            Assert.Equal("Only a Stakeholder motivates a Goal; an Actor interacts with the system.", Refusal(Actor, Goal, "Motivate"));
            // A reversed link that would be valid the other way round gets a hint about changing
            // the direction.
            Assert.StartsWith("BUT: when you change the direction", Refusal(Goal, Stakeholder, "Motivate"));
            // Goal to Goal is an unknown combination, refused with an empty message.
            Assert.Equal("", Refusal(Goal, Goal, "Motivate"));
        }

        [Fact]
        public void IsValidConnection_LetsThroughNonUrmlLinksAndAnyLinkWhileSwitchedOff()
        {
            EA.Element goal = _repository.GetElementByID(Goal);
            Assert.True(OnTheFlyValidation.IsValidConnection(_repository.GetElementByID(UntaggedNote), goal, "Dependency", "Motivate"));
            // "trace" is not a URML stereotype, so the link passes.
            Assert.True(OnTheFlyValidation.IsValidConnection(goal, goal, "Dependency", "trace"));
            bool enabled = Settings.Default.OnTheFlyValidationEnabled;
            Settings.Default.OnTheFlyValidationEnabled = false;
            try
            {
                Assert.True(OnTheFlyValidation.IsValidConnection(_repository.GetElementByID(Actor), goal, "Dependency", "Motivate"));
            }
            finally
            {
                Settings.Default.OnTheFlyValidationEnabled = enabled;
            }
        }

        private string Refusal(int client, int supplier, string stereotype)
        {
            // Fails the test if no exception is thrown; otherwise returns the exception's message.
            return Assert.Throws<NotAValidConnectionException>(() => OnTheFlyValidation.IsValidConnection(
                _repository.GetElementByID(client), _repository.GetElementByID(supplier), "Dependency", stereotype)).Message;
        }
    }
}
