/*
 * Stand-in for the kernel32.dll functions the program imports (mapped by <dllmap> in
 * WirelessManager.exe.config): GetPrivateProfileStringA, which reads Modems.ini and the theme's
 * Colors.ini, and CopyFileA. Windows paths are case-insensitive and may use backslashes, so both
 * turn a path into this machine's own before opening it.
 */
#include <ctype.h>
#include <dirent.h>
#include <errno.h>
#include <fcntl.h>
#include <stdio.h>
#include <string.h>
#include <strings.h>
#include <sys/stat.h>
#include <unistd.h>

/* Copies a Windows path to out with '/' for '\' and each existing part spelt as on disk. */
static void local_path(const char *path, char *out, size_t size)
{
    char probe[4096];
    size_t i, start = 0;
    snprintf(out, size, "%s", path);
    for (i = 0; out[i]; i++)
        if (out[i] == '\\')
            out[i] = '/';
    if (access(out, F_OK) == 0)
        return;
    for (i = 0; ; i++)
    {
        char c = out[i];
        if (c != '/' && c != '\0')
            continue;
        if (i > start)
        {
            /* out[start..i) is one part: look for it, ignoring case, in the folder before it. */
            struct dirent *entry;
            DIR *dir;
            snprintf(probe, sizeof probe, "%.*s", (int)start, out);
            dir = opendir(start ? probe : ".");
            if (dir == NULL)
                return;
            while ((entry = readdir(dir)) != NULL)
                if (strlen(entry->d_name) == i - start && strncasecmp(entry->d_name, out + start, i - start) == 0)
                {
                    memcpy(out + start, entry->d_name, i - start);
                    break;
                }
            closedir(dir);
            if (entry == NULL)
                return;
        }
        if (c == '\0')
            return;
        start = i + 1;
    }
}

/* Strips blanks at both ends in place and returns the start. */
static char *trim(char *s)
{
    char *end = s + strlen(s);
    while (isspace((unsigned char)*s))
        s++;
    while (end > s && isspace((unsigned char)end[-1]))
        *--end = '\0';
    return s;
}

/*
 * Copies the value of key in [section] (names compared without case; quotes around the value
 * dropped) or else def into buffer, cut to size - 1 characters, and returns the characters copied.
 */
int GetPrivateProfileString(const char *section, const char *key, const char *def,
                            char *buffer, int size, const char *fileName)
{
    char path[4096], line[4096], value[4096];
    int inSection = 0, found = 0, length;
    FILE *file;

    snprintf(value, sizeof value, "%s", def ? def : "");
    trim(value);
    local_path(fileName ? fileName : "", path, sizeof path);
    file = (section && key) ? fopen(path, "r") : NULL;
    while (file && !found && fgets(line, sizeof line, file))
    {
        char *text = trim(line), *equals;
        if (*text == '[')
        {
            char *close = strchr(text, ']');
            if (close)
                *close = '\0';
            inSection = strcasecmp(trim(text + 1), section) == 0;
        }
        else if (inSection && *text != ';' && (equals = strchr(text, '=')) != NULL)
        {
            *equals = '\0';
            if (strcasecmp(trim(text), key) == 0)
            {
                char *v = trim(equals + 1);
                size_t n = strlen(v);
                if (n >= 2 && (v[0] == '"' || v[0] == '\'') && v[n - 1] == v[0])
                {
                    v[n - 1] = '\0';
                    v++;
                }
                snprintf(value, sizeof value, "%s", v);
                found = 1;
            }
        }
    }
    if (file)
        fclose(file);
    if (buffer == NULL || size <= 0)
        return 0;
    length = (int)strlen(value);
    if (length > size - 1)
        length = size - 1;
    memcpy(buffer, value, length);
    buffer[length] = '\0';
    return length;
}

/* Copies a file with its mode and time; fails, leaving the copy alone, if it exists and failIfExists. */
int CopyFileA(const char *existingFileName, const char *newFileName, int failIfExists)
{
    char from[4096], to[4096], data[65536];
    struct stat info;
    struct timespec times[2];
    ssize_t n = 0;
    int in, out, ok = 1;

    local_path(existingFileName, from, sizeof from);
    local_path(newFileName, to, sizeof to);
    if (failIfExists && access(to, F_OK) == 0)
    {
        errno = EEXIST;
        return 0;
    }
    in = open(from, O_RDONLY);
    if (in < 0 || fstat(in, &info) != 0)
    {
        if (in >= 0)
            close(in);
        return 0;
    }
    out = open(to, O_WRONLY | O_CREAT | O_TRUNC, info.st_mode & 0777);
    if (out < 0)
    {
        close(in);
        return 0;
    }
    while (ok && (n = read(in, data, sizeof data)) > 0)
        ok = write(out, data, (size_t)n) == n;
    times[0] = info.st_atim;
    times[1] = info.st_mtim;
    futimens(out, times);
    close(in);
    ok = ok && n == 0;
    if (close(out) != 0)
        ok = 0;
    return ok;
}
