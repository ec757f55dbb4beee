/*
 * Stand-in for the iphlpapi.dll functions the program imports (mapped by <dllmap> in
 * WirelessManager.exe.config): GetAdaptersInfo lists this machine's network interfaces and
 * GetPerAdapterInfo gives the DNS servers of /etc/resolv.conf, in the structs as the C# code
 * declares them (AgentConnection.cs, MainPresenter.cs). The card stand-in carries its data over
 * the loopback interface, so that interface is listed under the card's adapter name.
 */
#include <arpa/inet.h>
#include <ifaddrs.h>
#include <net/if.h>
#include <net/if_arp.h>
#include <netpacket/packet.h>
#include <stdint.h>
#include <stdio.h>
#include <string.h>

#define ERROR_INVALID_PARAMETER 87
#define ERROR_BUFFER_OVERFLOW 111
#define ERROR_NO_DATA 232
#define MAX_ADAPTERS 64
#define CARD_ADAPTER_DESCRIPTION "Ericsson F3507 Mobile Broadband Module (Modem)"

typedef struct { char String[16]; } IP_ADDRESS_STRING;

typedef struct IP_ADDR_STRING
{
    struct IP_ADDR_STRING *Next;
    IP_ADDRESS_STRING IpAddress;
    IP_ADDRESS_STRING IpMask;
    int32_t Context;
} IP_ADDR_STRING;

typedef struct IP_ADAPTER_INFO
{
    struct IP_ADAPTER_INFO *Next;
    int32_t ComboIndex;
    char AdapterName[256 + 4];
    char Description[128 + 4];
    uint32_t AddressLength;
    uint8_t Address[8];
    int32_t Index;
    uint32_t Type;
    uint32_t DhcpEnabled;
    IP_ADDR_STRING *CurrentIpAddress;
    IP_ADDR_STRING IpAddressList;
    IP_ADDR_STRING GatewayList;
    IP_ADDR_STRING DhcpServer;
    int32_t HaveWins;
    IP_ADDR_STRING PrimaryWinsServer;
    IP_ADDR_STRING SecondaryWinsServer;
    int32_t LeaseObtained;
    int32_t LeaseExpires;
} IP_ADAPTER_INFO;

typedef struct
{
    uint32_t AutoconfigEnabled;
    uint32_t AutoconfigActive;
    IP_ADDR_STRING *CurrentDnsServer;
    IP_ADDR_STRING DnsServerList;
} IP_PER_ADAPTER_INFO;

static void set_address(IP_ADDR_STRING *entry, const struct sockaddr *address, const struct sockaddr *mask)
{
    inet_ntop(AF_INET, &((const struct sockaddr_in *)address)->sin_addr, entry->IpAddress.String, 16);
    inet_ntop(AF_INET, &((const struct sockaddr_in *)mask)->sin_addr, entry->IpMask.String, 16);
}

