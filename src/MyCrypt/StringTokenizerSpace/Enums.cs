namespace StringTokenizerSpace
{
	/// <summary>
	/// All the token kinds that are recognized by the scanner.
	/// </summary>
	public enum TokenKind 
	{
		/// <summary>
		/// When a token kind is Unknown it means we did not find a 
		/// specific rule.
		/// </summary>
		Unknown, 
		/// <summary>
		/// Specifies that the token is a word.
		/// </summary>
		Word, 
		/// <summary>
		/// Specifies that the token is a number
		/// </summary>
		Number, 
		/// <summary>
		/// Specifies that the token is a quoted string.
		/// </summary>
		QuotedString, 
		/// <summary>
		/// Specifies that the token is a whitespace.
		/// e.g. ' ', '\t', '\r' etc..
		/// </summary>
		WhiteSpace, 
		/// <summary>
		/// Specifies that the token is a Symbol.
		/// </summary>
		Symbol, 
		/// <summary>
		/// Specifies that the token is an EOL returned by the scanner
		/// </summary>
		EOL, 
		/// <summary>
		/// Specifies that the token is an end of file
		/// </summary>
		EOF,
	}
}
