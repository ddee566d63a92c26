using System.Text.RegularExpressions;

namespace DradeVio.Welrevel.Libs.Sensor.Validator
{
    /// <summary>
    ///  入力文字の検証用クラス
    /// </summary>
    public class SensorTextValidator : ITextValidator
    {
        /// <summary>
        /// Always anchored as ^(?:pattern)*$, so the whole input must be made of matches of the
        /// pattern: for a character class, every character must be in it. Empty input matches.
        /// </summary>
        public string TextPattern { get { return _textPattern; } }

        #region ITextValidator実装

        public SensorTextValidator()
        {
            _errorMessage = "Invalid";
            // Default pattern accepts any run of printable ASCII characters (space to tilde).
            _textPattern = string.Format("^(?:{0})*$", "[\x20-\x7E]");
        }
        public SensorTextValidator(string textPattern)
        {
            _errorMessage = "Invalid";
            _textPattern = string.Format("^(?:{0})*$", textPattern);
        }

        /// <summary>
        /// Builds a new Regex on every call; a null text throws from IsMatch.
        /// </summary>
        public bool Validate(string text)
        {
            Regex regex = new Regex(TextPattern);

            return regex.IsMatch(text);
        }

        public bool Validate(string text, out string errorMessage)
        {
            var result = Validate(text);
            if (!result)
            {
                errorMessage = _errorMessage;
                return result;
            }
            errorMessage = string.Empty;
            return result;
        }

        /// <summary>
        /// Returns this so the message can be chained onto construction.
        /// </summary>
        public ITextValidator ErrorMessage(string errorMessage)
        {
            _errorMessage = errorMessage;
            return this;
        }
        #endregion

        private string _errorMessage;
        private string _textPattern;

    }
}
