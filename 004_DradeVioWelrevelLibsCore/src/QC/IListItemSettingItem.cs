namespace DradeVio.Welrevel.Libs.Core.QC
{
    /// <summary>
    /// Common base of the list item setting parts (digits, observer and illuminant, parameters).
    /// </summary>
    public interface IListItemSettingItem
    {
    }
}
