/*
 * Holds the display settings for judgement results: font and background color codes for numerical
 * and total judgements, and the texts shown for OK, NG and Warning totals. The constructor fills
 * in defaults, and ColorcodeToSolidColorBrush turns a stored color code into a WPF brush. All
 * properties are plain get/set and raise no change notification.
 */
using DradeVio.Welrevel.Libs.Infrastructure;
using System.Windows.Media;

namespace DradeVio.Welrevel.Libs.Core
{
    public class JudgementColorJudge
    {
        /// <summary>
        /// フォントカラーコード(判定:OK)
        /// </summary>
        private string _ColorCodeForeGroundNumericalJudgementOK;
        /// <summary>
        /// The color properties hold strings that ColorcodeToSolidColorBrush parses with
        /// ColorTranslator.FromHtml, so any value assigned here must be a form that method accepts.
        /// </summary>
        public string ColorCodeForeGroundNumericalJudgementOK
        {
            get { return _ColorCodeForeGroundNumericalJudgementOK; }
            set { _ColorCodeForeGroundNumericalJudgementOK = value; }
        }
        /// <summary>
        /// フォントカラーコード(判定:NG)
        /// </summary>
        private string _ColorCodeForeGroundNumericalJudgementNG;
        public string ColorCodeForeGroundNumericalJudgementNG
        {
            get { return _ColorCodeForeGroundNumericalJudgementNG; }
            set { _ColorCodeForeGroundNumericalJudgementNG = value; }
        }
        /// <summary>
        /// フォントカラーコード(判定:WARNING)
        /// </summary>
        private string _ColorCodeForeGroundNumericalJudgementWN;
        public string ColorCodeForeGroundNumericalJudgementWN
        {
            get { return _ColorCodeForeGroundNumericalJudgementWN; }
            set { _ColorCodeForeGroundNumericalJudgementWN = value; }
        }
        /// <summary>
        /// 背景カラーコード(判定:OK)
        /// </summary>
        private string _ColorCodeBackGroundNumericalJudgementOK;
        public string ColorCodeBackGroundNumericalJudgementOK
        {
            get { return _ColorCodeBackGroundNumericalJudgementOK; }
            set { _ColorCodeBackGroundNumericalJudgementOK = value; }
        }
        /// <summary>
        /// 背景カラーコード(判定:NG)
        /// </summary>
        private string _ColorCodeBackGroundNumericalJudgementNG;
        public string ColorCodeBackGroundNumericalJudgementNG
        {
            get { return _ColorCodeBackGroundNumericalJudgementNG; }
            set { _ColorCodeBackGroundNumericalJudgementNG = value; }
        }
        /// <summary>
        /// 背景カラーコード(判定:WARNING)
        /// </summary>
        private string _ColorCodeBackGroundNumericalJudgementWN;
        public string ColorCodeBackGroundNumericalJudgementWN
        {
            get { return _ColorCodeBackGroundNumericalJudgementWN; }
            set { _ColorCodeBackGroundNumericalJudgementWN = value; }
        }
        /// <summary>
        /// 判定(判定結果;OK)
        /// </summary>
        private string _DisplayTextTotalJudgementOK;
        /// <summary>
        /// The display texts hold strings that have already been translated; the constructor
        /// resolves them once, so a later language change does not alter an existing instance.
        /// </summary>
        public string DisplayTextTotalJudgementOK
        {
            get { return _DisplayTextTotalJudgementOK; }
            set { _DisplayTextTotalJudgementOK = value; }
        }
        /// <summary>
        /// 判定(判定結果;NG)
        /// </summary>
        private string _DisplayTextTotalJudgementNG;
        public string DisplayTextTotalJudgementNG
        {
            get { return _DisplayTextTotalJudgementNG; }
            set { _DisplayTextTotalJudgementNG = value; }
        }
        /// <summary>
        /// 判定(判定結果;WARNING)
        /// </summary>
        private string _DisplayTextTotalJudgementWN;
        public string DisplayTextTotalJudgementWN
        {
            get { return _DisplayTextTotalJudgementWN; }
            set { _DisplayTextTotalJudgementWN = value; }
        }
        /// <summary>
        /// フォントカラーコード(判定結果;OK)
        /// </summary>
        private string _ColorCodeForeGroundTotalJudgementOK;
        public string ColorCodeForeGroundTotalJudgementOK
        {
            get { return _ColorCodeForeGroundTotalJudgementOK; }
            set { _ColorCodeForeGroundTotalJudgementOK = value; }
        }
        /// <summary>
        /// フォントカラーコード(判定結果;NG)
        /// </summary>
        private string _ColorCodeForeGroundTotalJudgementNG;
        public string ColorCodeForeGroundTotalJudgementNG
        {
            get { return _ColorCodeForeGroundTotalJudgementNG; }
            set { _ColorCodeForeGroundTotalJudgementNG = value; }
        }
        /// <summary>
        /// フォントカラーコード(判定結果;WARNING)
        /// </summary>
        private string _ColorCodeForeGroundTotalJudgementWN;
        public string ColorCodeForeGroundTotalJudgementWN
        {
            get { return _ColorCodeForeGroundTotalJudgementWN; }
            set { _ColorCodeForeGroundTotalJudgementWN = value; }
        }
        /// <summary>
        /// 背景カラーコード(判定結果;OK)
        /// </summary>
        private string _ColorCodeBackGroundTotalJudgementOK;
        public string ColorCodeBackGroundTotalJudgementOK
        {
            get { return _ColorCodeBackGroundTotalJudgementOK; }
            set { _ColorCodeBackGroundTotalJudgementOK = value; }
        }
        /// <summary>
        /// 背景カラーコード(判定結果;NG)
        /// </summary>
        private string _ColorCodeBackGroundTotalJudgementNG;
        public string ColorCodeBackGroundTotalJudgementNG
        {
            get { return _ColorCodeBackGroundTotalJudgementNG; }
            set { _ColorCodeBackGroundTotalJudgementNG = value; }
        }
        /// <summary>
        /// 背景カラーコード(判定結果;WARNING)
        /// </summary>
        private string _ColorCodeBackGroundTotalJudgementWN;
        public string ColorCodeBackGroundTotalJudgementWN
        {
            get { return _ColorCodeBackGroundTotalJudgementWN; }
            set { _ColorCodeBackGroundTotalJudgementWN = value; }
        }

