/*
 * Contract for JSON helpers: checking that text or a stream is JSON, reading an HTTP response body
 * into T, and turning an object into JSON text.
 */
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;

namespace Core.EvvoTix.Core.Helper.Json
{
    public interface IJsonController
    {
        bool IsJsonValid(string json);

        bool IsStreamJsonValid(Stream json);

        Task<T> DeserializeObjectAsync<T>(HttpResponseMessage response) 
            where T : new();

        Task<T> DeserializeObjectStringAsync<T>(HttpResponseMessage response)
            where T : new();

        string SerializeObject(object model);
    }
}
