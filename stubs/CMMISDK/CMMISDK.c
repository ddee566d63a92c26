/*
 * Stand-in for the instrument SDK CMMISDK_x64.dll / CMMISDK_x86.dll, which 007 declares (CMMISDK_API and
 * CMMISDK_JIG_API) for the CM-17d and CM-16d. The SDK drives an instrument, so it is not rebuilt: this plain
 * stand-in exports only the calls on the connect path and finds no instrument, so Connect and ConnectDemo end in
 * the cores' "no instrument connected" sensor exception. Built for Mono on systems other than Windows.
 */
#define KM_SUCCESS 0
#define KM_ER_NO_CONNECT 10

/* The offline (demo) switch is accepted: it only selects how the next connection is made. */
int CMMISDK_SetOfflineMode(int inInstrumentNo, int inOfflineMode)
{
    (void)inInstrumentNo, (void)inOfflineMode;
    return KM_SUCCESS;
}

/* No instrument answers on any port, nor offline. */
int CMMISDK_Connect(void *inPort, int *outInstrumentNo)
{
    (void)inPort, (void)outInstrumentNo;
    return KM_ER_NO_CONNECT;
}
