/*
 * Same Load and InitializeMasterTables pair as IAuthDBClient, for roles.
 */
namespace DradeVio.Welrevel.Libs.Nx
{
    public interface IRoleDBClient
    {
        object Load();

        void InitializeMasterTables();
    }
}
