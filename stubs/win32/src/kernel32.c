/* Stands in for the kernel32.dll functions SolraLia's LibCore imports (INIFile, PerfTimer,
 * WinAPIAtom, DriveHelper): the private profile (INI file) functions, the performance counter,
 * the global atom table and GetDriveType. Strings arrive as UTF-8 (Mono's marshalling of the
 * code's Ansi/Auto strings on Linux). */
#include <ctype.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <sys/stat.h>
#include <sys/vfs.h>
#include <time.h>
#include <pthread.h>

/* ---------------------------------------------------------------- INI files */

/* key NULL: a comment or blank line. line: the text as read, written back while unchanged. */
typedef struct { char *key; char *value; char *line; } ini_entry;
typedef struct { char *name; char *line; ini_entry *entries; int count, cap; } ini_section;
typedef struct { ini_section *sections; int count, cap; } ini_file;

static pthread_mutex_t g_ini_lock = PTHREAD_MUTEX_INITIALIZER;

/* Windows code passes backslash paths; Linux wants slashes. */
static char *ini_path(const char *a_file)
{
	char *l_path = strdup(a_file ? a_file : "win.ini");
	for (char *p = l_path; *p; p++)
		if (*p == '\\') *p = '/';
	return l_path;
}

static char *trim(char *a_text)
{
	while (isspace((unsigned char)*a_text)) a_text++;
	char *l_end = a_text + strlen(a_text);
	while (l_end > a_text && isspace((unsigned char)l_end[-1])) *--l_end = 0;
	return a_text;
}

static ini_section *ini_add_section(ini_file *a_ini, const char *a_name)
{
	if (a_ini->count == a_ini->cap) {
		a_ini->cap = a_ini->cap ? a_ini->cap * 2 : 8;
		a_ini->sections = realloc(a_ini->sections, a_ini->cap * sizeof(ini_section));
	}
	ini_section *l_sec = &a_ini->sections[a_ini->count++];
	l_sec->name = strdup(a_name);
	l_sec->line = malloc(strlen(a_name) + 3);
	sprintf(l_sec->line, "[%s]", a_name);
	l_sec->entries = NULL;
	l_sec->count = l_sec->cap = 0;
	return l_sec;
}

static ini_entry *ini_add_entry(ini_section *a_sec, const char *a_key, const char *a_value)
{
	if (a_sec->count == a_sec->cap) {
		a_sec->cap = a_sec->cap ? a_sec->cap * 2 : 8;
		a_sec->entries = realloc(a_sec->entries, a_sec->cap * sizeof(ini_entry));
	}
	a_sec->entries[a_sec->count].key = a_key ? strdup(a_key) : NULL;
	a_sec->entries[a_sec->count].value = strdup(a_value ? a_value : "");
	a_sec->entries[a_sec->count].line = NULL;
	return &a_sec->entries[a_sec->count++];
}

/* Lines before the first section go to a section with an empty name, which is never listed. */
static void ini_load(ini_file *a_ini, const char *a_path)
{
	memset(a_ini, 0, sizeof(*a_ini));
	ini_section *l_sec = ini_add_section(a_ini, "");
	FILE *l_file = fopen(a_path, "r");
	if (!l_file)
		return;
	char l_line[65536], l_raw[65536];
	while (fgets(l_line, sizeof l_line, l_file)) {
		l_line[strcspn(l_line, "\r\n")] = 0;
		strcpy(l_raw, l_line);
		char *l_text = trim(l_line);
		char *l_close;
		if (*l_text == '[' && (l_close = strchr(l_text, ']')) != NULL) {
			*l_close = 0;
			l_sec = ini_add_section(a_ini, trim(l_text + 1));
			l_sec->line = strdup(l_raw);
			continue;
		}
		char *l_eq = strchr(l_text, '=');
		if (*l_text == ';' || *l_text == 0 || !l_eq) {
			ini_add_entry(l_sec, NULL, l_raw);
			continue;
		}
		*l_eq = 0;
		ini_add_entry(l_sec, trim(l_text), trim(l_eq + 1))->line = strdup(l_raw);
	}
	fclose(l_file);
}