/* Writes the adapter list to buffer, or its size to *size and ERROR_BUFFER_OVERFLOW when it does not fit. */
int GetAdaptersInfo(void *buffer, int64_t *size)
{
    IP_ADAPTER_INFO adapters[MAX_ADAPTERS];
    struct ifaddrs *list, *a;
    int count = 0, extra = 0, i;
    IP_ADDR_STRING *more;

    if (size == NULL || getifaddrs(&list) != 0)
        return ERROR_INVALID_PARAMETER;
    memset(adapters, 0, sizeof adapters);
    /* First pass: one adapter per interface name, in the order the kernel lists them. */
    for (a = list; a; a = a->ifa_next)
    {
        for (i = 0; i < count && strcmp(adapters[i].AdapterName, a->ifa_name) != 0; i++)
            ;
        if (i == count && count < MAX_ADAPTERS)
        {
            IP_ADAPTER_INFO *info = &adapters[count++];
            snprintf(info->AdapterName, sizeof info->AdapterName, "%s", a->ifa_name);
            snprintf(info->Description, sizeof info->Description, "%s",
                     (a->ifa_flags & IFF_LOOPBACK) ? CARD_ADAPTER_DESCRIPTION : a->ifa_name);
            info->Index = (int32_t)if_nametoindex(a->ifa_name);
            info->Type = 1; /* MIB_IF_TYPE_OTHER */
            strcpy(info->IpAddressList.IpAddress.String, "0.0.0.0");
            strcpy(info->IpAddressList.IpMask.String, "0.0.0.0");
        }
        if (i == count)
            continue;
        if (a->ifa_addr && a->ifa_addr->sa_family == AF_PACKET)
        {
            const struct sockaddr_ll *link = (const struct sockaddr_ll *)a->ifa_addr;
            adapters[i].AddressLength = link->sll_halen > 8 ? 8 : link->sll_halen;
            memcpy(adapters[i].Address, link->sll_addr, adapters[i].AddressLength);
            adapters[i].Type = link->sll_hatype == ARPHRD_ETHER ? 6 : link->sll_hatype == ARPHRD_LOOPBACK ? 24
                             : link->sll_hatype == ARPHRD_PPP ? 23 : 1;
        }
        else if (a->ifa_addr && a->ifa_addr->sa_family == AF_INET && a->ifa_netmask)
        {
            if (adapters[i].IpAddressList.Context++ > 0)
                extra++;
        }
    }
    if (count == 0)
    {
        freeifaddrs(list);
        return ERROR_NO_DATA;
    }
    if (*size < (int64_t)(count * sizeof(IP_ADAPTER_INFO) + extra * sizeof(IP_ADDR_STRING)) || buffer == NULL)
    {
        *size = (int64_t)(count * sizeof(IP_ADAPTER_INFO) + extra * sizeof(IP_ADDR_STRING));
        freeifaddrs(list);
        return ERROR_BUFFER_OVERFLOW;
    }
    /* Second pass: the IPv4 addresses, the first in the adapter, the rest chained after the adapters. */
    more = (IP_ADDR_STRING *)((IP_ADAPTER_INFO *)buffer + count);
    for (i = 0; i < count; i++)
        adapters[i].IpAddressList.Context = 0;
    for (a = list; a; a = a->ifa_next)
    {
        IP_ADDR_STRING *last;
        if (!a->ifa_addr || a->ifa_addr->sa_family != AF_INET || !a->ifa_netmask)
            continue;
        for (i = 0; strcmp(adapters[i].AdapterName, a->ifa_name) != 0; i++)
            ;
        if (adapters[i].IpAddressList.Context++ == 0)
        {
            set_address(&adapters[i].IpAddressList, a->ifa_addr, a->ifa_netmask);
            continue;
        }
        memset(more, 0, sizeof *more);
        set_address(more, a->ifa_addr, a->ifa_netmask);
        for (last = &adapters[i].IpAddressList; last->Next; last = last->Next)
            ;
        last->Next = more++;
    }
    freeifaddrs(list);
    for (i = 0; i < count; i++)
    {
        adapters[i].IpAddressList.Context = 0;
        adapters[i].Next = i + 1 < count ? (IP_ADAPTER_INFO *)buffer + i + 1 : NULL;
    }
    memcpy(buffer, adapters, count * sizeof(IP_ADAPTER_INFO));
    return 0;
}

/* Writes the DNS servers that /etc/resolv.conf names for the interface with index ifIndex. */
int GetPerAdapterInfo(uint32_t ifIndex, void *buffer, int64_t *size)
{
    char name[IF_NAMESIZE], line[512], servers[8][16];
    struct in_addr address;
    IP_PER_ADAPTER_INFO *info = buffer;
    int64_t need;
    int count = 0, i;
    FILE *file;

    if (size == NULL || if_indextoname(ifIndex, name) == NULL)
        return ERROR_INVALID_PARAMETER;
    file = fopen("/etc/resolv.conf", "r");
    while (file && count < 8 && fgets(line, sizeof line, file))
        if (sscanf(line, " nameserver %15s", servers[count]) == 1 && inet_pton(AF_INET, servers[count], &address) == 1)
            count++;
    if (file)
        fclose(file);
    need = (int64_t)(sizeof(IP_PER_ADAPTER_INFO) + (count > 1 ? count - 1 : 0) * sizeof(IP_ADDR_STRING));
    if (*size < need || buffer == NULL)
    {
        *size = need;
        return ERROR_BUFFER_OVERFLOW;
    }
    memset(info, 0, (size_t)need);
    for (i = 0; i < count; i++)
    {
        IP_ADDR_STRING *entry = i == 0 ? &info->DnsServerList : (IP_ADDR_STRING *)(info + 1) + (i - 1);
        memcpy(entry->IpAddress.String, servers[i], 16);
        if (i > 0)
            (i == 1 ? &info->DnsServerList : entry - 1)->Next = entry;
    }
    return 0;
}
