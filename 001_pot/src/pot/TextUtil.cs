/*
 * Escapes text character by character through a StringBuilder, for embedding in hand-built JSON
 * strings (JsonText) or in SQL literals (SqlText).
 */
using System.Text;

namespace pot {
public static class TextUtil
{
    /// <summary>
    /// Escapes double quote, backslash, slash, tab, newline and backspace, and drops carriage
    /// returns, so a CR LF pair becomes backslash followed by n. All other characters, including
    /// other control characters, are copied unchanged.
    /// </summary>
    public static string JsonText(string text) {
        StringBuilder builder = new StringBuilder();
        foreach(char c in text) {
            switch(c) {
            case '\"':
                builder.Append("\\\"");
                break;

            case '\\':
                builder.Append("\\\\");
                break;

            case '/':
                builder.Append("\\/");
                break;

            case '\t':
                builder.Append("\\t");
                break;

            case '\r':
                break;

            case '\n':
                builder.Append("\\n");
                break;

            case '\b':
                builder.Append("\\b");
                break;

            default:
                builder.Append(c);
                break;
            }
        }
        return builder.ToString();
    }

    /// <summary>
    /// Doubles single quotes, so it's becomes it''s, and puts a backslash before percent. Double
    /// quotes are kept as they are, and the remaining cases match JsonText.
    /// </summary>
    public static string SqlText(string text) {
        StringBuilder builder = new StringBuilder();
        foreach(char c in text) {
            switch (c) {
            case '\'':
                builder.Append("''");
                break;

            case '\"':
                builder.Append("\"");
                break;

            case '\\':
                builder.Append("\\\\");
                break;

            case '/':
                builder.Append("\\/");
                break;

            case '\t':
                builder.Append("\\t");
                break;

            case '\r':
                break;

            case '\n':
                builder.Append("\\n");
                break;

            case '\b':
                builder.Append("\\b");
                break;

            case '%':
                builder.Append("\\%");
                break;

            default:
                builder.Append(c);
                break;
            }
        }
        return builder.ToString();
    }
}

}
