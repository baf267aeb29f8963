namespace StringTokenizerSpace
{
	/// <summary>
	/// One token of the text: its kind and the text it stands for.
	/// </summary>
	public class Token
	{
		/// <summary>
		/// Fixed at construction; value is the exact text the token covers.
		/// </summary>
		private TokenKind kind;
		private string value;

		public Token(TokenKind kind, string value)
		{
			this.kind = kind;
			this.value = value;
		}

		public TokenKind Kind
		{
			get
			{
				return kind;
			}
		}

		public string Value
		{
			get
			{
				return value;
			}
		}
	}
}
