/*
 * libwininet.so: a stand-in for Windows' wininet.dll, for running eCommLib under Mono on Linux.
 *
 * It replaces the one wininet call eCommLib makes, InternetGetConnectedState (declared in
 * src/NETDNS.cs as [DllImport("wininet.dll")] bool InternetGetConnectedState(out int, int) and
 * used by NETDNS.CheckInternetConnection). Mono loads it when it lies beside the assemblies; the
 * build (src/eCommLib.csproj) compiles it there.
 *
 * It answers from this machine's own network interfaces: connected when an interface other than
 * loopback is up and running. It never contacts anything.
 */
#include <ifaddrs.h>
#include <net/if.h>
#include <stddef.h>

#define INTERNET_CONNECTION_LAN 0x02
#define INTERNET_CONNECTION_OFFLINE 0x20

/* BOOL InternetGetConnectedState(LPDWORD lpdwFlags, DWORD dwReserved): BOOL is a 4-byte int,
 * which is how Mono marshals the C# bool return by default. */
int InternetGetConnectedState(int *lpdwFlags, int dwReserved)
{
    struct ifaddrs *list, *ifa;
    int connected = 0;
    (void)dwReserved;

    if (getifaddrs(&list) == 0) {
        for (ifa = list; ifa != NULL; ifa = ifa->ifa_next) {
            unsigned int f = ifa->ifa_flags;
            if ((f & IFF_UP) && (f & IFF_RUNNING) && !(f & IFF_LOOPBACK)) {
                connected = 1;
                break;
            }
        }
        freeifaddrs(list);
    }

    if (lpdwFlags != NULL)
        *lpdwFlags = connected ? INTERNET_CONNECTION_LAN : INTERNET_CONNECTION_OFFLINE;
    return connected;
}
