// The library's example: an XACML decision query and its answer as WCF message bodies.
namespace MinoTia.Security.Xacml.Saml.Example
{
    using System;
    using System.Collections;
    using System.IO;
    using System.ServiceModel.Channels;
    using System.Xml;
    using Lagash.Xacml.Core;
    using Lagash.Xacml.Core.Context;
    using MinoTia.Security.Xacml.Saml;

    public static class Program
    {
        const string Context = "urn:oasis:names:tc:xacml:2.0:context:schema:os";
        const string String = " DataType=\"http://www.w3.org/2001/XMLSchema#string\"";

        static XmlReader ReaderOn(string xml)
        {
            XmlReader reader = XmlReader.Create(new StringReader(xml));
            reader.MoveToContent();
            return reader;
        }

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
            query.Request = new RequestElement(ReaderOn("<Request xmlns=\"" + Context + "\">"
                + "<Subject><Attribute AttributeId=\"urn:oasis:names:tc:xacml:1.0:subject:subject-id\"" + String + "><AttributeValue>alice</AttributeValue></Attribute></Subject>"
                + "<Resource><Attribute AttributeId=\"urn:oasis:names:tc:xacml:1.0:resource:resource-id\"" + String + "><AttributeValue>report.txt</AttributeValue></Attribute></Resource>"
                + "<Action><Attribute AttributeId=\"urn:oasis:names:tc:xacml:1.0:action:action-id\"" + String + "><AttributeValue>read</AttributeValue></Attribute></Action>"
                + "<Environment/></Request>"), XacmlVersion.Version20);

            Message message = Body(query);
            Console.WriteLine("Query message:\n" + message + "\n");

            XACMLAuthzDecisionQueryType read = XACMLAuthzDecisionQueryType.CreateFrom(message.GetReaderAtBodyContents());
            Console.WriteLine("Query read back: ID " + read.ID + ", Version " + read.Version + ", request:");
            using (XmlWriter writer = new XmlTextWriter(Console.Out))
            {
                ((RequestElementReadWrite)read.Request).WriteDocument(writer, new Hashtable());
            }

            XACMLAuthzDecisionStatementType statement = new XACMLAuthzDecisionStatementType();
            statement.Response = new ResponseElement(ReaderOn("<Response xmlns=\"" + Context + "\">"
                + "<Result ResourceId=\"report.txt\"><Decision>Permit</Decision></Result></Response>"), XacmlVersion.Version20);
            statement.Request = read.Request;
            message = Body(statement);
            Console.WriteLine("\n\nStatement message:\n" + message + "\n");

            XACMLAuthzDecisionStatementType answer = XACMLAuthzDecisionStatementType.CreateFrom(message.GetReaderAtBodyContents());
            Console.WriteLine("Statement read back:\n" + Body(answer));
        }
    }
}
