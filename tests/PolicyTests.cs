/*
 * Checks that the policy query and the policy statement write every item they hold, in order, as
 * children of their body element. Items flattens the body into one string, so a single comparison
 * covers the root's namespace and name and each child's namespace, name and text.
 */
namespace MinoTia.Security.Xacml.Saml.Tests
{
    using System.Text;
    using System.Xml;
    using Lagash.Xacml.Core;
    using Lagash.Xacml.Core.Context;
    using Lagash.Xacml.Core.Policy;
    using Xunit;

    public class PolicyTests
    {
        const string Policy = "urn:oasis:names:tc:xacml:2.0:policy:schema:os";

        /// <summary>
        /// Wraps text in an element of the given name in the policy namespace. For example,
        /// ("Target", "t") gives a Target in that namespace whose text is t.
        /// </summary>
        static XmlReader ReaderOn(string name, string text)
        {
            return DecisionTests.ReaderOn("<" + name + " xmlns=\"" + Policy + "\">" + text + "</" + name + ">");
        }

        /// <summary>
        /// Output starts with the body's namespace, a space, its local name and a colon. Each child
        /// then adds a space, its namespace, name and InnerText, and a semicolon.
        /// </summary>
        static string Items(XmlElement body)
        {
            StringBuilder items = new StringBuilder(body.NamespaceURI + " " + body.LocalName + ":");
            foreach (XmlNode item in body.ChildNodes)
                items.Append(" " + item.NamespaceURI + " " + item.LocalName + " " + item.InnerText + ";");
            return items.ToString();
        }

        [Fact]
        public void PolicyQueryHoldsEveryItem()
        {
            XACMLPolicyQuery query = new XACMLPolicyQuery();
            query.Requests.Add(new RequestElement(DecisionTests.ReaderOn(DecisionTests.Request), XacmlVersion.Version20));
            query.Targets.Add(new TargetElement(ReaderOn("Target", "t"), XacmlVersion.Version20));
            query.PolicySets.Add(new PolicySetIdReferenceElement(ReaderOn("PolicySetIdReference", "s"), XacmlVersion.Version20));
            query.Policies.Add(new PolicyIdReferenceElement(ReaderOn("PolicyIdReference", "p1"), XacmlVersion.Version20));
            query.Policies.Add(new PolicyIdReferenceElement(ReaderOn("PolicyIdReference", "p2"), XacmlVersion.Version20));

            // Unlike in the decision query, the Request is expected here in the namespace it was
            // read in. The order is Request, Target, PolicySetIdReference, then both
            // PolicyIdReferences in the order they were added.
            Assert.Equal("urn:oasis:names:tc:xacml:2.0:saml:protocol:schema:os XACMLPolicyQuery:"
                + " urn:oasis:names:tc:xacml:2.0:context:schema:os Request alicereportread;"
                + " " + Policy + " Target t; " + Policy + " PolicySetIdReference s;"
                + " " + Policy + " PolicyIdReference p1; " + Policy + " PolicyIdReference p2;", Items(DecisionTests.Body(query)));
        }

        [Fact]
        public void PolicyStatementHoldsEveryItem()
        {
            XACMLPolicyStatement statement = new XACMLPolicyStatement();
            statement.Policies.Add(new PolicyElement(ReaderOn("Policy", "p"), XacmlVersion.Version20));
            statement.PolicySets.Add(new PolicySetElement(ReaderOn("PolicySet", "s1"), XacmlVersion.Version20));
            statement.PolicySets.Add(new PolicySetElement(ReaderOn("PolicySet", "s2"), XacmlVersion.Version20));

            // The statement's body is in the SAML assertion namespace, and the Policy comes before
            // both PolicySets.
            Assert.Equal("urn:oasis:names:tc:xacml:2.0:saml:assertion:schema:os XACMLPolicyStatement:"
                + " " + Policy + " Policy p; " + Policy + " PolicySet s1; " + Policy + " PolicySet s2;", Items(DecisionTests.Body(statement)));
        }
    }
}
