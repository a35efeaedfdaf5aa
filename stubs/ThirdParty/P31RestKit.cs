// Stand-in for the Prime31 plugin runtime's utility namespace (P31RestKit.Util), which the game
// imports for one dictionary extension: ToStringFull writes a dictionary out with its nested
// dictionaries and lists, for the log.
using System.Collections;
using System.Text;

namespace P31RestKit.Util
{
	public static class DictionaryExtensions
	{
		public static string ToStringFull(this IDictionary dict)
		{
			var sb = new StringBuilder();
			AppendDictionary(sb, dict);
			return sb.ToString();
		}

		static void AppendDictionary(StringBuilder sb, IDictionary dict)
		{
			sb.Append('{');
			bool first = true;
			foreach (DictionaryEntry e in dict)
			{
				sb.Append(first ? "" : ", ").Append(e.Key).Append(": ");
				Append(sb, e.Value);
				first = false;
			}
			sb.Append('}');
		}

		static void Append(StringBuilder sb, object value)
		{
			if (value is IDictionary dict)
			{
				AppendDictionary(sb, dict);
			}
			else if (value is IList list && !(value is string))
			{
				sb.Append('[');
				for (int i = 0; i < list.Count; i++)
				{
					sb.Append(i > 0 ? ", " : "");
					Append(sb, list[i]);
				}
				sb.Append(']');
			}
			else
			{
				sb.Append(value == null ? "null" : value.ToString());
			}
		}
	}
}
