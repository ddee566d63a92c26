/*
 * Same Load and InitializeMasterTables pair as the other master clients.
 */
namespace DradeVio.Welrevel.Libs.Nx
{
    public interface IUserIlluminantMasterClient
    {
        object Load();

        void InitializeMasterTables();
    }
}
