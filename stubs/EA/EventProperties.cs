// Stand-in for Enterprise Architect's automation interface (Interop.EA): a plain in-memory model, not EA itself.
using System.Collections.Generic;

namespace EA
{
    /// <summary>
    /// The properties of an event, built by the host from name/value pairs.
    /// </summary>
    public class EventProperties
    {
        private readonly Dictionary<string, EventProperty> _properties = new Dictionary<string, EventProperty>();

        public EventProperties(IDictionary<string, object> properties)
        {
            foreach (KeyValuePair<string, object> property in properties)
            {
                _properties.Add(property.Key, new EventProperty { Value = property.Value });
            }
        }

        public EventProperty Get(object index)
        {
            return _properties[(string)index];
        }
    }

    public class EventProperty
    {
        public dynamic Value { get; set; }
    }
}
