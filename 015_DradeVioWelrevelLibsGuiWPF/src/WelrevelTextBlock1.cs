namespace DradeVio.Welrevel.Libs.Gui.WPF
{
    /// <summary>
    /// Label style of <see cref="WelrevelTextBlock"/>.
    /// </summary>
    public class WelrevelTextBlock1 : WelrevelTextBlock
    {
    }
}
