namespace URMLAddin
{
    /// <summary>
    /// Tag names and version strings are compared exactly, so changing any of them stops existing
    /// models from being recognized.
    /// </summary>
    internal class URMLSettings
    {
        /*This class is created to keep all the strings at one place to prevent spelling errors.*/
        public const string TaggedValueIdentifierForAnElement = "elementUrmlVersion";
        public const string TaggedValueIdentifierForARelationship = "relationshipUrmlVersion";
        public const string UrmlVersion = "URML Version 1.00";
        public const string OldUrmlVersion090 = "URML Version 0.90";
        public const string UrmlMetaType = "URML::URMLDiagram";
    }
}
