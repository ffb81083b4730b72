using System;
using ValteTra.Core.Logging;

namespace Messenger.UpdateScripts
{
    /// <summary>
    /// A one-shot data migration run at startup. DoUpdate runs ExecuteUpdate only while
    /// UpdateConditions holds, so a finished script is skipped on later starts.
    /// </summary>
    public abstract class AUpdateScript
    {
        protected abstract bool ExecuteUpdate();

        public abstract bool UpdateConditions();

        public abstract string GetScriptDescription();

        protected void WriteUpdateLog(string message)
        {
            LogSingleton.Instance.Update(GetType().Name + ": " + message, LogModule.Update);
        }

        /// <summary>
        /// A failing script is logged and reported as false, so the scripts after it still run.
        /// </summary>
        public bool DoUpdate()
        {
            try
            {
                if (!UpdateConditions())
                {
                    return false;
                }

                WriteUpdateLog("start: " + GetScriptDescription());
                var result = ExecuteUpdate();
                WriteUpdateLog("end: " + (result ? "done" : "nothing done"));
                return result;
            }
            catch (Exception ex)
            {
                WriteUpdateLog("failed: " + ex.Message + Environment.NewLine + ex.StackTrace);
                return false;
            }
        }
    }
}
