/*
 * Checks how the decision query and the decision statement become WCF message bodies and come back
 * through CreateFrom. Each test builds an object from XML literals, loads the body that a fresh
 * message writes into an XmlDocument, and asserts on its names, attributes and text. It then reads
 * the object back from a second fresh message and expects the same OuterXml. The last test covers
 * a null reader and a reader positioned on some other root element.
 */
namespace MinoTia.Security.Xacml.Saml.Tests
{
    using System;
    using System.IO;
    using System.ServiceModel.Channels;
    using System.Xml;
    using Lagash.Xacml.Core;
    using Lagash.Xacml.Core.Context;
    using Xunit;

    public class DecisionTests
    {
        /// <summary>
        /// Its three AttributeValue texts join in InnerText as "alicereportread", which the asserts
        /// use to tell that the whole request came through.
        /// </summary>
        internal const string Request = "<Request xmlns=\"urn:oasis:names:tc:xacml:2.0:context:schema:os\">"
            + "<Subject><AttributeValue>alice</AttributeValue></Subject><Resource><AttributeValue>report</AttributeValue></Resource>"
            + "<Action><AttributeValue>read</AttributeValue></Action></Request>";

        /// <summary>
        /// MoveToContent puts the reader on the root element, so the element constructors read that
        /// element's subtree.
        /// </summary>
        internal static XmlReader ReaderOn(string xml)
        {
            XmlReader reader = XmlReader.Create(new StringReader(xml));
            reader.MoveToContent();
            return reader;
        }

        /// <summary>
        /// Each call builds a new message, because a message body can be read only once; this lets
        /// one object be written several times in a test.
        /// </summary>
        internal static XmlDictionaryReader BodyReader(BodyWriter body)
        {
            return Message.CreateMessage(MessageVersion.Default, "urn:test", body).GetReaderAtBodyContents();
        }

        /// <summary>
        /// Loads the whole body so the asserts can walk it as a DOM.
        /// </summary>
        internal static XmlElement Body(BodyWriter body)
        {
            XmlDocument document = new XmlDocument();
            document.Load(BodyReader(body));
            return document.DocumentElement;
        }

        [Fact]
        public void QueryIsWrittenWithItsAttributesAndRequestAndReadBack()
        {
            XACMLAuthzDecisionQueryType query = new XACMLAuthzDecisionQueryType();
            query.ID = "q1";
            query.Version = "2.0";
            // The asserts below expect this midnight value of unspecified kind to come out with a
            // Z suffix and no fraction of a second.
            query.IssueInstant = new DateTime(2026, 12, 11);
            query.Request = new RequestElement(ReaderOn(Request), XacmlVersion.Version20);

            XmlElement body = Body(query);
            Assert.Equal("urn:oasis:names:tc:xacml:2.0:saml:protocol:schema:os", body.NamespaceURI);
            Assert.Equal("XACMLAuthzDecisionQuery", body.LocalName);
            Assert.Equal("q1", body.GetAttribute("ID"));
            Assert.Equal("2.0", body.GetAttribute("Version"));
            Assert.Equal("2026-12-11T00:00:00Z", body.GetAttribute("IssueInstant"));
            XmlElement request = (XmlElement)body.FirstChild;
            Assert.Equal("Request", request.LocalName);
            // The query writes its Request under the context namespace without the schema:os
            // suffix and declares the xsi prefix on it, although the request was read in the
            // schema:os namespace.
            Assert.Equal("urn:oasis:names:tc:xacml:2.0:context", request.NamespaceURI);
            Assert.Equal("http://www.w3.org/2001/XMLSchema-instance", request.GetAttribute("xmlns:xsi"));
            Assert.Equal("alicereportread", request.InnerText);

            // The read-back query must write exactly the same body, so ID, Version, IssueInstant
            // and Request all survive the round trip.
            XACMLAuthzDecisionQueryType read = XACMLAuthzDecisionQueryType.CreateFrom(BodyReader(query));
            Assert.Equal("q1", read.ID);
            Assert.Equal("2.0", read.Version);
            Assert.Equal(body.OuterXml, Body(read).OuterXml);
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void StatementIsWrittenAndReadBack(bool withRequest)
        {
            XACMLAuthzDecisionStatementType statement = new XACMLAuthzDecisionStatementType();
            statement.Response = new ResponseElement(ReaderOn("<Response xmlns=\"urn:oasis:names:tc:xacml:2.0:context:schema:os\">"
                + "<Result><Decision>Permit</Decision></Result></Response>"), XacmlVersion.Version20);
            if (withRequest)
                statement.Request = new RequestElement(ReaderOn(Request), XacmlVersion.Version20);

            XmlElement body = Body(statement);
            Assert.Equal("urn:oasis:names:tc:xacml:2.0:saml:assertion:schema:os", body.NamespaceURI);
            Assert.Equal("XACMLAuthzDecisionStatement", body.LocalName);
            Assert.Equal("Response", body.FirstChild.LocalName);
            Assert.Equal("Permit", body.FirstChild.InnerText);
            // Response comes first, and the Request follows it only when one was set, so the count
            // is 2 or 1.
            Assert.Equal(withRequest ? 2 : 1, body.ChildNodes.Count);
            if (withRequest)
                Assert.Equal("alicereportread", body.LastChild.InnerText);

            XACMLAuthzDecisionStatementType read = XACMLAuthzDecisionStatementType.CreateFrom(BodyReader(statement));
            Assert.Equal(withRequest, read.Request != null);
            Assert.Equal(body.OuterXml, Body(read).OuterXml);
        }

        [Fact]
        public void CreateFromRefusesNullOrOtherElements()
        {
            // The query's CreateFrom is given an XmlDictionaryReader and the statement's a plain
            // XmlReader. On a foreign root, the query gives ArgumentNullException and the
            // statement an Exception with the message "Unknown root element".
            XmlDictionaryReader other = XmlDictionaryReader.CreateDictionaryReader(ReaderOn(Request));
            Assert.Throws<ArgumentNullException>(() => XACMLAuthzDecisionQueryType.CreateFrom(other));
            Assert.Throws<ArgumentNullException>(() => XACMLAuthzDecisionStatementType.CreateFrom(null));
            Exception e = Assert.Throws<Exception>(() => XACMLAuthzDecisionStatementType.CreateFrom(ReaderOn(Request)));
            Assert.Equal("Unknown root element", e.Message);
        }
    }
}
