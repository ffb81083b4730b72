// Part of the stand-ins for the outside programs that the code starts by path (gsbatchprintc.exe,
// pdftoxml.exe): the code names them with backslashes, which Mono maps for file access but not for the
// folder it loads an exe's libraries from, so their libraries (PdfPig) are looked up beside the exe.
using System;
using System.IO;
using System.Reflection;

internal static class BesideExe
{
    public static void LoadLibrariesFromHere()
    {
        var folder = Path.GetDirectoryName(Path.GetFullPath(Assembly.GetEntryAssembly().Location));
        AppDomain.CurrentDomain.AssemblyResolve += (sender, e) =>
        {
            var file = Path.Combine(folder, new AssemblyName(e.Name).Name + ".dll");
            return File.Exists(file) ? Assembly.LoadFrom(file) : null;
        };
    }
}
