/* Stand-in for the one call of Windows' kernel32.dll that System.Text.Encoding.CodePages makes, which Mono does not
   have: GetCPInfoExW, through which the code pages encoding provider asks for the system's code page (CP_ACP). The
   system's code page is here the one Windows gives the character set of the user's locale (LC_ALL, LC_CTYPE or LANG,
   as the C library takes them); a locale whose character set Windows has no code page for has none (FALSE), and the
   provider leaves the default encoding to the runtime. Built as libkernel32codepage.so;
   System.Text.Encoding.CodePages.dll.config maps "kernel32.dll" to it for that assembly alone. */
#define _GNU_SOURCE
#include <langinfo.h>
#include <locale.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>

#define CP_ACP 0
#define CP_THREAD_ACP 3

typedef struct
{
    uint32_t MaxCharSize;
    unsigned char DefaultChar[2];
    unsigned char LeadByte[12];
    uint16_t UnicodeDefaultChar;
    uint32_t CodePage;
    uint16_t CodePageName[260];
} CPINFOEXW;

/* The character sets of the C library's locales, with the code page Windows has for each. */
static const struct
{
    const char *charset;
    unsigned int codePage;
} charsets[] = {
    { "UTF-8", 65001 }, { "ANSI_X3.4-1968", 20127 }, { "ISO-8859-1", 28591 }, { "ISO-8859-2", 28592 },
    { "ISO-8859-3", 28593 }, { "ISO-8859-4", 28594 }, { "ISO-8859-5", 28595 }, { "ISO-8859-6", 28596 },
    { "ISO-8859-7", 28597 }, { "ISO-8859-8", 28598 }, { "ISO-8859-9", 28599 }, { "ISO-8859-13", 28603 },
    { "ISO-8859-15", 28605 }, { "KOI8-R", 20866 }, { "KOI8-U", 21866 }, { "CP1251", 1251 }, { "CP1255", 1255 },
    { "EUC-JP", 51932 }, { "EUC-KR", 51949 }, { "GB2312", 936 }, { "GBK", 936 }, { "GB18030", 54936 },
    { "BIG5", 950 }, { "BIG5-HKSCS", 950 }, { "TIS-620", 874 },
};

/* Fills in the system's code page, its longest character (in bytes, at most 4 as Windows counts), '?' as the default
   character and the name Windows shows ("65001 (UTF-8)"); FALSE (0) for any other code page, as for one not installed. */
int GetCPInfoExW(unsigned int CodePage, unsigned int dwFlags, CPINFOEXW *lpCPInfoEx)
{
    locale_t locale, previous;
    const char *charset;
    char name[64];
    size_t i, j, maxCharSize;

    if (lpCPInfoEx == 0 || (CodePage != CP_ACP && CodePage != CP_THREAD_ACP))
        return 0;
    /* A locale that is not installed leaves the C locale, as setlocale does. */
    locale = newlocale(LC_CTYPE_MASK, "", (locale_t)0);
    if (locale == (locale_t)0)
        locale = newlocale(LC_CTYPE_MASK, "C", (locale_t)0);
    if (locale == (locale_t)0)
        return 0;
    charset = nl_langinfo_l(CODESET, locale);
    previous = uselocale(locale);
    maxCharSize = MB_CUR_MAX;
    uselocale(previous);
    for (i = 0; i < sizeof(charsets) / sizeof(charsets[0]) && strcasecmp(charsets[i].charset, charset) != 0; i++)
        ;
    if (i == sizeof(charsets) / sizeof(charsets[0]))
    {
        freelocale(locale);
        return 0;
    }
    memset(lpCPInfoEx, 0, sizeof(CPINFOEXW));
    lpCPInfoEx->MaxCharSize = maxCharSize > 4 ? 4 : (uint32_t)maxCharSize;
    lpCPInfoEx->DefaultChar[0] = '?';
    lpCPInfoEx->UnicodeDefaultChar = '?';
    lpCPInfoEx->CodePage = charsets[i].codePage;
    snprintf(name, sizeof(name), "%u (%s)", charsets[i].codePage, charsets[i].charset);
    for (j = 0; name[j] != 0; j++)
        lpCPInfoEx->CodePageName[j] = (unsigned char)name[j];
    freelocale(locale);
    return 1;
}
