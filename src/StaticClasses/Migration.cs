/*
 * Upgrades URML elements and connectors tagged with version 0.90 to 1.00 across every model
 * package tree, and detects items still on another version. MigrateTheRepository runs three passes
 * in order. The first is a recursive update that rewrites version tags, FeatureGroup tags and
 * Detail/Exclude connectors, stashing some connector tag values in a shared dictionary keyed
 * "GUID::tagName". The second syncs the profile for every URML stereotype. The third is a
 * recursive restore that writes the stashed values onto tags with matching names. SetBaseLine
 * creates one restore point per top-level model.
 */
using System;
using System.Collections.Generic;

namespace URMLAddin.StaticClasses
{
    internal class Migration
    {
        /// <summary>
        /// The restore pass comes last so the stashed values land on the tags as they stand after
        /// the profile sync. Restore only updates tags that exist; it never creates them.
        /// </summary>
        public static void MigrateTheRepository(EA.Repository repository)
        {
            // Keys look like "{g}::_lineStyle" or "{g}::type", where {g} is a connector GUID.
            // Dictionary.Add throws on a repeated key, so each connector may contribute each key
            // only once per migration.
            Dictionary<string, string> savedTaggedValues = new Dictionary<string, string>();
            foreach (EA.Package package in repository.Models)
            {
                DoVersionUpdateForPackage(package, savedTaggedValues);
            }
            // Element stereotypes and then relationship stereotypes are synchronised against the
            // URML profile, with one SynchProfile call per name.
            foreach (string urmlStereotype in URML10Elements.UrmlStereotypes)
            {
                repository.SynchProfile("URML", urmlStereotype);
            }
            foreach (string urmlStereotype in URML10Relationships.UrmlStereotypes)
            {
                repository.SynchProfile("URML", urmlStereotype);
            }
            foreach (EA.Package package in repository.Models)
            {
                RestoreTaggedValuesToPackage(package, savedTaggedValues);    
            }
        }