static int ini_save(ini_file *a_ini, const char *a_path)
{
	FILE *l_file = fopen(a_path, "w");
	if (!l_file)
		return 0;
	for (int s = 0; s < a_ini->count; s++) {
		ini_section *l_sec = &a_ini->sections[s];
		if (s > 0)
			fprintf(l_file, "%s\r\n", l_sec->line ? l_sec->line : "");
		for (int e = 0; e < l_sec->count; e++) {
			if (l_sec->entries[e].line)
				fprintf(l_file, "%s\r\n", l_sec->entries[e].line);
			else if (l_sec->entries[e].key)
				fprintf(l_file, "%s=%s\r\n", l_sec->entries[e].key, l_sec->entries[e].value);
			else
				fprintf(l_file, "%s\r\n", l_sec->entries[e].value);
		}
	}
	return fclose(l_file) == 0;
}

static void ini_free(ini_file *a_ini)
{
	for (int s = 0; s < a_ini->count; s++) {
		for (int e = 0; e < a_ini->sections[s].count; e++) {
			free(a_ini->sections[s].entries[e].key);
			free(a_ini->sections[s].entries[e].value);
			free(a_ini->sections[s].entries[e].line);
		}
		free(a_ini->sections[s].entries);
		free(a_ini->sections[s].name);
		free(a_ini->sections[s].line);
	}
	free(a_ini->sections);
}

static ini_section *ini_find_section(ini_file *a_ini, const char *a_name)
{
	for (int s = 1; s < a_ini->count; s++)
		if (strcasecmp(a_ini->sections[s].name, a_name) == 0)
			return &a_ini->sections[s];
	return NULL;
}

static ini_entry *ini_find_entry(ini_section *a_sec, const char *a_key)
{
	for (int e = 0; a_sec && e < a_sec->count; e++)
		if (a_sec->entries[e].key && strcasecmp(a_sec->entries[e].key, a_key) == 0)
			return &a_sec->entries[e];
	return NULL;
}

static void ini_remove_section(ini_file *a_ini, ini_section *a_sec)
{
	for (int e = 0; e < a_sec->count; e++) {
		free(a_sec->entries[e].key);
		free(a_sec->entries[e].value);
		free(a_sec->entries[e].line);
	}
	free(a_sec->entries);
	free(a_sec->name);
	free(a_sec->line);
	int l_index = (int)(a_sec - a_ini->sections);
	memmove(a_sec, a_sec + 1, (a_ini->count - l_index - 1) * sizeof(ini_section));
	a_ini->count--;
}

/* The result buffer in characters: Mono turns the UTF-8 bytes back into a string, so the count
 * handed back is in UTF-16 units. */
static int utf16_length(const char *a_text, size_t a_bytes)
{
	int l_count = 0;
	for (size_t i = 0; i < a_bytes; i++) {
		unsigned char c = (unsigned char)a_text[i];
		if ((c & 0xC0) != 0x80) l_count++;
		if (c >= 0xF0) l_count++;
	}
	return l_count;
}

/* Copies at most a_size - 1 bytes of a_text (not splitting a UTF-8 sequence) plus a 0. */
static size_t copy_text(char *a_dest, size_t a_size, const char *a_text)
{
	if (a_size == 0)
		return 0;
	size_t l_len = strlen(a_text);
	if (l_len > a_size - 1) {
		l_len = a_size - 1;
		while (l_len > 0 && ((unsigned char)a_text[l_len] & 0xC0) == 0x80)
			l_len--;
	}
	memcpy(a_dest, a_text, l_len);
	a_dest[l_len] = 0;
	return l_len;
}

/* Appends one 0-terminated string to a double-0-terminated list; returns 0 when it does not fit. */
static int list_add(char *a_buffer, size_t a_size, size_t *a_used, const char *a_text)
{
	size_t l_len = strlen(a_text);
	if (*a_used + l_len + 2 > a_size)
		return 0;
	memcpy(a_buffer + *a_used, a_text, l_len + 1);
	*a_used += l_len + 1;
	a_buffer[*a_used] = 0;
	return 1;
}

