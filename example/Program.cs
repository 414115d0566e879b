// The library's example: an XACML decision query and its answer, a policy query and a policy statement, as WCF message bodies.
namespace MinoTia.Security.Xacml.Saml.Example
{
    using System;
    using System.Collections;
    using System.IO;
    using System.ServiceModel.Channels;
    using System.Xml;
    using Lagash.Xacml.Core;
    using Lagash.Xacml.Core.Context;
    using Lagash.Xacml.Core.Policy;
    using MinoTia.Security.Xacml.Saml;

    public static class Program
    {
        /// <summary>
        /// The namespaces the XACML 2.0 context and policy XML below are declared in.
        /// </summary>
        const string Context = "urn:oasis:names:tc:xacml:2.0:context:schema:os";
        const string Policy = "urn:oasis:names:tc:xacml:2.0:policy:schema:os";
        /// <summary>
        /// Begins with a space so that it can follow an AttributeId value inside an open tag, as in
        /// `&lt;Attribute AttributeId="..." DataType="..."&gt;`.
        /// </summary>
        const string String = " DataType=\"http://www.w3.org/2001/XMLSchema#string\"";

        /// <summary>
        /// MoveToContent skips to the root element, so each element constructor starts on the
        /// element it is to read.
        /// </summary>
        static XmlReader ReaderOn(string xml)
        {
            XmlReader reader = XmlReader.Create(new StringReader(xml));
            reader.MoveToContent();
            return reader;
        }

        /// <summary>
        /// The query, statement and policy types are passed as BodyWriter, so each of them becomes
        /// the body of a message with the default version and a fixed action. Printing a message
        /// writes out its XML.
        /// </summary>
        static Message Body(BodyWriter body)
        {
            return Message.CreateMessage(MessageVersion.Default, "urn:example:authorize", body);
        }

        public static void Main()
        {
            XACMLAuthzDecisionQueryType query = new XACMLAuthzDecisionQueryType();
            query.ID = "query-1";
            query.Version = "2.0";
            query.IssueInstant = DateTime.UtcNow;
            // A request saying that subject alice wants to read resource report.txt, with an empty
            // Environment.
            query.Request = new RequestElement(ReaderOn("<Request xmlns=\"" + Context + "\">"
                + "<Subject><Attribute AttributeId=\"urn:oasis:names:tc:xacml:1.0:subject:subject-id\"" + String + "><AttributeValue>alice</AttributeValue></Attribute></Subject>"
                + "<Resource><Attribute AttributeId=\"urn:oasis:names:tc:xacml:1.0:resource:resource-id\"" + String + "><AttributeValue>report.txt</AttributeValue></Attribute></Resource>"
                + "<Action><Attribute AttributeId=\"urn:oasis:names:tc:xacml:1.0:action:action-id\"" + String + "><AttributeValue>read</AttributeValue></Attribute></Action>"
                + "<Environment/></Request>"), XacmlVersion.Version20);

            Message message = Body(query);
            Console.WriteLine("Query message:\n" + message + "\n");

            // Reads the query back from the body of the message just printed. A body can be read
            // only once, so later steps build new messages.
            XACMLAuthzDecisionQueryType read = XACMLAuthzDecisionQueryType.CreateFrom(message.GetReaderAtBodyContents());
            Console.WriteLine("Query read back: ID " + read.ID + ", Version " + read.Version + ", request:");
            using (XmlWriter writer = new XmlTextWriter(Console.Out))
            {
                // An empty table passes no namespace mappings to WriteDocument.
                read.Request.WriteDocument(writer, new Hashtable());
            }

            XACMLAuthzDecisionStatementType statement = new XACMLAuthzDecisionStatementType();
            statement.Response = new ResponseElement(ReaderOn("<Response xmlns=\"" + Context + "\">"
                + "<Result ResourceId=\"report.txt\"><Decision>Permit</Decision></Result></Response>"), XacmlVersion.Version20);
            // The statement carries the request that was read back along with its response.
            statement.Request = read.Request;
            message = Body(statement);
            Console.WriteLine("\n\nStatement message:\n" + message + "\n");

            // The answer is wrapped in a new message so that what was read can be printed as it
            // would be sent again.
            XACMLAuthzDecisionStatementType answer = XACMLAuthzDecisionStatementType.CreateFrom(message.GetReaderAtBodyContents());
            Console.WriteLine("Statement read back:\n" + Body(answer));

            XACMLPolicyQuery policyQuery = new XACMLPolicyQuery();
            // Reuses the request of the first query, alongside a target and references to one
            // policy and one policy set.
            policyQuery.Requests.Add(query.Request);
            // The target matches a resource whose resource-id equals report.txt under
            // string-equal, the same resource the request names.
            policyQuery.Targets.Add(new TargetElement(ReaderOn("<Target xmlns=\"" + Policy + "\"><Resources><Resource>"
                + "<ResourceMatch MatchId=\"urn:oasis:names:tc:xacml:1.0:function:string-equal\"><AttributeValue" + String + ">report.txt</AttributeValue>"
                + "<ResourceAttributeDesignator AttributeId=\"urn:oasis:names:tc:xacml:1.0:resource:resource-id\"" + String + "/></ResourceMatch>"
                + "</Resource></Resources></Target>"), XacmlVersion.Version20));
            // These ids are the same ones the Policy and PolicySet in the statement below declare.
            policyQuery.Policies.Add(new PolicyIdReferenceElement(ReaderOn("<PolicyIdReference xmlns=\"" + Policy + "\">urn:example:policy:reports</PolicyIdReference>"), XacmlVersion.Version20));
            policyQuery.PolicySets.Add(new PolicySetIdReferenceElement(ReaderOn("<PolicySetIdReference xmlns=\"" + Policy + "\">urn:example:policyset:documents</PolicySetIdReference>"), XacmlVersion.Version20));
            Console.WriteLine("\nPolicy query message:\n" + Body(policyQuery));

            XACMLPolicyStatement policyStatement = new XACMLPolicyStatement();
            // The rule has no target or condition of its own, so it gives Permit for any request
            // that the empty policy target lets through.
            policyStatement.Policies.Add(new PolicyElement(ReaderOn("<Policy xmlns=\"" + Policy + "\" PolicyId=\"urn:example:policy:reports\" "
                + "RuleCombiningAlgId=\"urn:oasis:names:tc:xacml:1.0:rule-combining-algorithm:permit-overrides\"><Target/><Rule RuleId=\"read\" Effect=\"Permit\"/></Policy>"), XacmlVersion.Version20));
            // The policy set combines under deny-overrides and holds only a reference to the
            // policy above by its id.
            policyStatement.PolicySets.Add(new PolicySetElement(ReaderOn("<PolicySet xmlns=\"" + Policy + "\" PolicySetId=\"urn:example:policyset:documents\" "
                + "PolicyCombiningAlgId=\"urn:oasis:names:tc:xacml:1.0:policy-combining-algorithm:deny-overrides\"><Target/>"
                + "<PolicyIdReference>urn:example:policy:reports</PolicyIdReference></PolicySet>"), XacmlVersion.Version20));
            Console.WriteLine("\nPolicy statement message:\n" + Body(policyStatement));
        }
    }
}
