/*
 * Composite dictionary key for the connection rule table, built from source stereotype, target
 * stereotype, connector type and connector stereotype. Equality is the struct's default
 * field-by-field comparison.
 */
using System;

namespace URMLAddin
{
    internal struct HashKey
    {
        private readonly string _sourceEntity;
        private readonly string _targetEntity;
        private readonly string _connectionType;
        private readonly string _conncetionStereotype;

        public string ConncetionStereotype
        {
            get { return _conncetionStereotype; }
        }

        public HashKey(string sourceEntity, string targetEntity, string connectionType, string conncetionStereotype)
        {
            _sourceEntity = sourceEntity;
            _targetEntity = targetEntity;
            _connectionType = connectionType;
            _conncetionStereotype = conncetionStereotype;
        }

        /// <summary>
        /// Null fields count as empty strings. Because the fields are joined without a separator,
        /// source "AB" with target "C" hashes the same as source "A" with target "BC". That only
        /// puts them in the same bucket, since equality still compares each field.
        /// </summary>
        public override int GetHashCode()
        {
            string returnValue =
                (_sourceEntity != null ? _sourceEntity : String.Empty) +
                (_targetEntity != null ? _targetEntity : String.Empty) +
                (_connectionType != null ? _connectionType : String.Empty) +
                (_conncetionStereotype != null ? _conncetionStereotype : String.Empty);
            return returnValue.GetHashCode();
        }

    }
}
