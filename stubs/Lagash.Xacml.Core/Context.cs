// Stands in for XACML.NET (Lagash.Xacml.Core.Context), which no registry serves.
namespace Lagash.Xacml.Core.Context
{
    using System.Collections;
    using System.Xml;

    public class SubjectCollection
    {
    }

    public class ResourceCollection
    {
    }

    public class ActionElement
    {
    }

    public class EnvironmentElement
    {
    }

    public class RequestElementReadWrite : ReadElement
    {
        protected RequestElementReadWrite()
        {
        }

        protected RequestElementReadWrite(XmlReader reader, XacmlVersion version)
            : base(reader, version)
        {
        }

        /// <summary>
        /// Writes a Request in the namespace that the table maps "" to, else in the one it was read in,
        /// declares the table's other prefixes on it, and writes inside it the content that was read.
        /// </summary>
        public void WriteDocument(XmlWriter writer, Hashtable namespaces)
        {
            string ns = (string)namespaces[""];
            if (ns == null)
                ns = this.Element == null ? "urn:oasis:names:tc:xacml:2.0:context:schema:os" : this.Element.NamespaceURI;

            writer.WriteStartElement("", "Request", ns);
            foreach (DictionaryEntry entry in namespaces)
            {
                if ((string)entry.Key != "")
                    writer.WriteAttributeString("xmlns", (string)entry.Key, null, (string)entry.Value);
            }
            if (this.Element != null)
            {
                foreach (XmlNode node in this.Element.ChildNodes)
                    node.WriteTo(writer);
            }
            writer.WriteEndElement();
        }
    }

    public class RequestElement : RequestElementReadWrite
    {
        /// <summary>
        /// Ignores every argument and keeps no element, so WriteDocument writes an empty Request;
        /// the library's constructor keeps them.
        /// </summary>
        public RequestElement(SubjectCollection subjects, ResourceCollection resources, ActionElement action, EnvironmentElement environment, XacmlVersion version)
        {
        }

        public RequestElement(XmlReader reader, XacmlVersion version)
            : base(reader, version)
        {
        }
    }

    public class ResponseElement : ReadElement
    {
        public ResponseElement(XmlReader reader, XacmlVersion version)
            : base(reader, version)
        {
        }
    }
}
