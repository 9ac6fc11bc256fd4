/*
 * Names of the 33 URML relationship stereotypes as constants, with an array listing all of them.
 */
namespace URMLAddin
{
    internal class URML10Relationships
    {
        public const string AggregateFeature = "AggregateFeature";
        public const string Aggregation = "Aggregation";
        public const string Assess = "Assess";
        public const string BoundaryObjectContainment = "BoundaryObjectContainment";
        public const string Constrain = "Constrain";
        public const string Contribute = "Contribute";
        public const string Derive = "Derive";
        /// <summary>
        /// Detail and Exclude are the 0.90 names that Migration turns into Interact. They stay
        /// listed here, so validation still looks them up in the rule table.
        /// </summary>
        public const string Detail = "Detail";
        public const string Enable = "Enable";
        public const string Exclude = "Exclude";
        public const string Express = "Express";
        /// <summary>
        /// extend and include are lowercase. Both == and switch compare strings ordinally, so a
        /// stereotype must match this exact casing.
        /// </summary>
        public const string extend = "extend";
        public const string Harm = "Harm";
        public const string include = "include";
        public const string Interact = "Interact";
        public const string Mention = "Mention";
        public const string Mitigate = "Mitigate";
        public const string Motivate = "Motivate";
        public const string Own = "Own";
        public const string Precede = "Precede";
        public const string Presuppose = "Presuppose";
        public const string Realize = "Realize";
        public const string Refine = "Refine";
        public const string Report = "Report";
        public const string Represents = "Represents";
        public const string Require = "Require";
        public const string ServiceContainment = "ServiceContainment";
        public const string SystemEmbedment = "SystemEmbedment";
        public const string SystemFunction = "SystemFunction";
        public const string SystemInteract = "SystemInteract";
        public const string SystemInterest = "SystemInterest";
        public const string Trigger = "Trigger";
        public const string Vulnerable = "Vulnerable";

        /// <summary>
        /// The array serves two roles. Migration syncs each entry against the URML profile, and
        /// OnTheFlyValidation skips any connector whose stereotype is not in it, so removing a name
        /// turns off checking for that stereotype.
        /// </summary>
        public static string[] UrmlStereotypes =
        {
            AggregateFeature, Aggregation, Assess, BoundaryObjectContainment, Constrain, Contribute, Derive, Detail,
            Enable, Exclude, Express, extend, Harm, include, Interact, Mention, Mitigate, Motivate, Own, Precede, 
            Presuppose, Realize, Refine, Report, Represents, Require, ServiceContainment, SystemEmbedment, 
            SystemFunction, SystemInteract, SystemInterest, Trigger, Vulnerable
        };
    }
}
