using Newtonsoft.Json;
using System;
using System.Drawing;
namespace DradeVio.Welrevel.Libs.Infrastructure.DTO
{
	/// <summary>
	/// Saved under the JSON name "WelrevelFont"; changing it would affect how stored files are
	/// matched.
	/// </summary>
	[JsonObject("WelrevelFont")]
    public class WelrevelFontDTO_V1 : IWelrevelFontDTO, IWelrevelSerializable
    {
		/// <summary>
		/// Holds an empty string and is not read anywhere in this class.
		/// </summary>
		private static readonly string DefaultFont = string.Empty;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public WelrevelFontDTO_V1(string fontFamily, FontStyle fontStyle, float fontSize)
		{
			FontFamily = fontFamily;
			FontStyle  = fontStyle;
			FontSize   = fontSize;
			// Version is fixed at 1 and is not written to JSON, so stored data carries no version.
			Version    = 1;
		}

		/// <summary>
		/// フォント名
		/// </summary>
		[JsonProperty("FontFamily")]
		public string FontFamily { get; set; }


		/// <summary>
		/// フォント枠
		/// </summary>
		[JsonProperty("FontStyle")]
		public FontStyle FontStyle { get; set; }

		/// <summary>
		/// フォントサイズ
		/// </summary>
		[JsonProperty("FontSize")]
		public float FontSize { get; set; }

		/// <summary>
		/// バージョン番号
		/// </summary>
		[JsonIgnore]
		public int Version { get; }
	}
}
