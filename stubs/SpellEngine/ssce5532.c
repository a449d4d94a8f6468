/*
 * Stands in for the native spell engine ssce5532.dll that Sentry.SpellingCheckerEngine (011_UILib)
 * calls through DllImport. Only the entry points UILib calls are here. Lexicons are text files,
 * one word per line, read from the main lexicon path/files and the user lexicon path/files the
 * caller sets (backslashes are taken as '/'); lexicon id 0 is the session's temporary lexicon
 * (name ""). Words are checked case-insensitively against every lexicon; suggestions are the
 * lexicon words closest by edit distance. The control-checking calls hand the control's window to
 * SpellEngine.ControlCheck (SpellEngine.dll, beside this library) through the Mono runtime that
 * loaded this library; it marks the control's misspelt words.
 */
#define _GNU_SOURCE /* dladdr */
#include <ctype.h>
#include <dlfcn.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

#define OK_RSLT 0
#define MISSPELLED_WORD_RSLT 1
#define BAD_LEXICON_ID_ERR (-7)
#define BUFFER_TOO_SMALL_ERR (-8)
#define FILE_OPEN_ERR (-24)
#define MAX_WORD_SZ 81
#define MAX_LEX 32
#define PATH_SZ 1024

typedef struct {
    char name[PATH_SZ];  /* file name as the caller names it ("" for the temporary lexicon) */
    char path[PATH_SZ];  /* full path of the file, "" for the temporary lexicon */
    char **words;
    int count, cap;
} Lexicon;

static Lexicon lexicons[MAX_LEX];
static int lexCount = 0;
static int loaded = 0;
static char iniFile[PATH_SZ], mainLexPath[PATH_SZ], mainLexFiles[PATH_SZ], userLexPath[PATH_SZ], userLexFiles[PATH_SZ];

static void copyPath(char *dst, const char *src)
{
    size_t i;
    for (i = 0; src && src[i] && i < PATH_SZ - 1; i++)
        dst[i] = src[i] == '\\' ? '/' : src[i];
    dst[i] = 0;
}

static void trim(char *s)
{
    size_t n = strlen(s);
    while (n > 0 && isspace((unsigned char)s[n - 1])) s[--n] = 0;
    size_t b = 0;
    while (s[b] && isspace((unsigned char)s[b])) b++;
    if (b) memmove(s, s + b, n - b + 1);
}

static void addWord(Lexicon *lex, const char *word)
{
    if (lex->count == lex->cap) {
        lex->cap = lex->cap ? lex->cap * 2 : 64;
        lex->words = realloc(lex->words, sizeof(char *) * lex->cap);
    }
    lex->words[lex->count++] = strdup(word);
}

static void clearWords(Lexicon *lex)
{
    for (int i = 0; i < lex->count; i++) free(lex->words[i]);
    lex->count = 0;
}

static void readFile(Lexicon *lex)
{
    char line[PATH_SZ];
    FILE *f;
    clearWords(lex);
    if (!lex->path[0] || !(f = fopen(lex->path, "r"))) return;
    while (fgets(line, sizeof line, f)) {
        char *tab = strchr(line, '\t');   /* "word<TAB>other word" keeps the word only */
        if (tab) *tab = 0;
        trim(line);
        if (line[0]) addWord(lex, line);
    }
    fclose(f);
}

static void addLexicons(const char *dir, const char *list)
{
    char copy[PATH_SZ];
    strncpy(copy, list, PATH_SZ - 1);
    copy[PATH_SZ - 1] = 0;
    for (char *name = strtok(copy, ","); name && lexCount < MAX_LEX; name = strtok(NULL, ",")) {
        trim(name);
        if (!name[0]) continue;
        Lexicon *lex = &lexicons[lexCount++];
        memset(lex, 0, sizeof *lex);
        strncpy(lex->name, name, PATH_SZ - 1);
        snprintf(lex->path, PATH_SZ, "%s%s%s", dir, dir[0] && dir[strlen(dir) - 1] != '/' ? "/" : "", name);
        readFile(lex);
    }
}

/* Loads the lexicons named so far; the temporary lexicon keeps its words. */
static void load(void)
{
    if (loaded) return;
    if (lexCount == 0) { memset(&lexicons[0], 0, sizeof lexicons[0]); lexCount = 1; }
    for (int i = 1; i < lexCount; i++) { clearWords(&lexicons[i]); free(lexicons[i].words); }
    lexCount = 1;
    addLexicons(mainLexPath, mainLexFiles);
    addLexicons(userLexPath, userLexFiles);
    loaded = 1;
}

