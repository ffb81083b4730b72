/*
 * Picks a fresh handler for each call by the file's extension, case-insensitively, falls back to
 * UnknownFileHandler, and subscribes the given status callback to it.
 */
using ValteTra.Core.Logging;
using ValteTra.Core.Processing;
using System;
using System.Collections.Generic;
using System.IO;

namespace ValteTra.Core.MessageProcessor.FileHandler
{
    public class FileHandlerFactory
    {
        private static readonly Dictionary<String, AbstractFileHandler> Filehandler = new Dictionary<string, AbstractFileHandler>();

        public static AbstractFileHandler Create(string filename, EventHandler<HandleBackgroundWorkEventArgs> onOutboundStatusChanged)
        {
            AbstractFileHandler result = null;

            var dict = new Dictionary<string, AbstractFileHandler>
            {
                {"hl7", new Hl7FileHandler()},
                {"job", new JobFileHandler()},
                {"ldt", new LdtFileHandler()},
            };

            // Path.GetExtension yields null only for a null path, which leaves the result null; a
            // name without an extension gives an empty string and so the unknown handler.
            if (Path.GetExtension(filename) is string f)
            {
                var lower = f.ToLowerInvariant();

                // Drops the leading dot, e.g. "A.HL7" gives ".hl7" and then "hl7".
                if (lower.Length > 0) lower = lower.Substring(1);

                result = dict.ContainsKey(lower) ? dict[lower] : new UnknownFileHandler();
            }

            if(onOutboundStatusChanged != null && result != null)
            {
                result.OnOutboundStatusChanged += onOutboundStatusChanged;
            }

            return result;
        }

        public static AbstractFileHandler Create(string filename)
        {
            return Create(filename, null);
        }
    }
}
