/*
 * Stands in for the Windows multimedia library (winmm.dll) behind AudioLib's MCI recorder
 * (SafeNativeMethods): the MCI "waveaudio" string commands, mciSendCommand's MCI_SET of the wave
 * input/output device, mciGetErrorString and the waveIn/waveOut device queries.
 * Linux machines running Mono have no winmm, so this small library plays the sound device:
 *  - one stand-in microphone ("Stand-in Microphone") whose sound is the WAV file named by the
 *    environment variable WINMM_STANDIN_INPUT (looped; silence when unset);
 *  - one stand-in speaker ("Stand-in Speaker") that writes what it plays to the WAV file named by
 *    WINMM_STANDIN_OUTPUT (when set).
 * Recording and playback run in real time (milliseconds on the monotonic clock); audio is kept in
 * memory as 16-bit PCM and saved/opened as RIFF WAVE files.
 */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <ctype.h>
#include <stdint.h>
#include <time.h>
#include <pthread.h>

#define MCIERR_BASE 256
#define MCIERR_INVALID_DEVICE_ID (MCIERR_BASE + 1)
#define MCIERR_UNRECOGNIZED_KEYWORD (MCIERR_BASE + 3)
#define MCIERR_UNRECOGNIZED_COMMAND (MCIERR_BASE + 5)
#define MCIERR_INVALID_DEVICE_NAME (MCIERR_BASE + 7)
#define MCIERR_OUT_OF_MEMORY (MCIERR_BASE + 8)
#define MCIERR_CANNOT_LOAD_DRIVER (MCIERR_BASE + 10)
#define MCIERR_FILE_NOT_FOUND (MCIERR_BASE + 19)
#define MCIERR_OUTOFRANGE (MCIERR_BASE + 26)
#define MCIERR_INVALID_FILE (MCIERR_BASE + 40)
#define MCIERR_DUPLICATE_ALIAS (MCIERR_BASE + 33)
#define MCIERR_FILE_WRITE (MCIERR_BASE + 44)

#define MCI_SET 0x080D
#define MCI_WAVE_INPUT 0x00400000
#define MCI_WAVE_OUTPUT 0x00800000

#define MAX_DEVICES 32
enum { MODE_STOPPED, MODE_PLAYING, MODE_RECORDING, MODE_PAUSED };

typedef struct {
    int used;
    unsigned id;
    char alias[128];
    int16_t *samples;      /* interleaved frames */
    size_t frames, capacity;
    unsigned rate, channels;
    size_t pos;            /* frame position */
    int mode, paused_mode;
    int overwrite;
    double start_ms;       /* clock at the start of the current play/record run */
    size_t start_pos;      /* position at the start of the run */
    size_t done;           /* frames already played/recorded in this run */
    unsigned speed;        /* thousandths of normal speed */
    unsigned input, output;
} device_t;

static device_t devices[MAX_DEVICES];
static unsigned next_id = 1;
static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;

/* what the stand-in speaker has played, written to WINMM_STANDIN_OUTPUT */
static int16_t *played;
static size_t played_frames, played_capacity;
static unsigned played_rate = 11025, played_channels = 1;
static char played_path[1024];

/* the stand-in microphone's sound */
static int16_t *input_samples;
static size_t input_frames;
static unsigned input_rate;
static char input_path[1024];
static size_t input_cursor;

static double now_ms(void)
{
    struct timespec ts;
    clock_gettime(CLOCK_MONOTONIC, &ts);
    return ts.tv_sec * 1000.0 + ts.tv_nsec / 1e6;
}

static int ensure(int16_t **buf, size_t *cap, size_t need)
{
    if (need <= *cap) return 1;
    size_t n = *cap ? *cap : 4096;
    while (n < need) n *= 2;
    int16_t *p = realloc(*buf, n * sizeof(int16_t));
    if (!p) return 0;
    *buf = p; *cap = n;
    return 1;
}

static uint32_t rd32(const unsigned char *p) { return p[0] | (p[1] << 8) | (p[2] << 16) | ((uint32_t)p[3] << 24); }
static uint16_t rd16(const unsigned char *p) { return p[0] | (p[1] << 8); }