static Lexicon *lexById(short lexId)
{
    load();
    return lexId >= 0 && lexId < lexCount ? &lexicons[lexId] : NULL;
}

static int hasWord(const char *word)
{
    load();
    for (int l = 0; l < lexCount; l++)
        for (int i = 0; i < lexicons[l].count; i++)
            if (strcasecmp(lexicons[l].words[i], word) == 0) return 1;
    return 0;
}

static int distance(const char *a, const char *b)
{
    int la = strlen(a), lb = strlen(b);
    int *prev = malloc(sizeof(int) * (lb + 1)), *cur = malloc(sizeof(int) * (lb + 1));
    for (int j = 0; j <= lb; j++) prev[j] = j;
    for (int i = 1; i <= la; i++) {
        cur[0] = i;
        for (int j = 1; j <= lb; j++) {
            int cost = tolower((unsigned char)a[i - 1]) == tolower((unsigned char)b[j - 1]) ? 0 : 1;
            int v = prev[j - 1] + cost;
            if (prev[j] + 1 < v) v = prev[j] + 1;
            if (cur[j - 1] + 1 < v) v = cur[j - 1] + 1;
            cur[j] = v;
        }
        int *t = prev; prev = cur; cur = t;
    }
    int d = prev[lb];
    free(prev); free(cur);
    return d;
}

short SSCE_SetIniFile(const char *file) { copyPath(iniFile, file); return 0; }
short SSCE_SetKey(int key) { (void)key; return 0; }
short SSCE_GetSid(void) { return 1; }
short SSCE_SetMainLexPath(const char *path) { copyPath(mainLexPath, path); loaded = 0; return 0; }
short SSCE_SetMainLexFiles(const char *files) { strncpy(mainLexFiles, files ? files : "", PATH_SZ - 1); loaded = 0; return 0; }
short SSCE_SetUserLexPath(const char *path) { copyPath(userLexPath, path); loaded = 0; return 0; }
short SSCE_SetUserLexFiles(const char *files) { strncpy(userLexFiles, files ? files : "", PATH_SZ - 1); loaded = 0; return 0; }

/* The id of the lexicon with that file name; "" is the temporary lexicon (id 0). */
short SSCE_GetLexId(const char *name)
{
    load();
    for (int l = 0; l < lexCount; l++)
        if (strcasecmp(lexicons[l].name, name ? name : "") == 0) return (short)l;
    return BAD_LEXICON_ID_ERR;
}

/* Adds the word to the lexicon, and to its file when it has one. */
short SSCE_AddToLex(short sid, short lexId, const char *word, short action, const char *otherWord)
{
    (void)sid; (void)action; (void)otherWord;
    Lexicon *lex = lexById(lexId);
    if (!lex) return BAD_LEXICON_ID_ERR;
    if (!word || !word[0]) return 0;
    addWord(lex, word);
    if (lex->path[0]) {
        FILE *f = fopen(lex->path, "a");
        if (!f) return FILE_OPEN_ERR;
        fprintf(f, "%s\n", word);
        fclose(f);
    }
    return 0;
}

/* Reads the lexicon's file again. */
int SSCE_SyncLex(short sid, short lexId)
{
    (void)sid;
    Lexicon *lex = lexById(lexId);
    if (!lex) return BAD_LEXICON_ID_ERR;
    if (lex->path[0]) readFile(lex);
    return 0;
}

short SSCE_GetLexInfo(short sid, short lexId, int *size, short *format, short *lang)
{
    (void)sid;
    Lexicon *lex = lexById(lexId);
    if (!lex) return BAD_LEXICON_ID_ERR;
    int n = 1;
    for (int i = 0; i < lex->count; i++) n += strlen(lex->words[i]) + 1;
    *size = n;
    *format = 1;                      /* text lexicon */
    *lang = ('x' << 8) | 'x';
    return 0;
}

/* The words, each ending in a zero, with one more zero after the last. */
int SSCE_GetLex(short sid, short lexId, char *buf, int bufSz)
{
    (void)sid;
    Lexicon *lex = lexById(lexId);
    if (!lex) return BAD_LEXICON_ID_ERR;
    int pos = 0;
    for (int i = 0; i < lex->count; i++) {
        int len = strlen(lex->words[i]);
        if (pos + len + 2 > bufSz) return BUFFER_TOO_SMALL_ERR;
        memcpy(buf + pos, lex->words[i], len + 1);
        pos += len + 1;
    }
    if (pos < bufSz) buf[pos] = 0;
    return 0;
}