int GetPrivateProfileString(const char *lpAppName, const char *lpKeyName, const char *lpDefault,
	char *lpReturnedString, int nSize, const char *lpFileName)
{
	if (!lpReturnedString || nSize <= 0)
		return 0;
	char *l_path = ini_path(lpFileName);
	ini_file l_ini;
	size_t l_used = 0;
	lpReturnedString[0] = 0;
	if (nSize > 1) lpReturnedString[1] = 0;
	pthread_mutex_lock(&g_ini_lock);
	ini_load(&l_ini, l_path);
	if (!lpAppName) {
		/* Every section name, each 0-terminated, the list ending in a second 0. */
		for (int s = 1; s < l_ini.count; s++)
			if (!list_add(lpReturnedString, nSize, &l_used, l_ini.sections[s].name))
				break;
	} else if (!lpKeyName) {
		/* Every key name of the section, the same way. */
		ini_section *l_sec = ini_find_section(&l_ini, lpAppName);
		for (int e = 0; l_sec && e < l_sec->count; e++)
			if (l_sec->entries[e].key && !list_add(lpReturnedString, nSize, &l_used, l_sec->entries[e].key))
				break;
	} else {
		ini_entry *l_entry = ini_find_entry(ini_find_section(&l_ini, lpAppName), lpKeyName);
		if (l_entry) {
			/* A value in matching quotes is read without them. */
			char *l_value = strdup(l_entry->value);
			size_t l_len = strlen(l_value);
			char *l_text = l_value;
			if (l_len >= 2 && (l_value[0] == '"' || l_value[0] == '\'') && l_value[l_len - 1] == l_value[0]) {
				l_value[l_len - 1] = 0;
				l_text++;
			}
			l_used = copy_text(lpReturnedString, nSize, l_text);
			free(l_value);
		} else {
			/* The default loses its trailing blanks. */
			char *l_default = strdup(lpDefault ? lpDefault : "");
			size_t l_len = strlen(l_default);
			while (l_len > 0 && l_default[l_len - 1] == ' ') l_default[--l_len] = 0;
			l_used = copy_text(lpReturnedString, nSize, l_default);
			free(l_default);
		}
	}
	ini_free(&l_ini);
	pthread_mutex_unlock(&g_ini_lock);
	free(l_path);
	return utf16_length(lpReturnedString, l_used);
}

unsigned int GetPrivateProfileInt(const char *lpAppName, const char *lpKeyName, int nDefault, const char *lpFileName)
{
	char l_value[256];
	if (GetPrivateProfileString(lpAppName, lpKeyName, "", l_value, sizeof l_value, lpFileName) == 0)
		return (unsigned int)nDefault;
	return (unsigned int)strtol(trim(l_value), NULL, 10);
}

int WritePrivateProfileString(const char *lpAppName, const char *lpKeyName, const char *lpString, const char *lpFileName)
{
	if (!lpAppName)
		return 0;
	char *l_path = ini_path(lpFileName);
	ini_file l_ini;
	pthread_mutex_lock(&g_ini_lock);
	ini_load(&l_ini, l_path);
	ini_section *l_sec = ini_find_section(&l_ini, lpAppName);
	if (!lpKeyName) {
		/* A null key deletes the whole section. */
		if (l_sec)
			ini_remove_section(&l_ini, l_sec);
	} else if (!lpString) {
		/* A null string deletes the key. */
		ini_entry *l_entry = ini_find_entry(l_sec, lpKeyName);
		if (l_entry) {
			free(l_entry->key);
			free(l_entry->value);
			free(l_entry->line);
			memmove(l_entry, l_entry + 1, (l_sec->count - (l_entry - l_sec->entries) - 1) * sizeof(ini_entry));
			l_sec->count--;
		}
	} else {
		if (!l_sec)
			l_sec = ini_add_section(&l_ini, lpAppName);
		ini_entry *l_entry = ini_find_entry(l_sec, lpKeyName);
		if (l_entry) {
			free(l_entry->value);
			free(l_entry->line);
			l_entry->value = strdup(lpString);
			l_entry->line = NULL;
		} else {
			ini_add_entry(l_sec, lpKeyName, lpString);
		}
	}
	int l_ok = ini_save(&l_ini, l_path);
	ini_free(&l_ini);
	pthread_mutex_unlock(&g_ini_lock);
	free(l_path);
	return l_ok;
}

int GetPrivateProfileSection(const char *lpAppName, char *lpReturnedString, int nSize, const char *lpFileName)
{
	if (!lpReturnedString || nSize <= 0)
		return 0;
	char *l_path = ini_path(lpFileName);
	ini_file l_ini;
	size_t l_used = 0;
	lpReturnedString[0] = 0;
	if (nSize > 1) lpReturnedString[1] = 0;
	pthread_mutex_lock(&g_ini_lock);
	ini_load(&l_ini, l_path);
	ini_section *l_sec = lpAppName ? ini_find_section(&l_ini, lpAppName) : NULL;
	for (int e = 0; l_sec && e < l_sec->count; e++) {
		if (!l_sec->entries[e].key)
			continue;
		char *l_pair = malloc(strlen(l_sec->entries[e].key) + strlen(l_sec->entries[e].value) + 2);
		sprintf(l_pair, "%s=%s", l_sec->entries[e].key, l_sec->entries[e].value);
		int l_fits = list_add(lpReturnedString, nSize, &l_used, l_pair);
		free(l_pair);
		if (!l_fits)
			break;
	}
	ini_free(&l_ini);
	pthread_mutex_unlock(&g_ini_lock);
	free(l_path);
	return (int)l_used;
}

