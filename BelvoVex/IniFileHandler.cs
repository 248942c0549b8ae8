using System;
using System.IO;

namespace BelvoVex
{
    /// <summary>
    /// Reads values from an INI file: [Section] headers and key=value lines, with text from the
    /// comment delimiter on ignored. Names are compared without case.
    /// </summary>
    public class IniFileHandler
    {
        private readonly string path;
        private readonly string commentDelimiter;

        public IniFileHandler(string path, string commentDelimiter)
        {
            this.path = path;
            this.commentDelimiter = commentDelimiter;
        }

        /// <summary>
        /// A missing file, section or key gives defaultValue.
        /// </summary>
        public string GetValue(string section, string key, string defaultValue)
        {
            if (!File.Exists(path)) return defaultValue;

            string currentSection = null;
            foreach (var fileLine in File.ReadAllLines(path))
            {
                var line = fileLine;
                int commentStart = line.IndexOf(commentDelimiter, StringComparison.Ordinal);
                if (commentStart >= 0) line = line.Substring(0, commentStart);
                line = line.Trim();

                if (line.StartsWith("[") && line.EndsWith("]"))
                {
                    currentSection = line.Substring(1, line.Length - 2).Trim();
                    continue;
                }

                int separator = line.IndexOf('=');
                if (separator > 0 &&
                    string.Equals(currentSection, section, StringComparison.OrdinalIgnoreCase) &&
                    string.Equals(line.Substring(0, separator).Trim(), key, StringComparison.OrdinalIgnoreCase))
                {
                    return line.Substring(separator + 1).Trim();
                }
            }

            return defaultValue;
        }
    }
}
