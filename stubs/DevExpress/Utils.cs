// Stand-in for DevExpress.Utils (DevExpress is not served by any registry): the members the chart forms use.
namespace DevExpress.Utils
{
    public enum DefaultBoolean
    {
        True,
        False,
        Default
    }
}