/* Under MONO_IOMAP the program's Windows paths name folders with backslashes: read them the same way. */
static FILE *open_file(const char *path, const char *mode)
{
    if (!getenv("MONO_IOMAP") || !strchr(path, '\\')) return fopen(path, mode);
    char *p = strdup(path);
    for (char *c = p; *c; c++) if (*c == '\\') *c = '/';
    FILE *f = fopen(p, mode);
    free(p);
    return f;
}

/* Reads a PCM WAV file (8 or 16 bit) into interleaved 16-bit samples. */
static int read_wav(const char *path, int16_t **out, size_t *frames, unsigned *rate, unsigned *channels)
{
    FILE *f = open_file(path, "rb");
    if (!f) return MCIERR_FILE_NOT_FOUND;
    fseek(f, 0, SEEK_END);
    long size = ftell(f);
    fseek(f, 0, SEEK_SET);
    unsigned char *data = malloc(size > 0 ? size : 1);
    if (!data || fread(data, 1, size, f) != (size_t)size) { fclose(f); free(data); return MCIERR_INVALID_FILE; }
    fclose(f);
    if (size < 12 || memcmp(data, "RIFF", 4) || memcmp(data + 8, "WAVE", 4)) { free(data); return MCIERR_INVALID_FILE; }
    unsigned bits = 16, ch = 1, sr = 11025, fmt = 0;
    const unsigned char *pcm = NULL; size_t pcm_len = 0;
    long off = 12;
    while (off + 8 <= size) {
        uint32_t len = rd32(data + off + 4);
        if (!memcmp(data + off, "fmt ", 4) && len >= 16) {
            fmt = rd16(data + off + 8); ch = rd16(data + off + 10); sr = rd32(data + off + 12); bits = rd16(data + off + 22);
        } else if (!memcmp(data + off, "data", 4)) {
            pcm = data + off + 8;
            pcm_len = len;
            if (off + 8 + (long)pcm_len > size) pcm_len = size - off - 8;
        }
        off += 8 + len + (len & 1);
    }
    if (!pcm || fmt != 1 || (bits != 8 && bits != 16) || ch == 0) { free(data); return MCIERR_INVALID_FILE; }
    size_t n = pcm_len / (bits / 8);
    int16_t *s = malloc((n ? n : 1) * sizeof(int16_t));
    for (size_t i = 0; i < n; i++)
        s[i] = bits == 16 ? (int16_t)rd16(pcm + 2 * i) : (int16_t)((pcm[i] - 128) << 8);
    free(data);
    *out = s; *frames = n / ch; *rate = sr; *channels = ch;
    return 0;
}

static int write_wav(const char *path, const int16_t *s, size_t frames, unsigned rate, unsigned channels)
{
    FILE *f = open_file(path, "wb");
    if (!f) return MCIERR_FILE_WRITE;
    uint32_t bytes = (uint32_t)(frames * channels * 2);
    unsigned char h[44];
    memcpy(h, "RIFF", 4);
    uint32_t v = 36 + bytes; memcpy(h + 4, &v, 4);
    memcpy(h + 8, "WAVEfmt ", 8);
    v = 16; memcpy(h + 16, &v, 4);
    uint16_t w = 1; memcpy(h + 20, &w, 2);
    w = channels; memcpy(h + 22, &w, 2);
    v = rate; memcpy(h + 24, &v, 4);
    v = rate * channels * 2; memcpy(h + 28, &v, 4);
    w = channels * 2; memcpy(h + 32, &w, 2);
    w = 16; memcpy(h + 34, &w, 2);
    memcpy(h + 36, "data", 4);
    memcpy(h + 40, &bytes, 4);
    int ok = fwrite(h, 1, 44, f) == 44 && fwrite(s, 2, frames * channels, f) == frames * channels;
    fclose(f);
    return ok ? 0 : MCIERR_FILE_WRITE;
}

