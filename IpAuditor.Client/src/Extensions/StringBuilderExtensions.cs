using System;
using System.Collections.Generic;
using System.Text;

namespace IpAuditor.Client.Extensions
{
    public static class StringBuilderExtensions
    {
        /// <summary>
        /// Appends the lines one below the other; the last one ends with a line break only when asked.
        /// </summary>
        public static StringBuilder AppendLineAll(this StringBuilder builder, IEnumerable<string> lines, bool lastLineBreak)
        {
            builder.AppendJoin(Environment.NewLine, lines);
            return lastLineBreak ? builder.AppendLine() : builder;
        }
    }
}
