// Stand-in for Enterprise Architect's automation interface (Interop.EA): a plain in-memory model, not EA itself.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace EA
{
    /// <summary>
    /// An in-memory model read from a plain model file, with the profile tags of an imported technology.
    /// </summary>
    public class Repository
    {
        private readonly Dictionary<int, Element> _elements = new Dictionary<int, Element>();
        private readonly List<Connector> _connectors = new List<Connector>();
        private readonly Dictionary<string, List<XElement>> _stereotypeTags = new Dictionary<string, List<XElement>>();

        public Collection Models { get; } = new Collection();

        /// <summary>
        /// The baselines that Project.CreateBaseline made.
        /// </summary>
        public List<Baseline> Baselines { get; } = new List<Baseline>();

        /// <summary>
        /// Reads a model file: model, package, element (id, stereotype, name), connector (client, supplier, type,
        /// stereotype) and tag (name, value); packages and elements may nest. GUIDs are made where the file gives none.
        /// </summary>
        public bool OpenFile(string path)
        {
            // Reads a plain XML file with XElement.Load, unlike EA, whose OpenFile opens an EA
            // project file or repository.
            XElement model = XElement.Load(path);
            foreach (XElement package in model.Elements("package"))
            {
                Models.Add(ReadPackage(package));
            }

            foreach (XElement node in model.Descendants("connector"))
            {
                var connector = new Connector
                {
                    ConnectorGUID = ReadGuid(node),
                    ClientID = (int)node.Attribute("client"),
                    SupplierID = (int)node.Attribute("supplier"),
                    Type = (string)node.Attribute("type"),
                    Stereotype = (string)node.Attribute("stereotype"),
                    StereotypeEx = (string)node.Attribute("stereotype"),
                    MetaType = (string)node.Attribute("stereotype")
                };
                foreach (XElement tag in node.Elements("tag"))
                {
                    connector.TaggedValues.Add(new ConnectorTag { Name = (string)tag.Attribute("name"), Value = (string)tag.Attribute("value") });
                }

                _connectors.Add(connector);
                _elements[connector.ClientID].Connectors.Add(connector);
                if (connector.SupplierID != connector.ClientID)
                {
                    _elements[connector.SupplierID].Connectors.Add(connector);
                }
            }

            return true;
        }

        /// <summary>
        /// Finds an element at any depth.
        /// </summary>
        public Element GetElementByID(int elementID)
        {
            return _elements[elementID];
        }

        public Project GetProjectInterface()
        {
            return new Project(this);
        }

        /// <summary>
        /// Takes the technology text and keeps each profile stereotype's tags with their defaults.
        /// </summary>
        public bool ImportTechnology(string technology)
        {
            // Only keeps each stereotype's Tag nodes in memory, unlike EA, whose ImportTechnology
            // loads the whole MDG technology into the model.
            foreach (XElement profile in XElement.Parse(technology).Descendants("UMLProfile"))
            {
                string profileName = (string)profile.Element("Documentation").Attribute("name");
                foreach (XElement stereotype in profile.Descendants("Stereotype"))
                {
                    _stereotypeTags[profileName + "::" + (string)stereotype.Attribute("name")] = stereotype.Descendants("Tag").ToList();
                }
            }

            return true;
        }

        /// <summary>
        /// Gives each element and connector of the stereotype every tag of the profile's stereotype that it
        /// lacks, with the tag's default value.
        /// </summary>
        public bool SynchProfile(string profile, string stereotype)
        {
            List<XElement> tags;
            if (!_stereotypeTags.TryGetValue(profile + "::" + stereotype, out tags))
            {
                return false;
            }

            foreach (XElement tag in tags)
            {
                string name = (string)tag.Attribute("name");
                string value = (string)tag.Attribute("default");
                foreach (Element element in _elements.Values.Where(e => e.Stereotype == stereotype && e.TaggedValues.GetByName(name) == null))
                {
                    element.TaggedValues.Add(new TaggedValue { Name = name, Value = value });
                }

                foreach (Connector connector in _connectors.Where(c => c.Stereotype == stereotype && c.TaggedValues.GetByName(name) == null))
                {
                    connector.TaggedValues.Add(new ConnectorTag { Name = name, Value = value });
                }
            }

            return true;
        }

        private Package ReadPackage(XElement node)
        {
            var package = new Package { Name = (string)node.Attribute("name"), PackageGUID = ReadGuid(node) };
            foreach (XElement element in node.Elements("element"))
            {
                package.Elements.Add(ReadElement(element));
            }

            foreach (XElement childPackage in node.Elements("package"))
            {
                package.Packages.Add(ReadPackage(childPackage));
            }

            return package;
        }

        private Element ReadElement(XElement node)
        {
            var element = new Element
            {
                ElementID = (int)node.Attribute("id"),
                ElementGUID = ReadGuid(node),
                Name = (string)node.Attribute("name"),
                Stereotype = (string)node.Attribute("stereotype"),
                StereotypeEx = (string)node.Attribute("stereotype"),
                MetaType = (string)node.Attribute("stereotype")
            };
            foreach (XElement tag in node.Elements("tag"))
            {
                element.TaggedValues.Add(new TaggedValue { Name = (string)tag.Attribute("name"), Value = (string)tag.Attribute("value") });
            }

            foreach (XElement childElement in node.Elements("element"))
            {
                element.Elements.Add(ReadElement(childElement));
            }

            _elements.Add(element.ElementID, element);
            return element;
        }

        private static string ReadGuid(XElement node)
        {
            return (string)node.Attribute("guid") ?? "{" + Guid.NewGuid().ToString().ToUpper() + "}";
        }
    }

    public class Project
    {
        private readonly Repository _repository;

        internal Project(Repository repository)
        {
            _repository = repository;
        }

        /// <summary>
        /// Records the baseline on the repository.
        /// </summary>
        public bool CreateBaseline(string packageGUID, string version, string notes)
        {
            // Only appends a record to Baselines and stores no snapshot of the package, unlike EA,
            // which saves the package's contents as a baseline.
            _repository.Baselines.Add(new Baseline { PackageGUID = packageGUID, Version = version, Notes = notes });
            return true;
        }
    }

    public class Baseline
    {
        public string PackageGUID { get; set; }
        public string Version { get; set; }
        public string Notes { get; set; }
    }
}