/* lpString is a list of "key=value" strings ending in a double 0; it replaces the section.
 * A null list deletes the section. */
int WritePrivateProfileSection(const char *lpAppName, const char *lpString, const char *lpFileName)
{
	if (!lpAppName)
		return 0;
	char *l_path = ini_path(lpFileName);
	ini_file l_ini;
	pthread_mutex_lock(&g_ini_lock);
	ini_load(&l_ini, l_path);
	ini_section *l_sec = ini_find_section(&l_ini, lpAppName);
	if (l_sec)
		ini_remove_section(&l_ini, l_sec);
	if (lpString) {
		l_sec = ini_add_section(&l_ini, lpAppName);
		for (const char *p = lpString; *p; p += strlen(p) + 1) {
			char *l_pair = strdup(p);
			char *l_eq = strchr(l_pair, '=');
			if (l_eq) {
				*l_eq = 0;
				ini_add_entry(l_sec, trim(l_pair), trim(l_eq + 1));
			} else {
				ini_add_entry(l_sec, NULL, l_pair);
			}
			free(l_pair);
		}
	}
	int l_ok = ini_save(&l_ini, l_path);
	ini_free(&l_ini);
	pthread_mutex_unlock(&g_ini_lock);
	free(l_path);
	return l_ok;
}

int GetPrivateProfileSectionNames(char *lpReturnedString, int nSize, const char *lpFileName)
{
	if (!lpReturnedString || nSize <= 0)
		return 0;
	char *l_path = ini_path(lpFileName);
	ini_file l_ini;
	size_t l_used = 0;
	lpReturnedString[0] = 0;
	if (nSize > 1) lpReturnedString[1] = 0;
	pthread_mutex_lock(&g_ini_lock);
	ini_load(&l_ini, l_path);
	for (int s = 1; s < l_ini.count; s++)
		if (!list_add(lpReturnedString, nSize, &l_used, l_ini.sections[s].name))
			break;
	ini_free(&l_ini);
	pthread_mutex_unlock(&g_ini_lock);
	free(l_path);
	return (int)l_used;
}

/* ------------------------------------------------------- performance counter */

/* Monotonic clock in nanoseconds, so the frequency is 10^9 ticks per second. */
int QueryPerformanceCounter(int64_t *lpPerformanceCount)
{
	struct timespec l_now;
	if (!lpPerformanceCount || clock_gettime(CLOCK_MONOTONIC, &l_now) != 0)
		return 0;
	*lpPerformanceCount = (int64_t)l_now.tv_sec * 1000000000LL + l_now.tv_nsec;
	return 1;
}

int QueryPerformanceFrequency(int64_t *lpFrequency)
{
	if (!lpFrequency)
		return 0;
	*lpFrequency = 1000000000LL;
	return 1;
}

/* ------------------------------------------------------------ global atoms */

/* One table for the process. String atoms are 0xC000..0xFFFF, matched without regard to case
 * and counted; "#n" names the integer atom n (1..0xBFFF), which needs no entry. */
#define ATOM_FIRST 0xC000
#define ATOM_COUNT 0x4000
static char *g_atom_names[ATOM_COUNT];
static int g_atom_refs[ATOM_COUNT];
static pthread_mutex_t g_atom_lock = PTHREAD_MUTEX_INITIALIZER;

