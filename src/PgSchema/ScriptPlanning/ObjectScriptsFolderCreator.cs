/*
 * Writes one SQL create script per database object of a single kind into a folder tree. The
 * constructor takes three things: a getter that lists object creators from a catalog for the
 * chosen schema names, a function that maps each built object to a relative subfolder, and a
 * progress message. Create reports the message once, then handles every creator in turn: it builds
 * the object, picks or creates its folder, turns the object into a create statement using the
 * scripting options, formats it and saves it as <name>.sql. Before saving, it checks that the file
 * path stays inside that folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Catalogs;
using Comparison.Comparers;
using DatabaseObjects;
using Scripting.Formatting;

namespace ScriptPlanning
{
    public class ObjectScriptsFolderCreator<T>
        :IObjectScriptsFolderCreator
        where T:INameable
    {
        public ObjectScriptsFolderCreator(
            Func<PgCatalog, List<string>, List<DatabaseObjectCreator<T>>> objectsGetter,
            Func<INameable, string> objectDirectoryGetter,
            string progressMessage = "")
        {
            ObjectsGetter = objectsGetter;
            ObjectDirectoryGetter = objectDirectoryGetter;
            ProgressMessage = progressMessage;
        }

        private Func<PgCatalog, List<string>, List<DatabaseObjectCreator<T>>> ObjectsGetter { get; }
        private Func<INameable, string> ObjectDirectoryGetter { get; }
        private string ProgressMessage { get; } 

        public void Create(PgCatalog pgCatalog,  ScriptsFolderOptions scriptsFolderOptions, DirectoryInfo outputDirectory, Action<string> progressReporter)
        {
            // A null reporter becomes a no-op, so the Invoke calls below need no null checks.
            progressReporter = progressReporter ?? (s => {  });
            progressReporter.Invoke(ProgressMessage);
            var objectCreators = ObjectsGetter.Invoke(pgCatalog, scriptsFolderOptions.SchemaNames);
            // One script creator and one formatter are shared by every object written in this
            // call.
            var createScriptCreator = new PgCreateScriptCreator();
            var formatter = new PgScriptFormatter();
            objectCreators.ForEach(objectCreator =>
            {
                var obj = objectCreator.CreateObject();
                var dir = ObjectDirectoryGetter(obj);
                // A blank folder name puts the file directly in outputDirectory. Otherwise
                // CreateSubdirectory builds every missing level of a nested path such as
                // schemas/public/tables, and just returns the folder if it already exists.
                var objDir = string.IsNullOrWhiteSpace(dir) ? outputDirectory : outputDirectory.CreateSubdirectory(dir);

                var scriptStatement = createScriptCreator.CreateChangeScript(scriptsFolderOptions.ScriptingOptions, obj);
                var script = formatter.Format(scriptStatement);
                // File.WriteAllText replaces an existing file, so a later object with the same
                // name in the same folder takes its place.
                File.WriteAllText(GetPathInsideDirectory(objDir, $"{obj.Name}.sql"), script);
            });
        }

        private static string GetPathInsideDirectory(DirectoryInfo baseDirectory, string relativePath)
        {
            var basePath = Path.GetFullPath(baseDirectory.FullName);
            var fullPath = Path.GetFullPath(Path.Combine(basePath, relativePath));
            // The trailing separator matters: with base /out, the path /outer/a.sql would pass a
            // plain /out prefix test but fails against /out/.
            var prefix = Path.EndsInDirectorySeparator(basePath) ? basePath : basePath + Path.DirectorySeparatorChar;
            if (!fullPath.StartsWith(prefix, StringComparison.Ordinal))
                throw new InvalidOperationException($"The path '{relativePath}' is not inside the directory '{basePath}'.");
            return fullPath;
        }
    }
}
