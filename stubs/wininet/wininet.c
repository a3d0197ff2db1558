/* Stand-in for WinINet (wininet.dll), which tunes Internet Explorer's cookie behaviour for the
   browser screens. Built as libwininet.so beside the program: it does nothing and answers
   success. */
int InternetSetOption(void *hInternet, int dwOption, void *lpBuffer, int dwBufferLength)
{
    return 1;
}
