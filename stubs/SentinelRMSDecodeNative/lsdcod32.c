/* Stand-in for the Sentinel RMS license code decoder libraries (lsdcod32 and WrapDotNet), which no registry serves.
   A decoder that accepts no license code: initialize, reset and cleanup succeed, every decode answers
   VLScg_INVALID_INPUT (30), and the error message says so. Built as liblsdcod32.so and libWrapDotNet.so, the names
   Mono tries for "lsdcod32.dll" and "WrapDotNet.dll". */
#include <string.h>

#define VLScg_SUCCESS 0u
#define VLScg_INVALID_INPUT 30u
#define VLScg_BAD_HANDLE 33u

static const char *refused = "The license code cannot be decoded: no license code is accepted.";

static unsigned int copy_message(char *buffer, int size)
{
    if (buffer == 0 || size <= 0)
        return VLScg_INVALID_INPUT;
    strncpy(buffer, refused, (size_t)size - 1);
    buffer[size - 1] = '\0';
    return VLScg_SUCCESS;
}

unsigned int VLScgInitialize(int *handle)
{
    if (handle == 0)
        return VLScg_BAD_HANDLE;
    *handle = 1;
    return VLScg_SUCCESS;
}

unsigned int VLScgReset(int handle, void *codep)
{
    return handle == 1 ? VLScg_SUCCESS : VLScg_BAD_HANDLE;
}

unsigned int VLScgCleanup(int *handle)
{
    if (handle == 0 || *handle != 1)
        return VLScg_BAD_HANDLE;
    *handle = 0;
    return VLScg_SUCCESS;
}

unsigned int VLScgDecodeLicenseExt(int handle, const char *license, char *licenseString, int *licenseStringLength, void *codep)
{
    return handle == 1 ? VLScg_INVALID_INPUT : VLScg_BAD_HANDLE;
}

unsigned int VLScgDecodeLicenseB(int handle, const char *license, char *licenseString, int licenseStringLength, void *codep)
{
    return handle == 1 ? VLScg_INVALID_INPUT : VLScg_BAD_HANDLE;
}

unsigned int VLScgGetErrorMessage(int handle, char *buffer, int size)
{
    return copy_message(buffer, size);
}

unsigned int VLScgDecodeLicenseRevocationTicket(const char *ticket, int ticketSize, const char *secret, int secretLength, void *info)
{
    return VLScg_INVALID_INPUT;
}

unsigned int VLScgDecodeLicenseRevocationTicketExt(const char *ticketOld, int ticketOldSize, const unsigned char *ticket,
    unsigned int ticketSize, const char *secret, int secretLength, void *infoOld, void *info, unsigned int *size, unsigned int *unused)
{
    return VLScg_INVALID_INPUT;
}
