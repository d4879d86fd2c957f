/*
 * Produces the token sequence for one value with optional layout around it, always in the order
 * newline, space, indent, value, trailing space.
 */
using System;
using System.Collections.Generic;

namespace Scripting.Formatting
{
    public class ValueFormattingRule
    {
        public string Value { get; set; }

        public bool NewLine { get; set; }

        public bool SpaceBefore { get; set; }

        public bool SpaceAfter { get; set; }

        public bool Indent { get; set; }

        private string Space
        {
            get { return " "; }
        }

        private string Tab
        {
            get { return @"    "; }
        }

        /// <summary>
        /// Yields tokens lazily: with NewLine and Indent set, "x" gives [newline, four spaces,
        /// "x"]; with no flags set, only ["x"].
        /// </summary>
        public IEnumerable<string> Format(string value)
        {
            if(NewLine)
            {
                yield return Environment.NewLine;
            }

            if (SpaceBefore)
            {
                yield return Space;
            }

            if (Indent)
            {
                yield return Tab;
            }

            yield return value;

            if (SpaceAfter)
            {
                yield return Space;
            }
        }
    }
}
