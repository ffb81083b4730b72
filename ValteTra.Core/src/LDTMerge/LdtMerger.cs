/*
 * Runs the LDT v2 merge, then the LDT v3 merge, on one source directory and returns both message
 * lists under heading lines, separated by an empty line. The v3 output file name comes from
 * FaFileName, and the target directory and existing-file callback are shared.
 */
using System.Collections.Generic;
using ValteTra.Core.Logging;

namespace ValteTra.Core.LDTMerge
{
    public class LdtMerger
    {
        private string _directory;
        private IMessengerLog _logger;

        public LdtMerger(string directory, IMessengerLog logger)
        {
            _directory = directory;
            _logger = logger;
        }

        public IEnumerable<string> InteractiveMerge(LdtV2Merger.InteractiveMergeArgs mergeArgs)
        {
            List<string> totalRet = new List<string>();

            var retV2 = new LdtV2Merger(_directory, _logger).InteractiveMerge(mergeArgs);

            totalRet.Add("=== LDT v2 ===");
            totalRet.AddRange(retV2);

            // The v3 constructor scans the .ldt files only now, after the v2 merge has run, so it
            // sees the directory as the v2 merge left it.
            var retV3 = new LdtV3Merger(_directory, _logger).InteractiveMerge(new LdtV3Merger.InteractiveMergeArgs
            {
                MergeFileName = mergeArgs.FaFileName,
                MergeTargetDirectory = mergeArgs.MergeTargetDirectory,
                OnFileAlreadyExistAction = mergeArgs.OnFileAlreadyExistAction,   
            });

            totalRet.Add("");
            totalRet.Add("=== LDT v3 ===");
            totalRet.AddRange(retV3);

            return totalRet.ToArray();
        }
    }
}