uint16_t GlobalAddAtom(const char *lpString)
{
	if (!lpString || !*lpString || strlen(lpString) > 255)
		return 0;
	if (lpString[0] == '#') {
		char *l_end;
		long l_value = strtol(lpString + 1, &l_end, 10);
		return (*l_end == 0 && l_value > 0 && l_value < ATOM_FIRST) ? (uint16_t)l_value : 0;
	}
	uint16_t l_atom = 0;
	int l_free = -1;
	pthread_mutex_lock(&g_atom_lock);
	for (int i = 0; i < ATOM_COUNT; i++) {
		if (g_atom_names[i] && strcasecmp(g_atom_names[i], lpString) == 0) {
			g_atom_refs[i]++;
			l_atom = (uint16_t)(ATOM_FIRST + i);
			break;
		}
		if (!g_atom_names[i] && l_free < 0)
			l_free = i;
	}
	if (!l_atom && l_free >= 0) {
		g_atom_names[l_free] = strdup(lpString);
		g_atom_refs[l_free] = 1;
		l_atom = (uint16_t)(ATOM_FIRST + l_free);
	}
	pthread_mutex_unlock(&g_atom_lock);
	return l_atom;
}

/* Mono hands the code's char[] buffer over as one byte per character, so the name goes back in
 * Latin-1 ('?' for what it cannot hold) and the count is in characters. */
static size_t copy_latin1(char *a_dest, size_t a_size, const char *a_utf8)
{
	size_t l_used = 0;
	const unsigned char *p = (const unsigned char *)a_utf8;
	while (*p && l_used + 1 < a_size) {
		unsigned int l_code = *p++;
		int l_more = l_code >= 0xF0 ? 3 : l_code >= 0xE0 ? 2 : l_code >= 0xC0 ? 1 : 0;
		l_code &= l_more == 3 ? 0x07 : l_more == 2 ? 0x0F : l_more == 1 ? 0x1F : 0xFF;
		while (l_more-- > 0 && (*p & 0xC0) == 0x80)
			l_code = (l_code << 6) | (*p++ & 0x3F);
		a_dest[l_used++] = (char)(l_code < 0x100 ? l_code : '?');
	}
	a_dest[l_used] = 0;
	return l_used;
}

uint32_t GlobalGetAtomName(uint16_t nAtom, char *lpBuffer, int nSize)
{
	if (!lpBuffer || nSize <= 0 || nAtom == 0)
		return 0;
	size_t l_used = 0;
	if (nAtom < ATOM_FIRST) {
		char l_text[16];
		snprintf(l_text, sizeof l_text, "#%u", nAtom);
		l_used = copy_text(lpBuffer, nSize, l_text);
	} else {
		pthread_mutex_lock(&g_atom_lock);
		char *l_name = g_atom_names[nAtom - ATOM_FIRST];
		if (l_name)
			l_used = copy_latin1(lpBuffer, nSize, l_name);
		pthread_mutex_unlock(&g_atom_lock);
	}
	return (uint32_t)l_used;
}

/* Returns 0 on success, the atom itself when it was not found. */
uint16_t GlobalDeleteAtom(uint16_t nAtom)
{
	if (nAtom < ATOM_FIRST)
		return 0;
	uint16_t l_result = nAtom;
	pthread_mutex_lock(&g_atom_lock);
	int i = nAtom - ATOM_FIRST;
	if (g_atom_names[i]) {
		if (--g_atom_refs[i] == 0) {
			free(g_atom_names[i]);
			g_atom_names[i] = NULL;
		}
		l_result = 0;
	}
	pthread_mutex_unlock(&g_atom_lock);
	return l_result;
}

/* ------------------------------------------------------------- drive types */

/* Win32 values: 0 unknown, 1 no such root, 2 removable, 3 fixed, 4 remote, 5 CD-ROM, 6 RAM disk.
 * The kind comes from the file system that holds the path. */
unsigned int GetDriveType(const char *lpRootPathName)
{
	char *l_path = ini_path(lpRootPathName ? lpRootPathName : "/");
	struct statfs l_fs;
	struct stat l_st;
	unsigned int l_type = 1;
	if (stat(l_path, &l_st) == 0 && S_ISDIR(l_st.st_mode) && statfs(l_path, &l_fs) == 0) {
		switch ((unsigned long)l_fs.f_type) {
		case 0x6969:      /* NFS */
		case 0xFF534D42:  /* CIFS */
		case 0xFE534D42:  /* SMB2 */
		case 0x517B:      /* SMB */
		case 0x65735546:  /* FUSE */
			l_type = 4; break;
		case 0x01021994:  /* tmpfs */
		case 0x858458F6:  /* ramfs */
			l_type = 6; break;
		case 0x9660:      /* ISO 9660 */
		case 0x15013346:  /* UDF */
			l_type = 5; break;
		default:
			l_type = 3; break;
		}
	}
	free(l_path);
	return l_type;
}
