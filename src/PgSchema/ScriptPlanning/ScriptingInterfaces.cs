/*
 * Declares the contracts for turning database objects into script statements and for producing a
 * scripts folder from a catalog into an output directory.
 */
using System;
using System.IO;
using Catalogs;
using DatabaseObjects;
using Scripting.Statements.Create.Table;

namespace ScriptPlanning
{
    /// <summary>Scripts the objects of one type; answers null for any other object.</summary>
    public interface ICreateObjectScripter
    {
        ScriptStatement GetScript(INameable objectToScript);
    }

    public interface ICreateScriptCreator
    {
        /// <summary>
        /// Unlike GetScript, the scripting options are passed per call.
        /// </summary>
        ScriptStatement CreateChangeScript(ScriptingOptions scriptingOptions, INameable objectToScript);
    }

    public interface IObjectScriptsFolderCreator
    {
        void Create(PgCatalog pgCatalog, ScriptsFolderOptions scriptsFolderOptions, DirectoryInfo outputDirectory, Action<string> progressReporter);
    }
}
