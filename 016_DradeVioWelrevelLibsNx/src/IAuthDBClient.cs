/*
 * Declares Load, returning an untyped object, and InitializeMasterTables.
 */
namespace DradeVio.Welrevel.Libs.Nx
{
    public interface IAuthDBClient
    {
        object Load();

        void InitializeMasterTables();
    }
}
