/*
 * Implements ITranslator by holding a selected culture, applying it to the calling thread and
 * resolving text identifiers through WPF application resources, with the identifier itself
 * returned when no text is found.
 */
using DradeVio.Welrevel.Libs.Infrastructure;

using System.Globalization;
using System.Threading;
using System.Windows;

namespace DradeVio.NewCMSA.WPF
{
  public class CMSATranslator : ITranslator
  {
    public CultureInfo CurrentCulture { get; private set; }

    public CMSATranslator()
    {
      CurrentCulture = CultureInfo.InvariantCulture;
    }

    public void Select(string localeName)
    {
      CurrentCulture = new CultureInfo(localeName);
      // Only the thread that calls Select gets the new culture and UI culture; other threads keep
      // their own.
      Thread.CurrentThread.CurrentCulture = CurrentCulture;
      Thread.CurrentThread.CurrentUICulture = CurrentCulture;
    }

    public string Translate(IDString id)
    {
      if (Application.Current != null)
      {
        var text = Application.Current.TryFindResource(id.Value) as string;
        return text == null ? id.Value : text;
      }
      else
        return id.Value;
    }
  }
}