        /// <summary>
        /// Judgement Color Judge initialize with default.
        /// </summary>
        public JudgementColorJudge()
        {
            // The defaults are eight-digit codes with alpha first, so "#FFFF0000" parses to A=255,
            // R=255, G=0, B=0. The numerical defaults pair a colored font with a white background.
            // The total defaults reverse this, with a colored background and a white or black
            // font.
            this.ColorCodeForeGroundNumericalJudgementOK = @"#FF0000FF";
            this.ColorCodeForeGroundNumericalJudgementNG = @"#FFFF0000";
            this.ColorCodeForeGroundNumericalJudgementWN = @"#FF00FF00";
            this.ColorCodeBackGroundNumericalJudgementOK = @"#FFFFFFFF";
            this.ColorCodeBackGroundNumericalJudgementNG = @"#FFFFFFFF";
            this.ColorCodeBackGroundNumericalJudgementWN = @"#FFFFFFFF";
            // Each text is looked up through TheGlobalization at construction time, using the
            // current translation.
            this.DisplayTextTotalJudgementOK = TheGlobalization.Default.T(Resources.WM_OK);
            this.DisplayTextTotalJudgementNG = TheGlobalization.Default.T(Resources.WM_NG);
            this.DisplayTextTotalJudgementWN = TheGlobalization.Default.T(Resources.WM_WARN);
            this.ColorCodeForeGroundTotalJudgementOK = @"#FFFFFFFF";
            this.ColorCodeForeGroundTotalJudgementNG = @"#FFFFFFFF";
            this.ColorCodeForeGroundTotalJudgementWN = @"#FF000000";
            this.ColorCodeBackGroundTotalJudgementOK = @"#FF0000FF";
            this.ColorCodeBackGroundTotalJudgementNG = @"#FFFF0000";
            this.ColorCodeBackGroundTotalJudgementWN = @"#FF00FF00";
        }

        public static SolidColorBrush ColorcodeToSolidColorBrush(string colorCode)
        {
            // System.Drawing and WPF use different Color types, so the parsed color is rebuilt as
            // a System.Windows.Media color by copying its A, R, G and B bytes. This keeps the
            // alpha read from the code.
            var tmpColor = System.Drawing.ColorTranslator.FromHtml(colorCode);
            return new SolidColorBrush(System.Windows.Media.Color.FromArgb(tmpColor.A, tmpColor.R, tmpColor.G, tmpColor.B));
        }

    }
}
