// Stands in for XACML.NET (Lagash.Xacml.Core.Policy), which no registry serves.
namespace Lagash.Xacml.Core.Policy
{
    using System.Xml;

    public class TargetElement : ReadElement
    {
        public TargetElement(XmlReader reader, XacmlVersion version)
            : base(reader, version)
        {
        }
    }

    public class PolicySetIdReferenceElement : ReadElement
    {
        public PolicySetIdReferenceElement(XmlReader reader, XacmlVersion version)
            : base(reader, version)
        {
        }
    }

    public class PolicyIdReferenceElement : ReadElement
    {
        public PolicyIdReferenceElement(XmlReader reader, XacmlVersion version)
            : base(reader, version)
        {
        }
    }

    public class PolicyElement : ReadElement
    {
        public PolicyElement(XmlReader reader, XacmlVersion version)
            : base(reader, version)
        {
        }
    }

    public class PolicySetElement : ReadElement
    {
        public PolicySetElement(XmlReader reader, XacmlVersion version)
            : base(reader, version)
        {
        }
    }
}
