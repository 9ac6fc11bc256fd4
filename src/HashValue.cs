/*
 * Immutable result of one connection rule: whether the connection is allowed, its direction text
 * and the message shown when it is refused. OnTheFlyValidation throws when the direction reads
 * "from", so such a rule is accepted only with source and target swapped.
 */
namespace URMLAddin
{
    internal struct HashValue
    {
        private readonly bool _connectionAllowed;
        private readonly string _connectionDirection;
        private readonly string _errorMessage;

        public bool ConnectionAllowed
        {
            get { return _connectionAllowed; }
        }

        public string ConnectionDirection
        {
            get { return _connectionDirection; }
        }

        public string ErrorMessage
        {
            get { return _errorMessage; }
        }

        public HashValue(bool connectionAllowed, string connectionDirection, string errorMessage)
        {
            _connectionAllowed = connectionAllowed;
            _connectionDirection = connectionDirection;
            _errorMessage = errorMessage;
        }
    }
}
