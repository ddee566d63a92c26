using System;

namespace DradeVio.Welrevel.Libs.Infrastructure.Exceptions
{
	/// <summary>
	/// Raised when a file's extension is not the one expected; carries both extensions so the
	/// handler can report them.
	/// </summary>
	public class FileExtensionDifferentApplicationException : WelrevelApplicationException
	{
		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="message">例外メッセージ</param>
		/// <param name="actual">指定された拡張子</param>
		/// <param name="expected">期待する拡張子</param>
		/// <param name="idString">Exception ID</param>
		public FileExtensionDifferentApplicationException(string message, string actual, string expected, string idString = "") :
			base(message, idString)
		{
			// Extensions are stored as given, with no normalising of case or leading dot.
			this.Actual = actual;
			this.Expected = expected;
		}

		/// <summary>
		/// 期待するファイルの拡張子
		/// </summary>
		public string Expected { get; }

		/// <summary>
		/// 指定されたファイルの拡張子
		/// </summary>
		public string Actual { get; }
	}
}
