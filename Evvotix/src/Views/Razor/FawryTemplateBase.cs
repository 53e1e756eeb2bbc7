/*
 * Base for preprocessed templates: Generate stores the target writer, runs the subclass's Execute
 * (which calls WriteLiteral, Write and WriteAttribute), then clears the writer. Literals go out
 * raw, while Write HTML-encodes each value's text. Because the writer is instance state, the write
 * helpers work only while Generate is running.
 */
using System;
using System.Net;
using System.IO;

namespace Evvotix.Views.Razor
{
    public abstract class FawryTemplateBase
    {
        /// <summary>
        /// Null outside Generate, so calling a write helper then throws NullReferenceException.
        /// </summary>
        private TextWriter __razor_writer;
        #pragma warning disable CS1998
        public abstract void Execute();
        #pragma warning restore CS1998
        public string GenerateString()
        {
            using (var sw = new StringWriter())
            {
                Generate(sw);
                return sw.ToString();
            }
        }
        public void Generate(TextWriter writer)
        {
            this.__razor_writer = writer;
            this.Execute();
            this.__razor_writer = null;
        }
        protected void WriteLiteral(string value)
        {
            __razor_writer.Write(value);
        }
        protected static void WriteLiteralTo(TextWriter writer, string value)
        {
            writer.Write(value);
        }
        protected void Write(object value)
        {
            WriteTo(__razor_writer, value);
        }
        protected static void WriteTo(TextWriter writer, object value)
        {
            
            // A null value writes nothing.
            if (value == null)
                return;
            // A delegate value is invoked with the writer, so it writes its own output without
            // encoding.
            if (typeof(System.Action<TextWriter>).IsInstanceOfType(value))
                ((System.Action<TextWriter>)value)(writer);
            else
                writer.Write(WebUtility.HtmlEncode(value.ToString()));
        }
        protected void WriteAttribute(string name, string prefix, string suffix, params System.Tuple<string, object, bool>[] values)
        {
			WriteAttributeTo(__razor_writer, name, prefix, suffix, values);
        }
        protected static void WriteAttributeTo(TextWriter writer, string name, string prefix, string suffix, params System.Tuple<string, object, bool>[] values)
        {
            // An empty array still writes prefix and suffix, e.g. ` src=""`.
            if (values.Length == 0)
            {
                writer.Write(prefix);
                writer.Write(suffix);
                return;
            }
            var first = true;
            var wroteSomething = false;
            for (int i = 0; i < values.Length; i++)
            {
                var attribute = values[i];
                var attrName = attribute.Item1;
                var value = attribute.Item2;
		           var isLiteral = attribute.Item3; 
                // Null parts are dropped along with their separator text in Item1.
                if (value == null)
                    continue;
                var stringValue = value as string;
                // A true bool writes the attribute name as its value; a false bool is dropped like
                // null.
                if (typeof(bool?).IsInstanceOfType(value))
                {
                    if (((bool?)value).Value)
                    {
                        stringValue = name;
                    }
                    else
                    {
                        continue;
                    }
                }
                // The first emitted part is preceded by the prefix and later parts by their Item1.
                // For src with BaseUrl and "/logo.svg", this gives ` src="`, encoded BaseUrl, raw
                // "/logo.svg", then `"`.
                if (first)
                {
                    writer.Write(prefix);
                    first = false;
                }
                else
                {
                    writer.Write(attrName);
                }
                if (isLiteral)
                {
                    writer.Write(stringValue ?? value);
                }
                else
                {
                    WriteTo(writer, stringValue ?? value);
                }
                wroteSomething = true;
            }
            // If every part was dropped, nothing is written, not even the prefix.
            if (wroteSomething)
                writer.Write(suffix);
        }
    }
}