        /// <summary>
        /// Returns true as soon as any element at any depth, or one of its connectors, carries a
        /// version tag that differs from the current version.
        /// </summary>
        public static bool RepositoryHasAnOldVersionedUrmlElementOrConnector(EA.Repository repository)
        {
            foreach (EA.Package package in repository.Models)
            {
                if (PackageHasAnOldVersionedUrmlElementOrConnector(package))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Depth-first search that checks the package's own elements before its child packages and
        /// stops at the first outdated hit.
        /// </summary>
        private static bool PackageHasAnOldVersionedUrmlElementOrConnector(EA.Package package)
        {
            foreach (EA.Element element in package.Elements)
            {
                if (ElementHasAnOldVersionedUrmlElementOrConnector(element))
                {
                    return true;
                }
            }
            foreach (EA.Package childPackage in package.Packages)
            {
                if (PackageHasAnOldVersionedUrmlElementOrConnector(childPackage))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// An element counts when it, any of its connectors or any nested element at any depth is
        /// outdated.
        /// </summary>
        private static bool ElementHasAnOldVersionedUrmlElementOrConnector(EA.Element element)
        {
            if (IsOutdatedUrmlElement(element))
            {
                return true;
            }
            foreach (EA.Connector connector in element.Connectors)
            {
                if (IsOutdatedUrmlConnector(connector))
                {
                    return true;
                }
            }
            foreach (EA.Element childElement in element.Elements)
            {
                if (ElementHasAnOldVersionedUrmlElementOrConnector(childElement))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Public entry for the update pass. A package's elements are migrated before its child
        /// packages, and every call writes into the same savedTaggedValues.
        /// </summary>
        public static void DoVersionUpdateForPackage(EA.Package package, Dictionary<string, string> savedTaggedValues)
        {
            foreach (EA.Element element in package.Elements)
            {
                DoVersionUpdateForElement(element, savedTaggedValues);
            }
            foreach (EA.Package childPackage in package.Packages)
            {
                DoVersionUpdateForPackage(childPackage, savedTaggedValues);
            }
        }

        /// <summary>
        /// The element is updated before its connectors and nested elements, and each connector is
        /// judged by its own version tag, not by its owner's.
        /// </summary>
        private static void DoVersionUpdateForElement(EA.Element element, Dictionary<string, string> savedTaggedValues)
        {
            UpdateElement(element, savedTaggedValues);
            foreach (EA.Connector connector in element.Connectors)
            {
                UpdateConnector(connector, savedTaggedValues);
            }
            foreach (EA.Element childElement in element.Elements)
            {
                DoVersionUpdateForElement(childElement, savedTaggedValues);
            }
        }

        // De url waar je alle info vandaan hebt om de migration uit te voeren: http://sparxsystems.com/enterprise_architect_user_guide/9.2/automation_and_scripting/elementclass.html
        private static void UpdateElement(EA.Element element, Dictionary<string, string> savedTaggedValues)
        {
            // Only elements whose version tag reads exactly 0.90 are touched. Elements at 1.00, at
            // any other version or without the tag are left unchanged.
            if (IsValidUrmlElementOfUrmlVersion(element, URMLSettings.OldUrmlVersion090))
            {
                // update TaggedValues of an element:
                for (short i = 0; i < element.TaggedValues.Count; i++)
                {
                    EA.TaggedValue taggedValue = element.TaggedValues.GetAt(i);
                    // Once the version tag reads 1.00, a later run no longer matches this element,
                    // so the update applies only once.
                    if (taggedValue.Name == URMLSettings.TaggedValueIdentifierForAnElement)
                    {
                        taggedValue.Value = URMLSettings.UrmlVersion;
                        taggedValue.Update();
                    }
                    // The stereotype is rechecked for every tag. Only FeatureGroup has tag-level
                    // changes; other stereotypes get just the version rewrite above.
                    switch (element.Stereotype)
                    {
                        case URML10Elements.FeatureGroup:
                            if (taggedValue.Name == "selectionType")
                            {
                                // The three ifs run in sequence, but a mapped value never matches
                                // a later test. So AND becomes All, XOR becomes Exclusive, IOR
                                // becomes Any, and any other value stays as it is. Update is
                                // called in every case.
                                if (taggedValue.Value == "AND")
                                {
                                    taggedValue.Value = "All";
                                }
                                if (taggedValue.Value == "XOR")
                                {
                                    taggedValue.Value = "Exclusive";
                                }
                                if (taggedValue.Value == "IOR")
                                {
                                    taggedValue.Value = "Any";
                                }
                                taggedValue.Update();
                            }
                            if (taggedValue.Name == "isMandatory")
                            {
                                // Deleting at index i moves the next tag into slot i, so i is
                                // stepped back to visit it.
                                element.TaggedValues.Delete(i--);
                                element.Update();
                            }
                            break;
                    }
                }
                // Feature elements get Stereotype, StereotypeEx and MetaType all set to the
                // Feature constant and saved, whatever they held before.
                switch (element.Stereotype)
                {
                    case URML10Elements.Feature:
                        element.Stereotype = URML10Elements.Feature;
                        element.StereotypeEx = URML10Elements.Feature;
                        element.MetaType = URML10Elements.Feature;
                        element.Update();
                        break;
                }
            }
        }

        private static void UpdateConnector(EA.Connector connector, Dictionary<string, string> savedTaggedValues)
        {
            // Connectors follow the same rule: only those whose relationship version tag reads
            // exactly 0.90 are migrated.
            if (IsValidConnectorOfUrmlVersion(connector, URMLSettings.OldUrmlVersion090))
            {
                for (short i = 0; i < connector.TaggedValues.Count; i++)
                {
                    // Deleting at i below shifts the later tags down one slot, so Delete(i--)
                    // steps back to visit the tag now in slot i.
                    EA.ConnectorTag connectorTag = connector.TaggedValues.GetAt(i);
                    // The following if statement should always be true because every connector has this.
                    if (connectorTag.Name == URMLSettings.TaggedValueIdentifierForARelationship)
                    {
                        connectorTag.Value = URMLSettings.UrmlVersion;
                        connectorTag.Update();
                    }
                    // Exclude and Detail connectors lose their _lineStyle tag, and
                    // AggregateFeature loses isMandatory. Each value is stashed first. isMandatory
                    // is stashed under the name Mandatory, so the restore writes it only onto a
                    // tag called Mandatory.
                    switch (connector.Stereotype)
                    {
                        case URML10Relationships.Exclude:
                            if (connectorTag.Name == "_lineStyle")
                            {
                                savedTaggedValues.Add(connector.ConnectorGUID + "::_lineStyle", connectorTag.Value);
                                connector.TaggedValues.Delete(i--);
                            }
                            // connector.Update runs once per tag for these stereotypes, whether or
                            // not a tag was removed.
                            connector.Update();
                            break;
                        case URML10Relationships.Detail:
                            if (connectorTag.Name == "_lineStyle")
                            {
                                savedTaggedValues.Add(connector.ConnectorGUID + "::_lineStyle", connectorTag.Value);
                                connector.TaggedValues.Delete(i--);
                            }
                            connector.Update();
                            break;
                        case URML10Relationships.AggregateFeature:
                            if (connectorTag.Name == "isMandatory")
                            {
                                savedTaggedValues.Add(connector.ConnectorGUID + "::Mandatory", connectorTag.Value);
                                connector.TaggedValues.Delete(i--);
                            }
                            connector.Update();
                            break;
                    }
                }
                // This switch runs after the tag loop, so the loop still saw the old Detail or
                // Exclude name. Both become Interact InformationFlow connectors and stash a type
                // value for the restore: an Exclude connector with GUID {g} stashes "{g}::type" as
                // "use", and a Detail connector stashes "create".
                switch (connector.Stereotype)
                {
                    case URML10Relationships.Detail:
                        connector.Stereotype = URML10Relationships.Interact;
                        connector.StereotypeEx = URML10Relationships.Interact;
                        connector.MetaType = URML10Relationships.Interact;
	                    connector.Type = "InformationFlow";
                    	// Add throws if this connector has already stashed a type value.
                    	savedTaggedValues.Add(connector.ConnectorGUID + "::type", "create");
                        connector.Update();
                        break;
                    case URML10Relationships.Exclude:
                        connector.Stereotype = URML10Relationships.Interact;
                        connector.StereotypeEx = URML10Relationships.Interact;
                        connector.MetaType = URML10Relationships.Interact;
	                    connector.Type = "InformationFlow";
                        savedTaggedValues.Add(connector.ConnectorGUID + "::type", "use");
                        connector.Update();
                        break;
                }
            }
        }

        /// <summary>
        /// Connectors of a package's top-level elements are restored here. Connectors of nested
        /// elements are restored inside RestoreTaggedValuesToElement, so each nesting depth is
        /// covered once.
        /// </summary>
        private static void RestoreTaggedValuesToPackage(EA.Package package, Dictionary<string, string> savedTaggedValues)
        {
            foreach (EA.Element element in package.Elements)
            {
                RestoreTaggedValuesToElement(element, savedTaggedValues);
                foreach (EA.Connector connector in element.Connectors)
                {
                    RestoreTaggedValuesToConnector(connector, savedTaggedValues);
                }
            }
            foreach (EA.Package childPackage in package.Packages)
            {
                RestoreTaggedValuesToPackage(childPackage, savedTaggedValues);
            }
        }

        /// <summary>
        /// Only tags whose name matches a stashed key are overwritten; stashed keys with no
        /// matching tag are ignored. The update pass stashes values under connector GUIDs only.
        /// </summary>
        private static void RestoreTaggedValuesToElement(EA.Element element, Dictionary<string, string> savedTaggedValues)
        {
            foreach (EA.TaggedValue taggedValue in element.TaggedValues)
            {
                if (savedTaggedValues.ContainsKey(element.ElementGUID + "::" + taggedValue.Name))
                {
                    taggedValue.Value = savedTaggedValues[element.ElementGUID + "::" + taggedValue.Name];
                    taggedValue.Update();
                }
            }
            foreach (EA.Element childElement in element.Elements)
            {
                RestoreTaggedValuesToElement(childElement, savedTaggedValues);
                // Connectors of nested elements are restored here, one level at a time, as the
                // recursion descends.
                foreach (EA.Connector connector in childElement.Connectors)
                {
                    RestoreTaggedValuesToConnector(connector, savedTaggedValues);
                }
            }
        }

        private static void RestoreTaggedValuesToConnector(EA.Connector connector, Dictionary<string, string> savedTaggedValues)
        {
            foreach (EA.ConnectorTag connectorTag in connector.TaggedValues)
            {
                if (savedTaggedValues.ContainsKey(connector.ConnectorGUID + "::" + connectorTag.Name))
                {
                    connectorTag.Value = savedTaggedValues[connector.ConnectorGUID + "::" + connectorTag.Name];
                    connectorTag.Update();
                }
            }
        }

        /// <summary>
        /// An element without the version tag is not outdated. Any tag value other than 1.00, not
        /// only 0.90, counts as outdated.
        /// </summary>
        private static bool IsOutdatedUrmlElement(EA.Element element)
        {
            EA.TaggedValue taggedValue = element.TaggedValues.GetByName(URMLSettings.TaggedValueIdentifierForAnElement);
            if (taggedValue != null && taggedValue.Value != URMLSettings.UrmlVersion)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// The first tag with the relationship version name decides. A connector without such a tag
        /// is not outdated.
        /// </summary>
        private static bool IsOutdatedUrmlConnector(EA.Connector connector)
        {
            foreach (EA.ConnectorTag connectorTag in connector.TaggedValues)
            {
                if (connectorTag.Name == URMLSettings.TaggedValueIdentifierForARelationship)
                {
                    return connectorTag.Value != URMLSettings.UrmlVersion;
                }
            }
            return false;
        }

        /// <summary>
        /// Exact, case-sensitive comparison of the element's version tag with the given version. A
        /// missing tag gives false.
        /// </summary>
        private static bool IsValidUrmlElementOfUrmlVersion(EA.Element element, string urmlVersion)
        {
            EA.TaggedValue taggedValue = element.TaggedValues.GetByName(URMLSettings.TaggedValueIdentifierForAnElement);
            if (taggedValue != null && taggedValue.Value == urmlVersion)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Same rule for connectors, using the first relationship version tag; a connector without
        /// one gives false.
        /// </summary>
        private static bool IsValidConnectorOfUrmlVersion(EA.Connector connector, string urmlVersion)
        {
            foreach (EA.ConnectorTag connectorTag in connector.TaggedValues)
            {
                if (connectorTag.Name == URMLSettings.TaggedValueIdentifierForARelationship)
                {
                    return connectorTag.Value == urmlVersion;
                }
            }
            return false;
        }

        /// <summary>
        /// Creates one baseline per top-level model package, so each model can be restored on its
        /// own. Every baseline carries a fixed name and a restore hint.
        /// </summary>
        public static void SetBaseLine(EA.Repository repository)
        {
            EA.Project projectInterface = repository.GetProjectInterface();
            foreach (EA.Package package in repository.Models)
            {
                projectInterface.CreateBaseline(package.PackageGUID, "Migrate to URML Version 1.00", "If something with the migration went wrong you can restore the old diagram. Select this Baseline and press: 'Restore to Baseline'");
            }
        }
    }
}
