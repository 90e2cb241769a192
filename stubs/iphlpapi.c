/* Stand-in for the Windows IP helper library (Iphlpapi.dll) that the admin pages call through
   DllImport: SendARP answers from this machine's ARP table (/proc/net/arp). */
#include <stdio.h>
#include <string.h>
#include <arpa/inet.h>

int SendARP(unsigned int dest, unsigned int src, unsigned char *mac, unsigned int *len)
{
    char line[256], ip[64], hw[64];
    struct in_addr want = { dest };
    FILE *f = fopen("/proc/net/arp", "r");
    if (!f) return 31;
    fgets(line, sizeof line, f);
    while (fgets(line, sizeof line, f)) {
        unsigned int b[6];
        if (sscanf(line, "%63s %*s %*s %63s", ip, hw) != 2 || strcmp(ip, inet_ntoa(want)) != 0) continue;
        if (sscanf(hw, "%x:%x:%x:%x:%x:%x", &b[0], &b[1], &b[2], &b[3], &b[4], &b[5]) != 6) break;
        for (int i = 0; i < 6 && i < (int)*len; i++) mac[i] = (unsigned char)b[i];
        *len = 6;
        fclose(f);
        return 0;
    }
    fclose(f);
    return 67; /* ERROR_BAD_NET_NAME: no ARP entry for that address */
}