static void load_input(void)
{
    const char *path = getenv("WINMM_STANDIN_INPUT");
    if (!path || !*path) { free(input_samples); input_samples = NULL; input_frames = 0; input_path[0] = 0; return; }
    if (!strcmp(path, input_path)) return;
    int16_t *s; size_t frames; unsigned rate, ch;
    free(input_samples); input_samples = NULL; input_frames = 0; input_cursor = 0;
    snprintf(input_path, sizeof input_path, "%s", path);
    if (read_wav(path, &s, &frames, &rate, &ch)) return;
    input_samples = malloc((frames ? frames : 1) * sizeof(int16_t));
    for (size_t i = 0; i < frames; i++) {
        int sum = 0;
        for (unsigned c = 0; c < ch; c++) sum += s[i * ch + c];
        input_samples[i] = (int16_t)(sum / (int)ch);
    }
    free(s);
    input_frames = frames; input_rate = rate;
}

/* One mono sample the microphone hears, the input cursor counted in device frames at `rate`. */
static int16_t mic_sample(size_t cursor, unsigned rate)
{
    if (!input_frames) return 0;
    size_t i = (size_t)((double)cursor * input_rate / rate) % input_frames;
    return input_samples[i];
}

static void flush_played(void)
{
    const char *path = getenv("WINMM_STANDIN_OUTPUT");
    if (path && *path) write_wav(path, played, played_frames, played_rate, played_channels);
}

static unsigned to_ms(device_t *d, size_t frames);

/* Brings a playing or recording device up to the present moment. */
static void advance(device_t *d)
{
    if (d->mode != MODE_PLAYING && d->mode != MODE_RECORDING) return;
    double elapsed = now_ms() - d->start_ms;
    if (elapsed < 0) elapsed = 0;
    if (d->mode == MODE_PLAYING) {
        size_t target = d->start_pos + (size_t)(elapsed * d->rate / 1000.0 * d->speed / 1000.0);
        /* position and length are told in whole ms: once they read equal, playing has ended */
        if (target > d->frames || to_ms(d, target) >= to_ms(d, d->frames)) target = d->frames;
        const char *out = getenv("WINMM_STANDIN_OUTPUT");
        if (!out) out = "";
        if (strcmp(out, played_path) || played_rate != d->rate || played_channels != d->channels) {
            /* a new speaker file starts empty */
            snprintf(played_path, sizeof played_path, "%s", out);
            played_frames = 0; played_rate = d->rate; played_channels = d->channels;
        }
        if (target > d->pos && *out) {
            size_t n = target - d->pos;
            if (ensure(&played, &played_capacity, (played_frames + n) * d->channels)) {
                memcpy(played + played_frames * d->channels, d->samples + d->pos * d->channels, n * d->channels * sizeof(int16_t));
                played_frames += n;
            }
        }
        if (target > d->pos) d->pos = target;
        if (d->pos >= d->frames) { d->mode = MODE_STOPPED; flush_played(); }
    } else {
        size_t want = (size_t)(elapsed * d->rate / 1000.0);
        if (want <= d->done) return;
        size_t n = want - d->done;
        size_t ch = d->channels;
        size_t extra = d->overwrite ? (d->pos + n > d->frames ? d->pos + n - d->frames : 0) : n;
        if (!ensure(&d->samples, &d->capacity, (d->frames + extra) * ch)) return;
        if (!d->overwrite)
            memmove(d->samples + (d->pos + n) * ch, d->samples + d->pos * ch, (d->frames - d->pos) * ch * sizeof(int16_t));
        for (size_t i = 0; i < n; i++) {
            int16_t v = mic_sample(input_cursor++, d->rate);
            for (size_t c = 0; c < ch; c++) d->samples[(d->pos + i) * ch + c] = v;
        }
        d->frames += extra;
        d->pos += n;
        d->done = want;
    }
}

static device_t *find(const char *name)
{
    char *end;
    unsigned long id = strtoul(name, &end, 10);
    for (int i = 0; i < MAX_DEVICES; i++) {
        if (!devices[i].used) continue;
        if (*end == 0 && end != name) { if (devices[i].id == id) return &devices[i]; }
        else if (!strcasecmp(devices[i].alias, name)) return &devices[i];
    }
    return NULL;
}

static unsigned to_ms(device_t *d, size_t frames) { return (unsigned)((double)frames * 1000.0 / d->rate + 0.5); }
static size_t to_frames(device_t *d, long ms) { if (ms < 0) ms = 0; return (size_t)((double)ms * d->rate / 1000.0 + 0.5); }

