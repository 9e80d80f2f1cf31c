/*
 * Static wrappers around the .NET Regex class that take the pattern first and the input second,
 * the reverse of Regex's own argument order. Overloads without options match case-insensitively.
 * The list-returning Match walks every successive match. ReplaceRegExpr turns any exception from
 * the regex engine into returning the input unchanged.
 */
using System;
using System.Text.RegularExpressions;
using System.Collections.Generic;

namespace Functions
{
	public class RE
	{
		public RE()
		{
		}

		public static bool Match(string ATemplate,string AInput)
		{
			return Regex.IsMatch(AInput,ATemplate, RegexOptions.IgnoreCase);
		}

		public static bool Match(string ATemplate,string AInput, RegexOptions opt)
		{
			return Regex.IsMatch(AInput,ATemplate, opt);
		}

		public static bool Match(string ATemplate, string AInput, out List<string> matches, RegexOptions opt)
		{
			Match m=Regex.Match(AInput,ATemplate, opt);
			bool r=m.Success;
			matches = new List<string>();
			// The first entry is the first match's text; each group of every match then adds its
			// captures, or "" when it captured nothing.
			if (r) matches.Add(m.Value);
			// Group 0 (the whole match) is added only once, before the loop, so the group loop
			// starts at 1. Example: pattern "(a)(b)?" over "a a" gives ["a","a","","a",""].
			while(m.Success)
			{
				for(int i=1;i<m.Groups.Count;i++)
				{
					CaptureCollection cc=m.Groups[i].Captures;
					if (cc.Count > 0)
					{
						for (int j=0; j < cc.Count; j++)
						{
							matches.Add(cc[j].Value);
						}
					}
					else
					{
						matches.Add("");
					}
				}
				m=m.NextMatch();
			}
			// The result reports only whether the first match succeeded; the list is never null
			// and stays empty when nothing matched.
			return r;
		}

		public static bool Match(string ATemplate, string AInput, out List<string> matches)
		{
			return Match(ATemplate, AInput, out matches, RegexOptions.IgnoreCase);
		}

		public static string ReplaceRegExpr(string ATemplate,string AReplace,string AString,RegexOptions opt)
		{
			try
			{
				return Regex.Replace(AString,ATemplate,AReplace,opt);
			}
			catch
			{
				return AString;
			}
		}

		public static string ReplaceRegExpr(string ATemplate,string AReplace,string AString)
		{
			return ReplaceRegExpr(ATemplate,AReplace,AString,RegexOptions.IgnoreCase);
		}

		public static string[] SplitRegExpr(string ATemplate,string AString)
		{
			// Unlike the other defaults, splitting uses no options and is therefore
			// case-sensitive.
			return Regex.Split(AString,ATemplate);
		}


	}
}