short SSCE_CheckWord(short sid, const char *word, char *otherWord, short otherWordSz)
{
    (void)sid;
    if (otherWord && otherWordSz > 0) otherWord[0] = 0;
    if (!word || !word[0] || hasWord(word)) return OK_RSLT;
    return MISSPELLED_WORD_RSLT;
}

/* Up to scoreSz words closest to the word (edit distance at most 3), best first; returns the count. */
short SSCE_Suggest(short sid, const char *word, short depth, char *buf, int bufSz, short *scores, short scoreSz)
{
    (void)sid; (void)depth;
    load();
    int found = 0, cap = 0, *dist = NULL;
    const char **cand = NULL;
    for (int l = 0; l < lexCount; l++)
        for (int i = 0; i < lexicons[l].count; i++) {
            const char *w = lexicons[l].words[i];
            int d = distance(word, w), dup = 0;
            if (d > 3) continue;
            for (int k = 0; k < found && !dup; k++) dup = strcasecmp(cand[k], w) == 0;
            if (dup) continue;
            if (found == cap) {
                cap = cap ? cap * 2 : 32;
                cand = realloc(cand, sizeof(char *) * cap);
                dist = realloc(dist, sizeof(int) * cap);
            }
            /* insertion keeps the list ordered by distance, earlier words first on ties */
            int k = found++;
            for (; k > 0 && dist[k - 1] > d; k--) { cand[k] = cand[k - 1]; dist[k] = dist[k - 1]; }
            cand[k] = w; dist[k] = d;
        }
    int n = found < scoreSz ? found : scoreSz, pos = 0;
    for (int k = 0; k < n; k++) {
        int len = strlen(cand[k]);
        if (pos + len + 2 > bufSz) { n = k; break; }
        memcpy(buf + pos, cand[k], len + 1);
        pos += len + 1;
        scores[k] = (short)(100 - 20 * dist[k]);
    }
    if (pos < bufSz) buf[pos] = 0;
    free(cand); free(dist);
    return (short)n;
}

/* The Mono embedding calls the control checks use; the runtime that loads this library has them. */
extern void *mono_domain_get(void);
extern void *mono_domain_assembly_open(void *domain, const char *name);
extern void *mono_assembly_get_image(void *assembly);
extern void *mono_class_from_name(void *image, const char *nameSpace, const char *name);
extern void *mono_class_get_method_from_name(void *klass, const char *name, int paramCount);
extern void *mono_runtime_invoke(void *method, void *obj, void **params, void **exc);
extern void *mono_object_unbox(void *obj);

/* Checks the control's text (its selection only when aSelTextOnly) and marks each misspelt word in
   aMarkColor; returns OK_RSLT, or a negative value when the window is no rich edit control. */
static int checkCtrl(void *aCtrlWin, int aSelTextOnly, unsigned int aOptions, unsigned int aMarkColor)
{
    static void *mMethod;
    if (!mMethod) {
        Dl_info wInfo;
        char wPath[PATH_SZ];
        if (!dladdr((void *)checkCtrl, &wInfo)) return FILE_OPEN_ERR;
        snprintf(wPath, PATH_SZ - 16, "%s", wInfo.dli_fname);
        char *wSlash = strrchr(wPath, '/');
        strcpy(wSlash ? wSlash + 1 : wPath, "SpellEngine.dll");
        void *wAssembly = mono_domain_assembly_open(mono_domain_get(), wPath);
        void *wClass = wAssembly ? mono_class_from_name(mono_assembly_get_image(wAssembly), "SpellEngine", "ControlCheck") : NULL;
        mMethod = wClass ? mono_class_get_method_from_name(wClass, "Check", 4) : NULL;
        if (!mMethod) return FILE_OPEN_ERR;
    }
    void *wExc = NULL;
    void *wArgs[] = { &aCtrlWin, &aSelTextOnly, &aOptions, &aMarkColor };
    void *wResult = mono_runtime_invoke(mMethod, NULL, wArgs, &wExc);
    return wExc || !wResult ? -1 : *(int *)mono_object_unbox(wResult);
}

/* Without a dialog to step through, the misspelt words are marked in red (COLORREF 0x0000FF). */
short SSCE_CheckCtrlDlg(void *parent, void *ctrlWin, short selTextOnly) { (void)parent; return (short)checkCtrl(ctrlWin, selTextOnly, 0, 0x0000FF); }
int SSCE_CheckCtrlBackgroundRecheckAll(void *ctrlWin, unsigned int options, unsigned int markColor) { return checkCtrl(ctrlWin, 0, options, markColor); }
int SSCE_CheckCtrlBackgroundNotify(void *ctrlWin, unsigned int options, unsigned int markColor) { return checkCtrl(ctrlWin, 0, options, markColor); }
