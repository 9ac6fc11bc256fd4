// Stand-in for Enterprise Architect's automation interface (Interop.EA): a plain in-memory model, not EA itself.
namespace EA
{
    public class Package
    {
        public string Name { get; set; }
        public string PackageGUID { get; set; }
        public Collection Elements { get; } = new Collection();
        public Collection Packages { get; } = new Collection();
    }

    /// <summary>
    /// The model lives in memory, so Update has nothing to write back.
    /// </summary>
    public class Element
    {
        public int ElementID { get; set; }
        public string ElementGUID { get; set; }
        public string Name { get; set; }
        public string Stereotype { get; set; }
        public string StereotypeEx { get; set; }
        public string MetaType { get; set; }
        public Collection Elements { get; } = new Collection();
        public Collection Connectors { get; } = new Collection();
        public Collection TaggedValues { get; } = new Collection();

        public bool Update()
        {
            return true;
        }
    }

    /// <summary>
    /// One object, listed in the Connectors of both its client and its supplier.
    /// </summary>
    public class Connector
    {
        public string ConnectorGUID { get; set; }
        public int ClientID { get; set; }
        public int SupplierID { get; set; }
        public string Type { get; set; }
        public string Stereotype { get; set; }
        public string StereotypeEx { get; set; }
        public string MetaType { get; set; }
        public Collection TaggedValues { get; } = new Collection();

        public bool Update()
        {
            return true;
        }
    }

    public class TaggedValue
    {
        public string Name { get; set; }
        public string Value { get; set; }

        public bool Update()
        {
            return true;
        }
    }

    public class ConnectorTag
    {
        public string Name { get; set; }
        public string Value { get; set; }

        public bool Update()
        {
            return true;
        }
    }
}
