// Stands in for XACML.NET (Lagash.Xacml.Core), which no registry serves: only what
// MinoTia.Security.Xacml.Saml calls, with no model of XACML.
namespace Lagash.Xacml.Core
{
    using System.Xml;

    public enum XacmlVersion
    {
        Version20,
    }

    /// <summary>
    /// An element kept as it was read, and written back as it was.
    /// </summary>
    public abstract class ReadElement
    {
        XmlElement _element;
        protected XmlElement Element
        {
            get
            {
                return this._element;
            }
        }

        protected ReadElement()
        {
        }

        /// <summary>
        /// Keeps the element that the reader is on, and leaves the reader on its end tag.
        /// </summary>
        protected ReadElement(XmlReader reader, XacmlVersion version)
        {
            XmlDocument document = new XmlDocument();
            using (XmlReader subtree = reader.ReadSubtree())
            {
                document.Load(subtree);
            }
            this._element = document.DocumentElement;
        }

        public void WriteDocument(XmlWriter writer)
        {
            this._element.WriteTo(writer);
        }
    }
}
