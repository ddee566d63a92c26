/*
 * Builds and shows the startup splash window. It picks a language-specific packed image, formats
 * the version string for display, places the window at the given layout position, and makes it the
 * application's main window. The window is shown without blocking and returned to the caller.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Windows.Media.Imaging;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.NewCMSA.WPF
{
    /// <summary>
    /// SplashWindow.xaml の相互作用ロジック
    /// </summary>
    public partial class SplashWindow : Window
    {
        public SplashWindow()
        {
            InitializeComponent();
        }

        /// <summary>
        /// スプラッシュスクリーンの生成
        /// </summary>
        /// <param name="langCode"></param>
        /// <param name="version"></param>
        /// <param name="layoutInfo"></param>
        /// <returns></returns>
        public static SplashWindow CreateSplashScreen(string langCode, string version, LayoutInfo layoutInfo)
        {
            // Image, version text and position are all set before Show, so the window appears
            // already filled and placed; it stays open until the caller closes the returned
            // window.
            var splashScreen = new SplashWindow();

            // スプラッシュ画像のセット
            splashScreen.SplashImage.Source = new BitmapImage(new Uri(splashScreen.GetImagePath(langCode), UriKind.Absolute));
            // バーション情報のセット
            splashScreen.VersionInfoText.WelrevelText = ConvertVersionInfoForRALLELOR(version);

            // 位置調整
            splashScreen.Left = layoutInfo.Position.X;
            splashScreen.Top = layoutInfo.Position.Y;

            // Mainウィンドウの切り替え
            Application.Current.MainWindow = splashScreen;

            // スプラッシュ表示
            splashScreen.Show();

            return splashScreen;
        }

        /// <summary>
        /// 言語コードに対応する画像のパスの取得
        /// </summary>
        /// <param name="langCode"></param>
        /// <returns></returns>
        private string GetImagePath(string langCode)
        {
            var imagePath = string.Empty;

            // Only the exact code ja-JP selects the Japanese image; any other value, including
            // null, falls through to the English image.
            switch (langCode)
            {
                case "ja-JP":
                    imagePath = "pack://application:,,,/DradeVio.NewCMSA.WPF;component/images/Splash_JP.png";
                    break;

                default:
                    imagePath = "pack://application:,,,/DradeVio.NewCMSA.WPF;component/images/Splash_EN.png";
                    break;
            }

            return imagePath;
        }


        /// <summary>
        /// バージョン取得メソッド
        /// </summary>
        /// <returns></returns>
        private static string ConvertVersionInfoForRALLELOR(string win_version)
        {
            try
            {
                string ver = "ver. ";
                string[] versionParts = win_version.Split('.');
                ver = ver + versionParts[0] + "."; //master
                ver = ver + versionParts[1] + versionParts[2] + "."; // release

                //0000
                ver += versionParts[3].PadLeft(4, '0');

                return ver;
            }
            catch (Exception ex)
            {
                TheLogger.Error(ex.Message);
                return win_version;
            }
        }
    }
}
