namespace URMLAddin.StaticClasses
{
    using System;

    /// <summary>
    /// The extract formula code.
    /// </summary>
    internal static class ExtractFormulaCode
    {
        // Collect the forumula code based on contents.
        /// <summary>
        /// The extract forumla diagram code from repository.
        /// </summary>
        /// <param name="repository">
        /// The repository.
        /// </param>
        /// <returns>
        /// </returns>
        public static string ExtractForumlaDiagramCodeFromRepository(EA.Repository repository)
        {
            // All packages' text goes inside a single model block that the closing brace ends.
            var result = "model MyObjectDiagram of ClassDiagram \n{\n";

            foreach (EA.Package model in repository.Models)
            {
                result += ExtractForumlaDiagramCodeFromPackage(repository, model);
            }

            result += "}";

            return result;
        }

        /// <summary>
        /// The extract forumla diagram code from package.
        /// </summary>
        /// <param name="repository">
        /// The repository.
        /// </param>
        /// <param name="package">
        /// The package.
        /// </param>
        /// <returns>
        /// </returns>
        private static string ExtractForumlaDiagramCodeFromPackage(EA.Repository repository, EA.Package package)
        {
            string result = string.Empty;

            foreach (EA.Element element in package.Elements)
            {
                // Element identifiers join stereotype and GUID, so two elements never collide even
                // when they share a name.
                result += element.Stereotype + "_" + element.ElementGUID + " is " + element.Stereotype + "("
                          + GetAttributesFromElement(element) + ")\n";
                // Each connector is listed under every element it touches, so a link between two
                // elements in the walked packages appears twice.
                foreach (EA.Connector connector in element.Connectors)
                {
                    EA.Element clientElement = repository.GetElementByID(connector.ClientID);
                    EA.Element supplierElement = repository.GetElementByID(connector.SupplierID);
                    // Link names combine both stereotypes, e.g. CONN_StakeholderToGoal, with
                    // client first and supplier second.
                    result += "CONN_" + clientElement.Stereotype + "To" + supplierElement.Stereotype + "("
                              + clientElement.Stereotype + "_" + clientElement.ElementGUID + ", "
                              + supplierElement.Stereotype + "_" + supplierElement.ElementGUID + ")\n";
                }
            }

            // Child packages are walked after this package's own elements, depth first, so output
            // follows the package tree order.
            foreach (EA.Package childPackage in package.Packages)
            {
                result += ExtractForumlaDiagramCodeFromPackage(repository, childPackage);
            }

            return result;
        }

        /// <summary>
        /// The get attributes from element.
        /// </summary>
        /// <param name="element">
        /// The element.
        /// </param>
        /// <returns>
        /// </returns>
        private static string GetAttributesFromElement(EA.Element element)
        {
            string result = string.Empty;

            switch (element.Stereotype)
            {
                case URML10Elements.Stakeholder:
                    // Only Stakeholder and AssessmentSketch get a weight argument; any other
                    // stereotype yields empty parentheses, e.g. "Goal_{guid} is Goal()".
                    var taggedValueWeight = (EA.TaggedValue)(element.TaggedValues.GetByName("weight"));
                    // Stakeholder weight is parsed as an integer, so text like "3" becomes 3 and
                    // non-numeric text throws a FormatException.
                    result += Convert.ToInt32(taggedValueWeight.Value);
                    break;
                case URML10Elements.AssessmentSketch:
                    // AssessmentSketch weight is copied verbatim as text, without integer parsing.
                    var taggedValueWeight2 = (EA.TaggedValue)(element.TaggedValues.GetByName("weight"));
                    result += taggedValueWeight2.Value;
                    break;
            }

            return result;
        }
    }
}
