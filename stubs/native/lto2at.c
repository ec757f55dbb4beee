/*
 * Stand-in for Lto2At.dll, the GPS library that downloads the LTO (long term orbit) file from
 * the LTO server and decrypts it into AT command lines (mapped by <dllmap> in
 * WirelessManager.exe.config). This machine has no LTO server and no LTO key, so both report
 * failure (non-zero), which LTOManager handles with its own fallback on a saved LtoOut.dat.
 */

/* Would download the LTO file to fileName; here it cannot connect to an LTO server. */
int GetLtoFile(const char *fileName)
{
    (void)fileName;
    return 1;
}

/* Would decrypt fileName into LtoOut.dat; here there is no LTO key to decrypt it with. */
int ConvLtoData(const char *fileName)
{
    (void)fileName;
    return 1;
}
