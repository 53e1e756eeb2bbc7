/*
 * Validates, reads and writes JSON with System.Text.Json. Both response readers take the content
 * stream and return default(T) both on any exception and when parsing yields null, so a null
 * result stands for either case. DeserializeObjectAsync reads the body as JSON with relaxed number
 * options. DeserializeObjectStringAsync first loads the body as an XML document and parses its
 * text content as JSON. JsonController<T> is a separate static generic helper that, unlike the
 * instance methods, lets parse errors reach the caller.
 */
using System;
using System.IO;
using System.Net.Http;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Threading.Tasks;
using System.Xml;
using Core.EvvoTix.Core.Helper.Converters;

namespace Core.EvvoTix.Core.Helper.Json
{
    public class JsonController : IJsonController
    {
        public bool IsJsonValid(string json)
        {
            if (string.IsNullOrEmpty(json)) return false;

            json = json.Trim();
            // Only text wrapped in matching braces or brackets reaches the parser, so a bare value
            // such as 42 or "text" returns false even though it is valid JSON.
            if ((json.StartsWith("{", StringComparison.Ordinal) && json.EndsWith("}", StringComparison.Ordinal)) ||
                (json.StartsWith("[", StringComparison.Ordinal) && json.EndsWith("]", StringComparison.Ordinal)))
            {
                try
                {
                    // The parsed document is discarded; only whether Parse throws matters.
                    _ = JsonDocument.Parse(json);
                    return true;
                }
                catch
                { 
                    return false; 
                }
            }
            else
            {
                return false;
            }
        }

        public bool IsStreamJsonValid(Stream json)
        {
            if (json == null) return false;

            // Parse throws on malformed input rather than returning null, so the exception is
            // caught and reported as false.
            try
            {
                return JsonDocument.Parse(json) != null;
            }
            catch (JsonException)
            {
                return false;
            }
        }

        public async Task<T> DeserializeObjectAsync<T>(HttpResponseMessage response) 
            where T : new()
        {
            try
            {
               // These options and the converter are passed to DeserializeAsync.
               var jsonSerializerOptions = new JsonSerializerOptions() 
                                           {NumberHandling = JsonNumberHandling.AllowReadingFromString | JsonNumberHandling.WriteAsString};
                // With AllowReadingFromString, a quoted value such as "12" fills an int property
                // as 12. WriteAsString affects only writing, and these options are used only for
                // reading here.
                jsonSerializerOptions.Converters.Add(new Int32Converter());
                
                T model = await JsonSerializer.DeserializeAsync<T>(await response.Content.ReadAsStreamAsync()
                                                                                 .ConfigureAwait(false), jsonSerializerOptions);

                if (model != null)
                    return model;
                // Awaiting Task.FromResult(default(T)) gives null for reference types and zero
                // values for structs.
                return await Task.FromResult(default(T));
            }
            catch (Exception ex) 
            { 
              return await Task.FromResult(default(T));
            }

        }

        public async Task<T> DeserializeObjectStringAsync<T>(HttpResponseMessage response)
            where T : new()
        {
            try
            {
                Stream streamResponse = await response.Content.ReadAsStreamAsync().ConfigureAwait(false);

                var xmlDocument = new XmlDocument();
                // With no resolver, external DTDs and entities named in the body are not fetched
                // while the XML loads.
                xmlDocument.XmlResolver = null;
                xmlDocument.Load(streamResponse);

                // InnerText joins all text nodes, so a body <string>{"id":1}</string> yields
                // {"id":1}. That text is parsed with default options, so quoted numbers are not
                // accepted here.
                T model = JsonSerializer.Deserialize<T>(xmlDocument.InnerText);

                if (model != null)
                    return model;
                return await Task.FromResult(default(T));
            }
            catch (Exception ex) 
            {
                return await Task.FromResult(default(T));
            }
        }

        public string SerializeObject(object model)
        {
            // A null model gives an empty string rather than the JSON literal null.
            if (model == null) return string.Empty;

            return JsonSerializer.Serialize(model);
        }
    }

    public static class JsonController<T>
    {
        public static T ConvertJsonToObject(string content)
        {
            // Null or empty content gives default(T); malformed JSON throws JsonException because
            // there is no catch here.
            if (string.IsNullOrEmpty(content))
                return default(T);
            else
                return JsonSerializer.Deserialize<T>(content);
        }
    }
}
