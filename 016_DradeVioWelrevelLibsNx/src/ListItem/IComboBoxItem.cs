/*
 * Internal generic pair of a typed Value and a string Name.
 */
namespace DradeVio.Welrevel.Libs.Nx.ListItem
{
    internal interface IComboBoxItem<T>
    {
        T Value { get; set; }

        string Name { get; set; }
    }
}
