// Small working replacement for the Arabic support library that FPLocalization calls, not that
// library: it shapes Arabic letters into their presentation forms and puts the text in visual order
// for drawing from left to right.
using System.Collections.Generic;
using System.Linq;

namespace ArabicSupport
{
    public static class ArabicFixer
    {
        public static string Fix(string str)
        {
            return Fix(str, false, false);
        }

        // showTashkeel keeps the vowel marks; useHinduNumbers writes 0-9 as Arabic-Indic digits.
        public static string Fix(string str, bool showTashkeel, bool useHinduNumbers)
        {
            if (!str.Any(c => Forms(c) > 0)) return str;
            var clusters = new List<string>();
            for (int i = 0; i < str.Length; i++)
            {
                char c = str[i];
                if (IsTashkeel(c))
                {
                    if (showTashkeel && clusters.Count > 0) clusters[clusters.Count - 1] += c;
                    continue;
                }
                if (useHinduNumbers && c >= '0' && c <= '9') c = (char)(c - '0' + 0x0660);
                if (Forms(c) > 0)
                {
                    int prev = Neighbour(str, i, -1), next = Neighbour(str, i, 1);
                    bool joinsPrev = Forms(c) > 1 && prev >= 0 && JoinsNext(str[prev]);
                    int lamAlef = c == '\u0644' && next >= 0 ? "\u0622\u0623\u0625\u0627".IndexOf(str[next]) : -1;
                    if (lamAlef >= 0)
                    {
                        c = (char)(0xFEF5 + 2 * lamAlef + (joinsPrev ? 1 : 0));
                        i = next;
                    }
                    else
                    {
                        bool joinsNext = JoinsNext(c) && next >= 0 && (Forms(str[next]) > 1 || str[next] == '\u0640');
                        c = Shape(c, joinsPrev ? (joinsNext ? 3 : 1) : (joinsNext ? 2 : 0));
                    }
                }
                clusters.Add(c.ToString());
            }
            // Right to left: the whole line turns round, then each run of Latin letters and digits turns back.
            clusters.Reverse();
            for (int i = 0; i < clusters.Count; i++)
            {
                if (!IsLeftToRight(clusters[i][0])) continue;
                int end = i;
                for (int j = i + 1; j < clusters.Count && !IsArabic(clusters[j][0]); j++)
                    if (IsLeftToRight(clusters[j][0])) end = j;
                clusters.Reverse(i, end - i + 1);
                i = end;
            }
            return string.Concat(clusters);
        }

        static bool IsTashkeel(char c) { return c >= '\u064B' && c <= '\u0652'; }

        static bool IsArabic(char c) { return !char.IsDigit(c) && (c >= '\u0600' && c <= '\u06FF' || c >= '\uFB50' && c <= '\uFEFF'); }

        static bool IsLeftToRight(char c) { return char.IsDigit(c) || char.IsLetter(c) && !IsArabic(c); }

        static bool JoinsNext(char c) { return Forms(c) == 4 || c == '\u0640'; }

        static int Neighbour(string str, int i, int step)
        {
            do i += step; while (i >= 0 && i < str.Length && IsTashkeel(str[i]));
            return i < str.Length ? i : -1;
        }

        // How many presentation forms a letter has: 4 for letters that join on both sides, 2 for those
        // that join only the letter before, 1 for hamza, 0 for anything else.
        static int Forms(char c)
        {
            if (c == '\u0621') return 1;
            if (c < '\u0622' || c > '\u064A' || c > '\u063A' && c < '\u0641') return 0;
            return "\u0622\u0623\u0624\u0625\u0627\u0629\u062F\u0630\u0631\u0632\u0648\u0649".IndexOf(c) >= 0 ? 2 : 4;
        }

        // The Arabic Presentation Forms-B block lists each letter's isolated, final, initial and
        // medial forms in turn, from hamza at U+FE80.
        static char Shape(char c, int form)
        {
            int code = 0xFE80;
            for (char l = '\u0621'; l < c; l++) code += Forms(l);
            return (char)(code + form);
        }
    }
}
