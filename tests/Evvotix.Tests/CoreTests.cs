/*
 * Checks JsonController's readers without a server. IsJsonValid is tried on well-formed and
 * malformed text. DeserializeObjectStringAsync reads JSON carried inside an XML string element,
 * and both deserializers give null for content that is neither.
 */
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using Core.EvvoTix.Core.Helper.Json;
using Xunit;

namespace Evvotix.Tests
{
    public class CoreTests
    {
        /// <summary>
        /// Target type whose property names match the keys in the wrapped JSON; only Message is
        /// asserted.
        /// </summary>
        public class Reply
        {
            public int ErrorCode { get; set; }
            public string Message { get; set; }
        }

        [Theory]
        [InlineData("{\"a\":1}", true)]
        [InlineData("{\"a\":}", false)]
        [InlineData("plain text", false)]
        [InlineData("", false)]
        public void IsJsonValidAcceptsOnlyWholeObjectsAndArrays(string text, bool valid)
        {
            Assert.Equal(valid, new JsonController().IsJsonValid(text));
        }

        [Fact]
        public async Task JsonWrappedInTheServiceXmlReplyIsRead()
        {
            // The JSON is the text of a namespaced XML string element, so the reader must take it
            // out of that wrapper before parsing.
            var xml = "<?xml version=\"1.0\" encoding=\"utf-8\"?><string xmlns=\"http://tempuri.org/\">"
                      + "{\"ErrorCode\":0,\"Message\":\"ok\"}</string>";
            var response = new HttpResponseMessage { Content = new StringContent(xml, Encoding.UTF8, "text/xml") };

            var reply = await new JsonController().DeserializeObjectStringAsync<Reply>(response);

            Assert.Equal("ok", reply.Message);
        }

        [Fact]
        public async Task AnUnreadableReplyGivesDefaultInsteadOfThrowing()
        {
            var response = new HttpResponseMessage { Content = new StringContent("<html>error</html>") };

            // Reply is a class, so its default is null; the same response is read by both methods.
            Assert.Null(await new JsonController().DeserializeObjectStringAsync<Reply>(response));
            Assert.Null(await new JsonController().DeserializeObjectAsync<Reply>(response));
        }
    }
}