static int reply(char *ret, int len, const char *text)
{
    if (ret && len > 0) snprintf(ret, len, "%s", text);
    return 0;
}

/* Splits a command into words; a double-quoted word may hold spaces. */
static int tokenize(const char *cmd, char words[][1024], int max)
{
    int n = 0;
    while (*cmd && n < max) {
        while (isspace((unsigned char)*cmd)) cmd++;
        if (!*cmd) break;
        char *w = words[n]; int k = 0;
        if (*cmd == '"') {
            cmd++;
            while (*cmd && *cmd != '"' && k < 1023) w[k++] = *cmd++;
            if (*cmd == '"') cmd++;
        } else {
            while (*cmd && !isspace((unsigned char)*cmd) && k < 1023) w[k++] = *cmd++;
        }
        w[k] = 0; n++;
    }
    return n;
}

static void stop_run(device_t *d)
{
    advance(d);
    if (d->mode == MODE_PLAYING) flush_played();
    d->mode = MODE_STOPPED;
}

static void start_run(device_t *d, int mode)
{
    d->mode = mode;
    d->start_ms = now_ms();
    d->start_pos = d->pos;
    d->done = 0;
}

static int command(const char *cmd, char *ret, int retlen)
{
    char w[24][1024];
    int n = tokenize(cmd, w, 24);
    if (n < 2) return MCIERR_UNRECOGNIZED_COMMAND;
    const char *verb = w[0];
    if (ret && retlen > 0) ret[0] = 0;

    if (!strcasecmp(verb, "open")) {
        const char *alias = NULL; int waveaudio = 0;
        for (int i = 2; i + 1 < n; i++) {
            if (!strcasecmp(w[i], "alias")) alias = w[i + 1];
            if (!strcasecmp(w[i], "type") && !strcasecmp(w[i + 1], "waveaudio")) waveaudio = 1;
        }
        if (!waveaudio) return MCIERR_CANNOT_LOAD_DRIVER;
        if (!alias) alias = w[1];
        if (find(alias)) return MCIERR_DUPLICATE_ALIAS;
        device_t *d = NULL;
        for (int i = 0; i < MAX_DEVICES; i++) if (!devices[i].used) { d = &devices[i]; break; }
        if (!d) return MCIERR_OUT_OF_MEMORY;
        memset(d, 0, sizeof *d);
        d->rate = 11025; d->channels = 1; d->speed = 1000;
        if (strcasecmp(w[1], "new")) {
            int err = read_wav(w[1], &d->samples, &d->frames, &d->rate, &d->channels);
            if (err) return err;
            d->capacity = d->frames * d->channels;
        }
        d->used = 1; d->id = next_id++;
        snprintf(d->alias, sizeof d->alias, "%.127s", alias);
        char id[32]; snprintf(id, sizeof id, "%u", d->id);
        return reply(ret, retlen, id);
    }

    if (!strcasecmp(verb, "close") && !strcasecmp(w[1], "all")) {
        for (int i = 0; i < MAX_DEVICES; i++) if (devices[i].used) { stop_run(&devices[i]); free(devices[i].samples); devices[i].used = 0; }
        return 0;
    }

    device_t *d = find(w[1]);
    if (!d) return MCIERR_INVALID_DEVICE_NAME;
    advance(d);

    if (!strcasecmp(verb, "close")) {
        stop_run(d); free(d->samples); memset(d, 0, sizeof *d);
        return 0;
    }
    if (!strcasecmp(verb, "set")) {
        for (int i = 2; i < n; i++) {
            if (i + 1 < n && !strcasecmp(w[i], "samplespersec") && d->frames == 0) d->rate = (unsigned)atoi(w[i + 1]);
            else if (i + 1 < n && !strcasecmp(w[i], "channels") && d->frames == 0) d->channels = (unsigned)atoi(w[i + 1]) ? (unsigned)atoi(w[i + 1]) : 1;
            else if (i + 1 < n && !strcasecmp(w[i], "bitspersample") && atoi(w[i + 1]) != 16) return MCIERR_OUTOFRANGE;
            else if (i + 1 < n && !strcasecmp(w[i], "speed")) d->speed = (unsigned)atoi(w[i + 1]);
        }
        if (d->mode == MODE_PLAYING) start_run(d, MODE_PLAYING);
        return 0;
    }
    if (!strcasecmp(verb, "status")) {
        if (n < 3) return MCIERR_UNRECOGNIZED_KEYWORD;
        char text[64];
        if (!strcasecmp(w[2], "length")) snprintf(text, sizeof text, "%u", to_ms(d, d->frames));
        else if (!strcasecmp(w[2], "position")) snprintf(text, sizeof text, "%u", to_ms(d, d->pos));
        else if (!strcasecmp(w[2], "mode"))
            snprintf(text, sizeof text, "%s", d->mode == MODE_PLAYING ? "playing" : d->mode == MODE_RECORDING ? "recording" : d->mode == MODE_PAUSED ? "paused" : "stopped");
        else if (!strcasecmp(w[2], "level")) {
            /* peak of the last 50 ms the microphone hears */
            load_input();
            int peak = 0;
            size_t window = d->rate / 20 ? d->rate / 20 : 1;
            size_t cur = (size_t)(now_ms() * d->rate / 1000.0);
            for (size_t i = 0; i < window; i++) { int v = abs((int)mic_sample(cur + i, d->rate)); if (v > peak) peak = v; }
            if (peak > 32767) peak = 32767;
            snprintf(text, sizeof text, "%d", peak);
        }
        else return MCIERR_UNRECOGNIZED_KEYWORD;
        return reply(ret, retlen, text);
    }
    if (!strcasecmp(verb, "seek")) {
        if (n < 4 || strcasecmp(w[2], "to")) return MCIERR_UNRECOGNIZED_KEYWORD;
        stop_run(d);
        size_t p = !strcasecmp(w[3], "start") ? 0 : !strcasecmp(w[3], "end") ? d->frames : to_frames(d, atol(w[3]));
        /* the length reported in ms is rounded, so seeking to it lands on the last frame */
        if (p > d->frames && atol(w[3]) <= (long)to_ms(d, d->frames)) p = d->frames;
        if (p > d->frames) return MCIERR_OUTOFRANGE;
        d->pos = p;
        return 0;
    }
    if (!strcasecmp(verb, "play")) {
        stop_run(d);
        if (d->pos >= d->frames) return 0;
        start_run(d, MODE_PLAYING);
        return 0;
    }
    if (!strcasecmp(verb, "record")) {
        stop_run(d);
        load_input();
        d->overwrite = n > 2 && !strcasecmp(w[2], "overwrite");
        start_run(d, MODE_RECORDING);
        return 0;
    }
    if (!strcasecmp(verb, "stop")) { stop_run(d); return 0; }
    if (!strcasecmp(verb, "pause")) {
        if (d->mode == MODE_PLAYING || d->mode == MODE_RECORDING) { int m = d->mode; stop_run(d); d->paused_mode = m; d->mode = MODE_PAUSED; }
        return 0;
    }
    if (!strcasecmp(verb, "resume")) {
        if (d->mode == MODE_PAUSED) start_run(d, d->paused_mode);
        return 0;
    }
    if (!strcasecmp(verb, "save")) {
        if (n < 3) return MCIERR_UNRECOGNIZED_KEYWORD;
        return write_wav(w[2], d->samples, d->frames, d->rate, d->channels);
    }
    return MCIERR_UNRECOGNIZED_COMMAND;
}

