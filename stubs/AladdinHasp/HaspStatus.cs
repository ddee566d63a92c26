// Stand-in for Aladdin.HASP.HaspStatus (the HASP runtime's status codes; only those in use).
namespace Aladdin.HASP
{
    /// <summary>
    /// Status codes returned by the HASP runtime.
    /// </summary>
    public enum HaspStatus
    {
        StatusOk = 0,
        ContainerNotFound = 7,
        InvalidHandle = 9,
        KeyIdNotFound = 18,
        ScopeResultsEmpty = 50,
        RehostNotAllowed = 69,
        AlreadyLoggedIn = 502,
        AlreadyLoggedOut = 503
    }
}
