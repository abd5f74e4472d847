// Stands in for the ArabicSupport plug-in (ArabicFixer): shapes Arabic text for a display that only
// draws left to right, from Unicode's Arabic joining rules and presentation forms (FE70-FEFC).
using System.Collections.Generic;
using System.Text;

namespace ArabicSupport
{
	public static class ArabicFixer
	{
		public static string Fix(string str)
		{
			return Fix(str, true, false);
		}

		public static string Fix(string str, bool showTashkeel, bool useHinduNumbers)
		{
			if (str == null || !HasArabic(str))
			{
				return str;
			}
			string[] lines = str.Split('\n');
			for (int i = 0; i < lines.Length; i++)
			{
				lines[i] = ToDisplayOrder(Shape(lines[i], showTashkeel, useHinduNumbers));
			}
			return string.Join("\n", lines);
		}

		static bool HasArabic(string s)
		{
			foreach (char c in s)
			{
				if (c >= '\u0600' && c <= '\u06FF')
				{
					return true;
				}
			}
			return false;
		}

		// Isolated form of each letter from U+0621; its final, initial and medial forms follow it
		// (right-joining letters have only isolated and final). 0 = no form (kept as it is).
		static readonly int[] isolated = {
			0xFE80, 0xFE81, 0xFE83, 0xFE85, 0xFE87, 0xFE89, 0xFE8D, 0xFE8F, 0xFE93, 0xFE95, // 0621-062A
			0xFE99, 0xFE9D, 0xFEA1, 0xFEA5, 0xFEA9, 0xFEAB, 0xFEAD, 0xFEAF, 0xFEB1, 0xFEB5, // 062B-0634
			0xFEB9, 0xFEBD, 0xFEC1, 0xFEC5, 0xFEC9, 0xFECD, 0, 0, 0, 0, 0,                 // 0635-063F
			0, 0xFED1, 0xFED5, 0xFED9, 0xFEDD, 0xFEE1, 0xFEE5, 0xFEE9, 0xFEED, 0xFEEF, 0xFEF1 // 0640-064A
		};

		// 'D' joins both sides, 'R' only to the letter before it, 'C' (tatweel) causes joins, 'U' none.
		static char Joining(char c)
		{
			if (c == '\u0640')
			{
				return 'C';
			}
			if (c < '\u0621' || c > '\u064A' || isolated[c - 0x0621] == 0)
			{
				return 'U';
			}
			if (c == '\u0621')
			{
				return 'U';
			}
			return "\u0622\u0623\u0624\u0625\u0627\u0629\u062F\u0630\u0631\u0632\u0648\u0649".IndexOf(c) >= 0 ? 'R' : 'D';
		}

		static bool IsTashkeel(char c)
		{
			return c >= '\u064B' && c <= '\u0652';
		}

		// Lam-alef ligature of each alef (madda, hamza above, hamza below, plain); final form is +1.
		static int LamAlef(char alef)
		{
			switch (alef)
			{
				case '\u0622': return 0xFEF5;
				case '\u0623': return 0xFEF7;
				case '\u0625': return 0xFEF9;
				case '\u0627': return 0xFEFB;
			}
			return 0;
		}

		static string Shape(string s, bool showTashkeel, bool useHinduNumbers)
		{
			StringBuilder letters = new StringBuilder();
			foreach (char c in s)
			{
				if (showTashkeel || !IsTashkeel(c))
				{
					letters.Append(c >= '0' && c <= '9' && useHinduNumbers ? (char)(c - '0' + 0x0660) : c);
				}
			}
			string t = letters.ToString();
			StringBuilder res = new StringBuilder();
			for (int i = 0; i < t.Length; i++)
			{
				char c = t[i];
				char type = Joining(c);
				if (type != 'D' && type != 'R')
				{
					res.Append(c == '\u0621' ? '\uFE80' : c);
					continue;
				}
				int p = i - 1;
				while (p >= 0 && IsTashkeel(t[p])) p--;
				int n = i + 1;
				while (n < t.Length && IsTashkeel(t[n])) n++;
				bool joinsBefore = p >= 0 && (Joining(t[p]) == 'D' || Joining(t[p]) == 'C');
				char next = n < t.Length ? t[n] : '\0';
				int lig = c == '\u0644' ? LamAlef(next) : 0;
				if (lig != 0)
				{
					res.Append((char)(lig + (joinsBefore ? 1 : 0)));
					res.Append(t, i + 1, n - i - 1);
					i = n;
					continue;
				}
				bool joinsAfter = type == 'D' && (Joining(next) == 'D' || Joining(next) == 'R' || Joining(next) == 'C');
				int form = joinsBefore ? (joinsAfter ? 3 : 1) : (joinsAfter ? 2 : 0);
				res.Append((char)(isolated[c - 0x0621] + form));
			}
			return res.ToString();
		}

		// Reverses the line, each letter keeping its harakat after it, then puts each run of Latin
		// letters and digits back in its own order.
		static string ToDisplayOrder(string s)
		{
			List<string> r = new List<string>();
			foreach (char c in s)
			{
				if (IsTashkeel(c) && r.Count > 0)
				{
					r[r.Count - 1] += c;
				}
				else
				{
					r.Add(c.ToString());
				}
			}
			r.Reverse();
			int start = 0;
			while (start < r.Count)
			{
				int end = start;
				while (end < r.Count && IsLtr(r[end][0])) end++;
				r.Reverse(start, end - start);
				start = end > start ? end : start + 1;
			}
			return string.Concat(r);
		}

		static bool IsLtr(char c)
		{
			return char.IsDigit(c) || (c < '\u0250' && char.IsLetter(c));
		}
	}
}
