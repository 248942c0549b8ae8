/* Stand-in for the native engine IsolatorCore.dll and for kernel32's SetDllDirectory, which this
 * host does not have. It exports only the five functions the settings code calls. Ctl is a licence
 * check and always refuses; there is no licence here. Mono frees a returned string, so each string
 * answer is a fresh copy. */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

#define CORE_FAILED 2   /* CoreEnum.Failed */
#define LICENSE_NONE 8  /* LicenseType.None */

int Ctl(const char *licenseKey, const char *companyName)
{
    return CORE_FAILED;
}

int GetLicenseKind(void)
{
    return LICENSE_NONE;
}

char *GetLicenseString(void)
{
    return strdup("");
}

/* Stands in for the update server: the text of the reply file that UPDATE_REPLY_FILE names, empty
 * when it is unset or unreadable. */
char *CheckForUpdate(void)
{
    const char *path = getenv("UPDATE_REPLY_FILE");
    FILE *file = path ? fopen(path, "rb") : NULL;
    if (file == NULL) return strdup("");

    fseek(file, 0, SEEK_END);
    long size = ftell(file);
    rewind(file);
    char *text = calloc(size + 1, 1);
    fread(text, 1, size, file);
    fclose(file);
    return text;
}

/* The loader here has no search directory to set. */
int SetDllDirectory(const char *pathName)
{
    return 1;
}
