// Replacement server for the app's ASMX web service: the one dispatcher for /LMS.asmx/{op},
// the request bag and the ASMX response envelope. Real work.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Http;

namespace LmsServer
{
    /// <summary>
    /// Marks a class of operations. Each public static method of such a class taking an LmsRequest
    /// and returning an object is the operation of the same name (case-insensitive).
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class LmsOpsAttribute : Attribute
    {
    }

    /// <summary>
    /// The top-level error shape {ErrorCode, ErrorMessage}; also the nested "Error" of list DTOs.
    /// </summary>
    public class LmsError
    {
        public int ErrorCode { get; set; }
        public string ErrorMessage { get; set; } = "";

        public static LmsError Ok() => new LmsError();

        public static LmsError Of(int code, string message) => new LmsError { ErrorCode = code, ErrorMessage = message };
    }

    /// <summary>
    /// Thrown by an operation for a missing or malformed value; answered as error 10002.
    /// </summary>
    public class LmsBadParameterException : Exception
    {
        public LmsBadParameterException(string key) : base("bad parameter: " + key)
        {
        }
    }

    /// <summary>
    /// One call: the operation name, the merged query/form/JSON values (keys case-insensitive)
    /// and the store.
    /// </summary>
    public class LmsRequest
    {
        public string Op { get; init; }
        public IReadOnlyDictionary<string, string> Args { get; init; }
        public LmsStore Store { get; init; }

        public bool Has(string key) => Args.ContainsKey(key);

        public string Str(string key) => Args.TryGetValue(key, out string value) ? value : null;

        public string RequireStr(string key)
        {
            string value = Str(key);
            if (string.IsNullOrEmpty(value))
            {
                throw new LmsBadParameterException(key);
            }
            return value;
        }

        public int Int(string key, int fallback = 0)
        {
            string value = Str(key);
            if (string.IsNullOrEmpty(value))
            {
                return fallback;
            }
            if (!int.TryParse(value, out int number))
            {
                throw new LmsBadParameterException(key);
            }
            return number;
        }

        public bool Bool(string key, bool fallback = false)
        {
            string value = Str(key);
            if (string.IsNullOrEmpty(value))
            {
                return fallback;
            }
            return value == "1" || value.Equals("true", StringComparison.OrdinalIgnoreCase);
        }
    }

    public class Dispatcher
    {
        public static readonly JsonSerializerOptions JsonOptions = new JsonSerializerOptions
        {
            // Names exactly as the DTO classes spell them; Arabic text left readable.
            PropertyNamingPolicy = null,
            Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping
        };

        private static readonly string[] SecretWords = { "password", "hash", "pin", "token", "key", "secret" };

        private readonly Dictionary<string, Func<LmsRequest, object>> _ops =
            new Dictionary<string, Func<LmsRequest, object>>(StringComparer.OrdinalIgnoreCase);
        private readonly LmsStore _store;

        public Dispatcher(LmsStore store)
        {
            _store = store;
            var opClasses = typeof(Dispatcher).Assembly.GetTypes().Where(t => t.GetCustomAttribute<LmsOpsAttribute>() != null);
            foreach (var type in opClasses)
            {
                foreach (var method in type.GetMethods(BindingFlags.Public | BindingFlags.Static))
                {
                    var parameters = method.GetParameters();
                    if (parameters.Length != 1 || parameters[0].ParameterType != typeof(LmsRequest) || method.ReturnType != typeof(object))
                    {
                        continue;
                    }
                    if (_ops.ContainsKey(method.Name))
                    {
                        throw new InvalidOperationException("Operation defined twice: " + method.Name);
                    }
                    _ops[method.Name] = method.CreateDelegate<Func<LmsRequest, object>>();
                }
            }
        }

        public IReadOnlyCollection<string> OperationNames => _ops.Keys;

        public async Task<IResult> Handle(HttpContext context, string op)
        {
            var args = await ReadArgs(context.Request);
            LmsHost.Log(context.Request.Method + " " + op + DescribeArgs(args));

            object result;
            if (!_ops.TryGetValue(op, out var handler))
            {
                LmsHost.Log("unknown operation " + op + " -> 10017");
                result = LmsError.Of(10017, "not available");
            }
            else
            {
                result = Run(handler, new LmsRequest { Op = op, Args = args, Store = _store });
            }

            string json = JsonSerializer.Serialize(result, JsonOptions);
            bool rawJson = Environment.GetEnvironmentVariable("LMS_JSON") == "1"
                || string.Equals(args.GetValueOrDefault("format"), "json", StringComparison.OrdinalIgnoreCase);
            return rawJson
                ? Results.Content(json, "application/json; charset=utf-8")
                : Results.Content(Envelope(json), "text/xml; charset=utf-8");
        }

        /// <summary>
        /// ASMX style: the JSON is the text of a string element, which the client reads back as
        /// XmlDocument.InnerText.
        /// </summary>
        public static string Envelope(string json)
        {
            string text = json.Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;");
            return "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<string xmlns=\"http://tempuri.org/\">" + text + "</string>";
        }

        private object Run(Func<LmsRequest, object> handler, LmsRequest request)
        {
            try
            {
                // One call at a time: the store needs no finer locking.
                lock (_store)
                {
                    return handler(request);
                }
            }
            catch (LmsBadParameterException e)
            {
                LmsHost.Log(request.Op + ": " + e.Message + " -> 10002");
                return LmsError.Of(10002, e.Message);
            }
            catch (Exception e)
            {
                LmsHost.Log(request.Op + " failed: " + e);
                return LmsError.Of(10001, e.Message);
            }
        }

        /// <summary>
        /// Query values, then form values (url-encoded or multipart) or the members of a JSON
        /// object body; a later source wins.
        /// </summary>
        private static async Task<Dictionary<string, string>> ReadArgs(HttpRequest request)
        {
            var args = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            foreach (var pair in request.Query)
            {
                args[pair.Key] = pair.Value.ToString();
            }

            if (request.HasFormContentType)
            {
                var form = await request.ReadFormAsync();
                foreach (var pair in form)
                {
                    args[pair.Key] = pair.Value.ToString();
                }
            }
            else if (request.ContentType != null && request.ContentType.Contains("json", StringComparison.OrdinalIgnoreCase))
            {
                try
                {
                    using var document = await JsonDocument.ParseAsync(request.Body);
                    if (document.RootElement.ValueKind == JsonValueKind.Object)
                    {
                        foreach (var property in document.RootElement.EnumerateObject())
                        {
                            args[property.Name] = property.Value.ValueKind == JsonValueKind.String
                                ? property.Value.GetString()
                                : property.Value.GetRawText();
                        }
                    }
                }
                catch (JsonException)
                {
                    LmsHost.Log("body is not JSON; ignored");
                }
            }
            return args;
        }

        private static string DescribeArgs(Dictionary<string, string> args)
        {
            if (args.Count == 0)
            {
                return "";
            }
            var parts = args.Select(pair =>
            {
                bool secret = SecretWords.Any(word => pair.Key.Contains(word, StringComparison.OrdinalIgnoreCase));
                string value = secret ? "***" : pair.Value;
                if (value.Length > 40)
                {
                    value = value.Substring(0, 40) + "...";
                }
                return pair.Key + "=" + value;
            });
            return " " + string.Join(" ", parts);
        }
    }
}
