/*
 * Splits a string into tokens one at a time. Next calls ReadToken, which reads one token starting
 * at position and moves position past it, and Next skips whitespace tokens while IgnoreWhiteSpace
 * is set. Position is the only state, so tokens come out strictly in order and cannot be rewound.
 */
using System;

namespace StringTokenizerSpace
{
	/// <summary>
	/// Splits a text into the tokens of TokenKind, one at each call of Next().
	/// </summary>
	public class StringTokenizer
	{
		private string data;
		private int position = 0;
		private bool ignoreWhiteSpace = false;
		/// <summary>
		/// Each character in this list is a token by itself, one per call. The '"' character never
		/// reaches this check, because quoted strings are read first.
		/// </summary>
		private char[] symbolChars = "=+-/,.*~!@#$%^&(){}[]:;<>?|\\'".ToCharArray();

		public StringTokenizer(string data)
		{
			this.data = data;
		}

		public bool IgnoreWhiteSpace
		{
			get
			{
				return ignoreWhiteSpace;
			}
			set
			{
				ignoreWhiteSpace = value;
			}
		}

		public Token Next()
		{
			Token token = ReadToken();
			while (ignoreWhiteSpace && token.Kind == TokenKind.WhiteSpace)
			{
				token = ReadToken();
			}
			return token;
		}

		private Token ReadToken()
		{
			// At the end of the text every call returns EOF with empty text and leaves position
			// where it is, so a loop can stop on EOF.
			if (position >= data.Length) return new Token(TokenKind.EOF, "");

			int start = position;
			char c = data[position++];
			TokenKind kind;
			// '\n' is an EOL token of its own, while '\r' counts as whitespace, so "\r\n" gives
			// WhiteSpace and then EOL.
			if (c == '\n')
			{
				kind = TokenKind.EOL;
			}
			else if (IsWhiteSpace(c))
			{
				while (position < data.Length && IsWhiteSpace(data[position])) position++;
				kind = TokenKind.WhiteSpace;
			}
			else if (char.IsDigit(c))
			{
				SkipDigits();
				// A '.' joins the number only when a digit follows it. "2.5" is one Number, "2."
				// gives Number "2" then Symbol ".", and "1.2.3" gives "1.2", "." and "3".
				if (position + 1 < data.Length && data[position] == '.' && char.IsDigit(data[position + 1]))
				{
					position++;
					SkipDigits();
				}
				kind = TokenKind.Number;
			}
			else if (char.IsLetter(c) || c == '_')
			{
				while (position < data.Length && (char.IsLetterOrDigit(data[position]) || data[position] == '_')) position++;
				kind = TokenKind.Word;
			}
			else if (c == '"')
			{
				while (position < data.Length && data[position] != '"') position++;
				if (position < data.Length) position++;
				kind = TokenKind.QuotedString;
			}
			else if (Array.IndexOf(symbolChars, c) >= 0)
			{
				kind = TokenKind.Symbol;
			}
			else
			{
				// Characters that fit no other class, such as '€', come out one per token.
				kind = TokenKind.Unknown;
			}
			return new Token(kind, data.Substring(start, position - start));
		}

		private bool IsWhiteSpace(char c)
		{
			return c == ' ' || c == '\t' || c == '\r';
		}

		private void SkipDigits()
		{
			while (position < data.Length && char.IsDigit(data[position])) position++;
		}
	}
}
