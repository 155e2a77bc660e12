/*
 * Parses sitef-replay.log, split into blocks at a dashed separator line, into key/value groups
 * that CliSiTefReplay hands out one per ContinuaFuncaoSiTefInterativo call. The first two blocks
 * are dropped, and only blocks containing "Recebido" become groups. Groups are served in order and
 * wrap around after the last one. State is static and shared, so
 * MountListOfGroupOfParametersForReplay must run before GetNextGroupOfParametersForReplay.
 */
using TalbeDex.Integrator.Core.Attributes;
using log4net;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace TalbeDex.Integrator.DalsaTra
{
    public static class CliSiTefReplayLoader
    {
        private const string FILE_NAME_REPLAY = "sitef-replay.log";
        private static List<Dictionary<string, string>> listOfGroupOfParametersForReplay = null;
        private static int index;

        public static Dictionary<string, string> GetNextGroupOfParametersForReplay()
        {
            // Post-increments and then wraps. With 3 groups, calls return group 0, 1, 2 and then 0
            // again, because index resets once it passes the last position. An empty list makes
            // the indexer throw.
            var group = listOfGroupOfParametersForReplay[index++];
            if (index > listOfGroupOfParametersForReplay.Count - 1)
                index = 0;
            return group;
        }

        /// <summary>
        /// Strips surrounding parentheses: "(12)" has ')' at 3, so Substring(1, 2) gives "12". Text
        /// after the first ')' is lost, a value not starting with '(' passes through, and a '('
        /// with no ')' makes Substring throw.
        /// </summary>
        private static string AdjustParameter(string value)
        {
            if (value.StartsWith("("))
            {
                var index = value.IndexOf(")");
                value = value.Substring(1, index - 1);
            }
            return value;
        }

        /// <summary>
        /// Turns one block's lines into a dictionary. Once a buffer key is seen, every later line
        /// is added to the buffer text, so buffer has to be the last field of a block.
        /// </summary>
        private static Dictionary<string, string> GetGroupOfParameters(List<string> lines)
        {
            var aux = new StringBuilder();
            var dictionary = new Dictionary<string, string>();

            foreach (var item in lines)
            {
                if (aux.Length > 0)
                {
                    // Continuation lines are joined with no separator, because the earlier split
                    // removed the line breaks.
                    aux.Append(item);
                    continue;
                }

                // Normalising " = " to "=" lets the splits below separate keys from values.
                var line0 = item.Replace(" = ", "=");
                if (line0.Contains("="))
                {
                    // A tamMinimo line holds several space-separated pairs, so "tamMinimo=(0)
                    // tamMaximo=(20)" adds tamMinimo "0" and tamMaximo "20".
                    if (line0.StartsWith("tamMinimo"))
                    {
                        var withoutSpaces = line0.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);
                        foreach (var withoutSpace in withoutSpaces)
                        {
                            var key_value = withoutSpace.Split(new string[] { "=" }, StringSplitOptions.RemoveEmptyEntries);
                            dictionary.Add(key_value[0], AdjustParameter(key_value[1]));
                        }
                    }
                    else
                    {
                        // Splits at the first '=' only, so a value may itself contain '='.
                        var key_value = line0.Split(new string[] { "=" }, 2, StringSplitOptions.RemoveEmptyEntries);
                        if (key_value[0].Contains("buffer"))
                        {
                            // An empty buffer value is stored as a single NUL marker, so the
                            // buffer key is still emitted.
                            if (key_value.Length > 1)
                                aux.Append(key_value[1]);
                            else
                                aux.Append("\0");
                        }
                        else
                        {
                            // A key with no value maps to an empty string, and a repeated key in
                            // one block makes Dictionary.Add throw.
                            if (key_value.Length > 1)
                                dictionary.Add(key_value[0], AdjustParameter(key_value[1]));
                            else
                                dictionary.Add(key_value[0], "");
                        }
                    }
                }
            }

            if (aux.Length > 0)
            {
                // Non-empty buffer text gets a terminating NUL, so "ABC" becomes "ABC\0"; the lone
                // NUL marker is kept as is rather than doubled.
                if (aux.Length > 1 || aux[0] != '\0')
                    dictionary.Add("buffer", aux.ToString() + "\0");
                else
                    dictionary.Add("buffer", aux.ToString());
            }

            return dictionary;
        }

        private static Dictionary<string, string> GetInitialGroupOfParameters(string iniciaFuncao)
        {
            var lines = iniciaFuncao.Split(new string[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries).ToList();

            return GetGroupOfParameters(lines);
        }

        private static List<Dictionary<string, string>> GetListOfGroupOfParameters(List<string> lines)
        {
            var dictionaries = new List<Dictionary<string, string>>();

            foreach (var line in lines)
            {
                var innerLines = line.Split(new string[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries).ToList();

                var dictionary = GetGroupOfParameters(innerLines);
                dictionaries.Add(dictionary);
            }

            return dictionaries;
        }

        private static List<string> GetListOfGroupOfParametersFromLogFile(string pathFileName)
        {
            var text = System.IO.File.ReadAllText(pathFileName);
            // StringSplitOptions.None keeps empty pieces, so block positions follow the separators
            // in the file.
            var innerParameters = text.Split(new string[] { "--------------------------------" }, StringSplitOptions.None);

            return innerParameters.ToList();
        }

        public static void MountListOfGroupOfParametersForReplay()
        {
            // The file is opened by a relative name, so it is resolved against the current working
            // directory.
            var lines = GetListOfGroupOfParametersFromLogFile(FILE_NAME_REPLAY);
            var initialGroup = GetInitialGroupOfParameters(lines[0]);
            // A file that splits into fewer than two blocks makes RemoveRange throw.
            lines.RemoveRange(0, 2);

            var linesResponses = lines.Where(x => x.Contains("Recebido")).ToList();

            listOfGroupOfParametersForReplay = GetListOfGroupOfParameters(linesResponses);
            // Resetting index makes the next group served the first one.
            index = 0;
        }
    }
}