unsigned mciSendStringA(const char *cmd, char *ret, int retlen, void *callback)
{
    (void)callback;
    if (!cmd) return MCIERR_UNRECOGNIZED_COMMAND;
    pthread_mutex_lock(&lock);
    int err = command(cmd, ret, retlen);
    pthread_mutex_unlock(&lock);
    return (unsigned)err;
}

/* MCI_WAVE_SET_PARMS: the two fields this library reads */
typedef struct {
    uintptr_t dwCallback;
    uint32_t dwTimeFormat;
    uint32_t dwAudio;
    uint32_t wInput;
    uint32_t wOutput;
} wave_set_parms_t;

unsigned mciSendCommandA(unsigned id, unsigned msg, uint32_t flags, void *parms)
{
    unsigned err = 0;
    pthread_mutex_lock(&lock);
    device_t *d = NULL;
    for (int i = 0; i < MAX_DEVICES; i++) if (devices[i].used && devices[i].id == id) d = &devices[i];
    if (!d) err = MCIERR_INVALID_DEVICE_ID;
    else if (msg != MCI_SET || !parms) err = MCIERR_UNRECOGNIZED_COMMAND;
    else {
        wave_set_parms_t *p = parms;
        if (flags & MCI_WAVE_INPUT) { if (p->wInput != 0) err = MCIERR_OUTOFRANGE; else d->input = p->wInput; }
        if (flags & MCI_WAVE_OUTPUT) { if (p->wOutput != 0) err = MCIERR_OUTOFRANGE; else d->output = p->wOutput; }
    }
    pthread_mutex_unlock(&lock);
    return err;
}

