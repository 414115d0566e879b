namespace MinoTia.Security.Xacml.Saml {
    using Lagash.Xacml.Core;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Xml;
    using System.Xml.Schema;
    using System.Xml.Serialization;
    using Lagash.Xacml.Core.Context;
    using Lagash.Xacml.Core.Policy;

    #region Xacml-Saml Protocol Query

    public class XACMLPolicyQuery : System.ServiceModel.Channels.BodyWriter
    {
        List<RequestElement> _requests = new List<RequestElement>();
        public List<RequestElement> Requests
        {
            get
            {
                return _requests;
            }
            set
            {
                _requests = value;
            }
        }

        List<TargetElement> _targets = new List<TargetElement>();
        public List<TargetElement> Targets
        {
            get
            {
                return _targets;
            }
            set
            {
                _targets = value;
            }
        }

        List<PolicySetIdReferenceElement> _policySets = new List<PolicySetIdReferenceElement>();
        public List<PolicySetIdReferenceElement> PolicySets
        {
            get
            {
                return _policySets;
            }
            set
            {
                _policySets = value;
            }
        }

        List<PolicyIdReferenceElement> _policies = new List<PolicyIdReferenceElement>();
        public List<PolicyIdReferenceElement> Policies
        {
            get
            {
                return _policies;
            }
            set
            {
                _policies = value;
            }
        }

        public XACMLPolicyQuery()
            : base(true)
        {

        }
        protected override void OnWriteBodyContents(System.Xml.XmlDictionaryWriter writer)
        {
            writer.WriteStartElement("xacml-samlp", "XACMLPolicyQuery", "urn:oasis:names:tc:xacml:2.0:saml:protocol:schema:os");

            foreach (RequestElement request in this.Requests)
                request.WriteDocument(writer, new Hashtable());

            foreach (TargetElement target in this.Targets)
                target.WriteDocument(writer);

            foreach (PolicySetIdReferenceElement policySet in this.PolicySets)
                policySet.WriteDocument(writer);

            foreach (PolicyIdReferenceElement policy in this.Policies)
                policy.WriteDocument(writer);

            writer.WriteEndElement();
        }
    }


    #endregion


    #region Xacml-Saml Assertion Types 


    [System.SerializableAttribute()]
    public class XACMLAuthzDecisionStatementType : System.ServiceModel.Channels.BodyWriter
    {
        ResponseElement _response;

        [System.Xml.Serialization.XmlElementAttribute()]
        public ResponseElement Response
        {
            get
            {
                return _response;
            }
            set
            {
                _response = value;
            }
        }

        RequestElement _request;

        [System.Xml.Serialization.XmlElementAttribute()]
        public RequestElement Request
        {
            get
            {
                return _request;
            }
            set
            {
                _request = value;
            }
        }

        public XACMLAuthzDecisionStatementType()
            : base(true)
        {

        }
        protected override void OnWriteBodyContents(System.Xml.XmlDictionaryWriter writer)
        {
            writer.WriteStartElement("xacml-saml", "XACMLAuthzDecisionStatement", "urn:oasis:names:tc:xacml:2.0:saml:assertion:schema:os");

            this.Response.WriteDocument(writer);

            if (this.Request != null)
                this.Request.WriteDocument(writer, new Hashtable());

            writer.WriteEndElement();
        }

        /// <summary>
        /// Create a XACMLAuthzDecisionStatementType from an xml reader.
        /// </summary>
        /// <param name="reader">xmlReader at the start of the node.</param>
        public static XACMLAuthzDecisionStatementType CreateFrom(XmlReader reader)
        {
            if (reader == null)
                throw new ArgumentNullException("reader");

            if (reader.LocalName != "XACMLAuthzDecisionStatement")
                throw new Exception("Unknown root element");

            XACMLAuthzDecisionStatementType result = new XACMLAuthzDecisionStatementType();

            while (reader.Read())
            {
                switch (reader.LocalName)
                {
                    case "Response":
                        result.Response =
                            new ResponseElement(reader, XacmlVersion.Version20);
                        break;
                    case "Request":
                        result.Request =
                            new RequestElement(reader, XacmlVersion.Version20);
                        break;
                    default:
                        break;
                }
            }

            return result;
        }

    }


    [System.SerializableAttribute()]
    public class XACMLAuthzDecisionQueryType : System.ServiceModel.Channels.BodyWriter
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ID
        {
            get
            {
                return _id;
            }
            set
            {
                _id = value;
            }
        }
        string _id;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Version
        {
            get
            {
                return _version;
            }
            set
            {
                _version = value;
            }
        }
        string _version;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public System.DateTime IssueInstant
        {
            get
            {
                return _issueInstant;
            }
            set
            {
                _issueInstant = value;
            }
        }
        System.DateTime _issueInstant;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Destination
        {
            get
            {
                return _destination;
            }
            set
            {
                _destination = value;
            }
        }
        string _destination;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Consent
        {
            get
            {
                return _consent;
            }
        }
        string _consent;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool InputContextOnly
        {
            get
            {
                return _inputContextOnly;
            }
        }
        bool _inputContextOnly;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool ReturnContext
        {
            get
            {
                return _returnContext;
            }
        }
        bool _returnContext;

        [System.Xml.Serialization.XmlElementAttribute()]
        public string Issuer
        {
            get
            {
                return null;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute()]
        public string Signature
        {
            get
            {
                return null;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute()]
        public string Extensions
        {
            get
            {
                return null;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute()]
        public RequestElement Request
        {
            get
            {
                return _request;
            }
            set
            {
                _request = value;
            }
        }
        RequestElement _request;

        public XACMLAuthzDecisionQueryType()
            : base(true)
        {
            _request = new RequestElement(null, null, null, null, XacmlVersion.Version20);
        }

        public static XACMLAuthzDecisionQueryType CreateFrom(XmlDictionaryReader reader)
        {
            if (reader == null || reader.LocalName != "XACMLAuthzDecisionQuery")
                throw new ArgumentNullException("reader");

            XACMLAuthzDecisionQueryType result = new XACMLAuthzDecisionQueryType();

            if (reader.HasAttributes)
                while (reader.MoveToNextAttribute())
                {
                    switch (reader.LocalName)
                    {
                        case "ID":
                            result.ID = reader.Value;
                            break;
                        case "Version":
                            result.Version = reader.Value;
                            break;
                        case "IssueInstant":
                            result.IssueInstant = XmlConvert.ToDateTime(reader.Value, XmlDateTimeSerializationMode.Utc);
                            break;
                        default:
                            break;
                    }
                }

            reader.MoveToElement();

            while (reader.Read())
            {
                switch (reader.LocalName)
                {
                    case "Request":
                        result.Request = new RequestElement(reader, XacmlVersion.Version20);
                        break;
                    default:
                        break;
                }
            }

            return result;
        }

        protected override void OnWriteBodyContents(System.Xml.XmlDictionaryWriter writer)
        {
            writer.WriteStartElement("xacml-samlp", "XACMLAuthzDecisionQuery", "urn:oasis:names:tc:xacml:2.0:saml:protocol:schema:os");

            writer.WriteAttributeString("ID", this.ID);
            writer.WriteAttributeString("Version", this.Version);
            writer.WriteAttributeString("IssueInstant", XmlConvert.ToString(this.IssueInstant, XmlDateTimeSerializationMode.Utc));

            Hashtable ns = new Hashtable();
            ns.Add("", "urn:oasis:names:tc:xacml:2.0:context");
            ns.Add("xsi", "http://www.w3.org/2001/XMLSchema-instance");

            this.Request.WriteDocument(writer, ns);

            writer.WriteEndElement();
        }
    }


    #endregion

    #region Xacml-Saml Policy Token



    public class XACMLPolicyStatement : System.ServiceModel.Channels.BodyWriter
    {
        List<PolicyElement> _policies = new List<PolicyElement>();
        public List<PolicyElement> Policies
        {
            get
            {
                return _policies;
            }
            set
            {
                _policies = value;
            }
        }

        List<PolicySetElement> _policySets = new List<PolicySetElement>();
        public List<PolicySetElement> PolicySets
        {
            get
            {
                return _policySets;
            }
            set
            {
                _policySets = value;
            }
        }
        public XACMLPolicyStatement()
            : base(true)
        {

        }
        protected override void OnWriteBodyContents(System.Xml.XmlDictionaryWriter writer)
        {
            writer.WriteStartElement("xacml-saml", "XACMLPolicyStatement", "urn:oasis:names:tc:xacml:2.0:saml:assertion:schema:os");

            foreach (PolicyElement policy in this.Policies)
                policy.WriteDocument(writer);

            foreach (PolicySetElement policySet in this.PolicySets)
                policySet.WriteDocument(writer);

            writer.WriteEndElement();
        }
    }


    #endregion
}

namespace MinoTia.Security.Xacml.Policy {
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "urn:oasis:names:tc:xacml:2.0:policy:schema:os")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    public enum Effect
    {
        Permit,

        Deny,
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "urn:oasis:names:tc:xacml:2.0:policy:schema:os", IncludeInSchema = false)]
    public enum ItemChoice
    {
        ActionAttributeDesignator,

        Apply,

        AttributeSelector,

        AttributeValue,

        EnvironmentAttributeDesignator,

        Function,

        ResourceAttributeDesignator,

        SubjectAttributeDesignator,

        VariableReference,
    }

    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "urn:oasis:names:tc:xacml:2.0:policy:schema:os", IncludeInSchema = false)]
    public enum ItemsChoiceType1
    {
        CombinerParameters,

        Policy,

        PolicyCombinerParameters,

        PolicyIdReference,

        PolicySet,

        PolicySetCombinerParameters,

        PolicySetIdReference,
    }
}
