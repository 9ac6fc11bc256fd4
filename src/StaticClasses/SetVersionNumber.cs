using System;

namespace URMLAddin.StaticClasses {
    /// <summary>
    /// Stamps a version string into tagged values of every element and connector reachable from a
    /// repository's models; items without the tag are left unchanged.
    /// </summary>
    class SetVersionNumber {
        public static void SetNewVersionToElementsOrConnectorsInARepository(EA.Repository repository) {
            SetNewVersionToElementsOrConnectorsInARepository(repository, URMLSettings.UrmlVersion);
        }
        /// <summary>
        /// Recursive method to set a new value for urmlVersion of elements (actors, roles,...) and connectors (containments, extensions,...) in a package (or a repository).
        /// </summary>
        public static void SetNewVersionToElementsOrConnectorsInARepository(EA.Repository repository, string urmlVersion) {
            foreach (EA.Package model in repository.Models) {
                SetNewVersionToElementsOrConnectorsInAPackage(model, urmlVersion);
            }

        }

        /// <summary>
        /// Overload that applies the default version string to a single package tree.
        /// </summary>
        public static void SetNewVersionToElementsOrConnectorsInAPackage(EA.Package package) {
            SetNewVersionToElementsOrConnectorsInAPackage(package, URMLSettings.UrmlVersion);
        }
        /// <summary>
        /// Recursive method to set a new value for urmlVersion of elements (actors, roles,...) and connectors (containments, extensions,...) in a package.
        /// </summary>
        public static void SetNewVersionToElementsOrConnectorsInAPackage(EA.Package package, string urmlVersion) {

            foreach (EA.Element element in package.Elements) {

                SetVersionNumberForAnElment(element, urmlVersion);

                // Set version for the connector of an elements
                foreach (EA.Connector connector in element.Connectors) {
                    // A connector joins two elements, so it is visited once from each end that
                    // lies in the walked packages and is stamped more than once.
                    SetVersionNumberForAConnector(connector, urmlVersion);
                }
            }

            // Reursive calling for nested packages
            foreach (EA.Package nestedPackage in package.Packages) {
                // Depth equals package nesting depth, so very deep trees grow the call stack.
                SetNewVersionToElementsOrConnectorsInAPackage(nestedPackage, urmlVersion);
            }
        }

        private static void SetVersionNumberForAnElment(EA.Element element, string urmlVersion) {

            // Get the property elementUrmlVersion of an element
            EA.TaggedValue taggedValue = element.TaggedValues.GetByName(URMLSettings.TaggedValueIdentifierForAnElement);
            // Elements lacking the tag are skipped; no tagged value is created.
            if (taggedValue != null) {
                taggedValue.Value = urmlVersion;
                taggedValue.Update();
            }
            foreach (EA.Element childElement in element.Elements) {
                SetVersionNumberForAnElment(childElement, urmlVersion);
                foreach (EA.Connector connector in childElement.Connectors) {
                    SetVersionNumberForAConnector(connector, urmlVersion);
                }
            }
        }

        private static void SetVersionNumberForAConnector(EA.Connector connector, string urmlVersion) {

            // Get the property relationshipUrmlVersion of a connector
            foreach (EA.ConnectorTag connectorTag in connector.TaggedValues) {
                // Every tag with this name is updated, so duplicates all receive the same value.
                if (connectorTag.Name == URMLSettings.TaggedValueIdentifierForARelationship) {
                    connectorTag.Value = urmlVersion;
                    connectorTag.Update();
                }
            }
        }
    }
}
