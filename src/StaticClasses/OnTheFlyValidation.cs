/*
 * Checks a proposed connection between two URML elements against a rule table read once from an
 * embedded CSV, and signals rejection by throwing NotAValidConnectionException. The static
 * constructor fills a dictionary keyed by stereotype pair, connector type and connector
 * stereotype. IsValidConnection returns true without a lookup when validation is switched off,
 * when either end is not a URML element, or when the stereotype is not a URML relationship.
 * Otherwise it never returns false, only true or an exception.
 */
using System;
using System.Collections.Generic;
using URMLAddin.Exceptions;

namespace URMLAddin.StaticClasses
{
    internal static class OnTheFlyValidation
    {
        private static readonly Dictionary<HashKey, HashValue> ValidUrmlConnection;

        /// <summary>
        /// Two header lines are skipped. On each later line, columns 1, 3, 7 and 8 form the key,
        /// and columns 12, 9 and 22 give the allowed flag, direction and message. Because every
        /// comma splits a field, fields must contain no commas. Column 12 must parse as a boolean
        /// such as True or False, and the resource must exist, or type initialisation fails.
        /// </summary>
        static OnTheFlyValidation()
        {
            ValidUrmlConnection = new Dictionary<HashKey, HashValue>();
            System.IO.StreamReader lines = LoadEmbeddedResource.Load("URMLQuickLinkerDefinitions.csv");
            lines.ReadLine();
            lines.ReadLine();
            string line = lines.ReadLine();
            while (line != null)
            {
                string[] columns = line.Split(',');
                AddValidUrmlConnection(new HashKey(columns[1], columns[3], columns[7], columns[8]), new HashValue(Convert.ToBoolean(columns[12]), columns[9],columns[22]));
                line = lines.ReadLine();
            }
            lines.Close();
        }

        /// <summary>
        /// The first row for a key wins; later duplicates are ignored.
        /// </summary>
        private static void AddValidUrmlConnection(HashKey hashKey, HashValue hashValue)
        {
            if (!ValidUrmlConnection.ContainsKey(hashKey))
            {
                ValidUrmlConnection.Add(hashKey, hashValue);
            }
        }

        public static bool IsValidConnection(EA.Element sourceElement, EA.Element targetElement, string connectorType, string connectorSterotype)
        {
            HashKey hashKey = new HashKey(sourceElement.Stereotype, targetElement.Stereotype, connectorType, connectorSterotype);
            if (!Properties.Settings.Default.OnTheFlyValidationEnabled ||
                    IsNotAValidUrmlElement(sourceElement) ||
                    IsNotAValidUrmlElement(targetElement) ||
                    IsNotAValidUrmlConnectorStereotype(connectorSterotype))
            {
                return true;
            }
            if (ValidUrmlConnection.ContainsKey(hashKey))
            {
                HashValue hashValue = ValidUrmlConnection[hashKey];
                if (!hashValue.ConnectionAllowed)
                {
                    throw new NotAValidConnectionException(hashValue.ErrorMessage);
                }
                if (hashValue.ConnectionDirection == "from")
                {
                    throw new NotAValidConnectionException("BUT: when you change the direction of this relationship it is valid. Just change the source and target element.");
                }
            }
            else
            {
                // A combination with no row in the table is rejected with an empty message.
                throw new NotAValidConnectionException("");
            }
            return true;
        }

        private static bool IsNotAValidUrmlElement(EA.Element element)
        {
            // Any version tag value starting with URML, such as the 0.90 or 1.00 strings, counts
            // as a URML element.
            EA.TaggedValue taggedValue = element.TaggedValues.GetByName(URMLSettings.TaggedValueIdentifierForAnElement);
            if (taggedValue == null)
            {
                return true;
            }
            return !taggedValue.Value.StartsWith("URML");
        }

        private static bool IsNotAValidUrmlConnectorStereotype(string connectorStereotype)
        {
            foreach (string urmlStereotypeValue in URML10Relationships.UrmlStereotypes)
            {
                if (!String.IsNullOrEmpty(connectorStereotype) && urmlStereotypeValue == connectorStereotype)
                {
                    return false;
                }
            }
            return true;
        }
    }
}
