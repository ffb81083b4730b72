using System;

namespace ValteTra.Core.Logging
{
    /// <summary>
    /// Every method defaults to LogModule.Global with empty import and export names, so callers
    /// pass these only to tag an entry.
    /// </summary>
    public interface IMessengerLog
    {
        /// <summary>Eintrag ins Fehler-Log schreiben (h.log)</summary>
        void Error(string msg, LogModule modul = LogModule.Global, string import = "", string export = "");

        /// <summary>Eintrag ins Fehler-Log schreiben (h.log)</summary>
        void Error(Exception exception, LogModule modul = LogModule.Global, string import = "", string export = "");

        /// <summary>Eintrag ins Info-Log schreiben (i.log)</summary>
        void Info(string msg, LogModule modul = LogModule.Global, string import = "", string export = "");

        /// <summary>Eintrag ins Debug / Ablaufprotokoll (l.log)</summary>
        void Debug(string msg, LogModule modul = LogModule.Global, string import = "", string export = "");

        //Schreibt in das update logg
        void Update(string msg, LogModule modul = LogModule.Global, string import = "", string export = "");
    }

    public enum LogModule
    {
        Scan,
        OrderEntry,
        MsgProc,
        FsWatch,
        BcRename,
        Startup,
        Email,
        Ldtmerge,
        RestSrv,
        Config,
        /// <summary>
        /// Global is the default module of every log method. Reordering members changes their
        /// numeric values.
        /// </summary>
        Global,
        Update,
        Dlmp,
        Process,
        Service,
        GENERAL,
        ANFO,
        ModIm,
        CoreModuleTableExternalUser
    };
}
