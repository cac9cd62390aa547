// Stand-in for the m0sa.net.WPF-BB.Parser library, which is not served by any package registry.
// It holds only the member that WorkplaceAngel uses: a control that shows a BBCode text as
// formatted text. It renders [b], [i] and [u] (nested as in the text) and line breaks.
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace m0sa.net.WPFBB.Parser
{
    public class Parser : TextBlock
    {
        private static readonly Regex BBTag = new Regex(@"\[(/?)([biu])\]", RegexOptions.IgnoreCase);

        private string bbCode = "";

        public Parser()
        {
            TextWrapping = TextWrapping.Wrap;
        }

        public string BBCode
        {
            get { return bbCode; }
            set
            {
                bbCode = value ?? "";
                Inlines.Clear();
                int bold = 0, italic = 0, underline = 0;
                int position = 0;
                foreach (Match tag in BBTag.Matches(bbCode))
                {
                    AddText(bbCode.Substring(position, tag.Index - position), bold > 0, italic > 0, underline > 0);
                    position = tag.Index + tag.Length;
                    int change = tag.Groups[1].Value == "/" ? -1 : 1;
                    switch (tag.Groups[2].Value.ToLowerInvariant())
                    {
                        case "b": bold += change; break;
                        case "i": italic += change; break;
                        case "u": underline += change; break;
                    }
                }
                AddText(bbCode.Substring(position), bold > 0, italic > 0, underline > 0);
            }
        }

        private void AddText(string text, bool bold, bool italic, bool underline)
        {
            string[] lines = text.Replace("\r\n", "\n").Split('\n');
            for (int i = 0; i < lines.Length; i++)
            {
                if (i > 0) Inlines.Add(new LineBreak());
                if (lines[i] == "") continue;
                Run run = new Run(lines[i]);
                if (bold) run.FontWeight = FontWeights.Bold;
                if (italic) run.FontStyle = FontStyles.Italic;
                if (underline) run.TextDecorations = System.Windows.TextDecorations.Underline;
                Inlines.Add(run);
            }
        }
    }
}
