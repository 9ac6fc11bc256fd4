/*
 * Names of the 28 URML element stereotypes as constants, compared case-sensitively against EA
 * stereotype strings, plus an array listing all of them.
 */
namespace URMLAddin
{
    internal class URML10Elements
    {
        public const string Actor = "Actor";
        public const string AssessmentSketch = "AssessmentSketch";
        public const string Asset = "Asset";
        public const string BoundaryObject = "BoundaryObject";
        public const string BusinessStakeholder = "BusinessStakeholder";
        public const string Customer = "Customer";
        public const string EntityObject = "EntityObject";
        public const string EnvironmentProcess = "EnvironmentProcess";
        /// <summary>
        /// Feature and FeatureGroup are the only element names Migration acts on. FeatureGroup tags
        /// are rewritten, and Feature's three stereotype fields are set again.
        /// </summary>
        public const string Feature = "Feature";
        public const string FeatureGroup = "FeatureGroup";
        public const string FunctionalRequirement = "FunctionalRequirement";
        public const string Goal = "Goal";
        public const string Hazard = "Hazard";
        public const string Idea = "Idea";
        public const string MitigatingProcedure = "MitigatingProcedure";
        public const string Mitigation = "Mitigation";
        public const string Product = "Product";
        public const string ProductLine = "ProductLine";
        public const string ProductSuite = "ProductSuite";
        public const string QualityRequirement = "QualityRequirement";
        public const string Request = "Request";
        public const string ServiceProvider = "ServiceProvider";
        public const string SoftGoal = "SoftGoal";
        public const string Stakeholder = "Stakeholder";
        public const string SystemInteraction = "SystemInteraction";
        public const string SystemUnderDiscussion = "SystemUnderDiscussion";
        public const string Threat = "Threat";
        public const string UseCase = "UseCase";

        /// <summary>
        /// Migration calls SynchProfile once for each entry. A stereotype added as a constant but
        /// left out of this array is never synchronised.
        /// </summary>
        public static string[] UrmlStereotypes =
        {
            Actor, AssessmentSketch, Asset, BoundaryObject, BusinessStakeholder, Customer, EntityObject, 
            EnvironmentProcess, Feature, FeatureGroup, FunctionalRequirement, Goal, Hazard, Idea, MitigatingProcedure, 
            Mitigation, Product, ProductLine, ProductSuite, QualityRequirement, Request, ServiceProvider, SoftGoal, 
            Stakeholder, SystemInteraction, SystemUnderDiscussion, Threat, UseCase
        };
    }
}
