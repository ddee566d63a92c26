using System.Globalization;
using System.Threading;
using System.Windows;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Gui.WPF
{
    /// <summary>
    /// Translates through the application's merged resource dictionaries: a key's text is the string
    /// resource of that key, or the key itself when there is none (or no running application).
    /// </summary>
    public class WelrevelTranslator : ITranslator
    {
        public CultureInfo CurrentCulture { get; private set; } = CultureInfo.InvariantCulture;

        /// <summary>
        /// Selects the culture and makes it the current thread's culture.
        /// </summary>
        public void Select(string name)
        {
            CurrentCulture = new CultureInfo(name);
            Thread.CurrentThread.CurrentCulture = CurrentCulture;
            Thread.CurrentThread.CurrentUICulture = CurrentCulture;
        }

        public string Translate(IDString id)
        {
            return Application.Current?.TryFindResource(id.Value) as string ?? id.Value;
        }
    }
}