int mciGetErrorStringA(unsigned err, char *buf, unsigned len)
{
    const char *text;
    switch (err) {
    case 0: text = "The specified command was carried out."; break;
    case MCIERR_INVALID_DEVICE_ID: text = "Invalid MCI device ID."; break;
    case MCIERR_UNRECOGNIZED_KEYWORD: text = "The driver cannot recognize the specified command parameter."; break;
    case MCIERR_UNRECOGNIZED_COMMAND: text = "The driver cannot recognize the specified command."; break;
    case MCIERR_INVALID_DEVICE_NAME: text = "The specified device is not open or is not recognized by MCI."; break;
    case MCIERR_OUT_OF_MEMORY: text = "Your system does not have enough memory for this task."; break;
    case MCIERR_CANNOT_LOAD_DRIVER: text = "The specified device type cannot be loaded."; break;
    case MCIERR_FILE_NOT_FOUND: text = "Cannot find the specified file."; break;
    case MCIERR_OUTOFRANGE: text = "The specified parameter is out of range for the specified command."; break;
    case MCIERR_INVALID_FILE: text = "The specified file cannot be played on the specified MCI device."; break;
    case MCIERR_DUPLICATE_ALIAS: text = "The specified alias is already being used in this application."; break;
    case MCIERR_FILE_WRITE: text = "Cannot save the specified file."; break;
    default: text = "Unknown MCI error."; break;
    }
    if (buf && len) snprintf(buf, len, "%s", text);
    return err == 0 || strcmp(text, "Unknown MCI error.") != 0;
}

unsigned waveInGetNumDevs(void) { return 1; }
unsigned waveOutGetNumDevs(void) { return 1; }

/* WAVEINCAPSA / WAVEOUTCAPSA */
typedef struct { uint16_t wMid, wPid; uint32_t vDriverVersion; char szPname[32]; uint32_t dwFormats; uint16_t wChannels, wReserved1; } wave_in_caps_t;
typedef struct { uint16_t wMid, wPid; uint32_t vDriverVersion; char szPname[32]; uint32_t dwFormats; uint16_t wChannels, wReserved1; uint32_t dwSupport; } wave_out_caps_t;

unsigned waveInGetDevCapsA(uintptr_t id, wave_in_caps_t *caps, unsigned size)
{
    if (id != 0) return 2; /* MMSYSERR_BADDEVICEID */
    if (!caps || size < sizeof *caps) return 11; /* MMSYSERR_INVALPARAM */
    memset(caps, 0, sizeof *caps);
    snprintf(caps->szPname, sizeof caps->szPname, "Stand-in Microphone");
    caps->dwFormats = 0x0FFF; caps->wChannels = 1; caps->vDriverVersion = 1;
    return 0;
}

unsigned waveOutGetDevCapsA(uintptr_t id, wave_out_caps_t *caps, unsigned size)
{
    if (id != 0) return 2;
    if (!caps || size < sizeof *caps) return 11;
    memset(caps, 0, sizeof *caps);
    snprintf(caps->szPname, sizeof caps->szPname, "Stand-in Speaker");
    caps->dwFormats = 0x0FFF; caps->wChannels = 2; caps->vDriverVersion = 1;
    return 0;
}
