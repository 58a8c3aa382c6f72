/*
 * Stand-in for the VNA driver library (niRFmxVNA.dll) and the instrument behind it.
 *
 * A plain simulation, not a copy of any driver: it keeps sessions, signal configurations,
 * attributes, results, calsets and calibration kits in memory and computes every result from
 * what it was told, through a simulated device under test and a simulated instrument with
 * systematic errors. The README describes its behaviour. It exports
 * every RFmxVNA_* entry point that src/Internal/RFmxVnaMXNativeMethods.cs declares, plus the
 * StandInInstr_* entry points the managed stand-in uses to open sessions and manage signals.
 * One mutex guards all state.
 */
#include <complex.h>
#include <ctype.h>
#include <math.h>
#include <pthread.h>
#include <stdarg.h>
#include <stddef.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>

#define EXPORT __attribute__((visibility("default")))

typedef int32_t i32;
typedef double complex cd;
typedef float complex cf;

/* ---------------------------------------------------------------- errors */

enum {
    E_HANDLE = -200001, E_SELECTOR = -200002, E_SIGNAL = -200003, E_PORT = -200004,
    E_ATTRIBUTE = -200005, E_TYPE = -200006, E_ARGUMENT = -200007, E_NOT_FOUND = -200008,
    E_EXISTS = -200009, E_STATE = -200010, E_FILE = -200011
};

static const struct { i32 code; const char *text; } ERRORS[] = {
    {0, "No error."},
    {E_HANDLE, "The session handle is not valid."},
    {E_SELECTOR, "The selector string is not valid."},
    {E_SIGNAL, "The signal configuration does not exist."},
    {E_PORT, "The port is not valid; the ports are port1 to port4."},
    {E_ATTRIBUTE, "The attribute is not supported."},
    {E_TYPE, "The attribute is accessed with another type than it holds."},
    {E_ARGUMENT, "An argument is not valid."},
    {E_NOT_FOUND, "The item does not exist."},
    {E_EXISTS, "The item already exists."},
    {E_STATE, "The operation is not allowed in the current state."},
    {E_FILE, "The file could not be read or written."},
};

static const char *error_text(i32 code)
{
    for (size_t i = 0; i < sizeof ERRORS / sizeof ERRORS[0]; i++)
        if (ERRORS[i].code == code) return ERRORS[i].text;
    return "Unknown error code.";
}

/* ---------------------------------------------------------------- small helpers */

typedef struct { void **items; int count; } List;

static void list_add(List *l, void *item)
{
    l->items = realloc(l->items, sizeof(void *) * (l->count + 1));
    l->items[l->count++] = item;
}

static void list_remove_at(List *l, int index)
{
    memmove(l->items + index, l->items + index + 1, sizeof(void *) * (l->count - index - 1));
    l->count--;
}

static char *dup_str(const char *s) { return strdup(s ? s : ""); }

static void *dup_mem(const void *p, size_t size)
{
    void *copy = malloc(size ? size : 1);
    if (size) memcpy(copy, p, size);
    return copy;
}

static void set_str(char **field, const char *value)
{
    free(*field);
    *field = dup_str(value);
}

/* Copies a string the two-call way: no buffer gives the size needed, NUL included. */
static i32 put_string(const char *s, i32 size, char *buffer)
{
    if (!buffer || size <= 0) return (i32)strlen(s) + 1;
    strncpy(buffer, s, size - 1);
    buffer[size - 1] = 0;
    return 0;
}

/* Copies an array the two-call way: actual size always, at most size elements when a buffer is given. */
static void put_array(void *buffer, const void *data, int count, size_t element, i32 size, i32 *actual)
{
    if (actual) *actual = count;
    if (buffer && size > 0) memcpy(buffer, data, element * (size < count ? size : count));
}

/* Appends item to a comma-separated list. */
static void append_item(char **list, const char *item)
{
    size_t n = strlen(*list);
    *list = realloc(*list, n + strlen(item) + 2);
    sprintf(*list + n, "%s%s", n ? "," : "", item);
}

/* Returns 1 to 4 for port1 to port4, else 0. */
static int port_number(const char *name)
{
    if (!name || strncasecmp(name, "port", 4) || strlen(name) != 5) return 0;
    return name[4] >= '1' && name[4] <= '4' ? name[4] - '0' : 0;
}

/* Whether the comma-separated list holds the item. */
static int list_has(const char *list, const char *item)
{
    size_t n = strlen(item);
    for (const char *p = list; *p;) {
        const char *end = strchr(p, ',');
        size_t len = end ? (size_t)(end - p) : strlen(p);
        if (len == n && !strncasecmp(p, item, n)) return 1;
        p += len + (end ? 1 : 0);
    }
    return 0;
}

/* Splits a comma-separated list of ports into port numbers; 0 when one is not valid. */
static int parse_ports(const char *list, int *ports, int max, const char **bad)
{
    int n = 0;
    char *copy = dup_str(list), *save = NULL;
    for (char *t = strtok_r(copy, ",", &save); t; t = strtok_r(NULL, ",", &save)) {
        while (*t == ' ') t++;
        int p = port_number(t);
        if (!p || n == max) { static char last[64]; snprintf(last, sizeof last, "%s", t); *bad = last; free(copy); return -1; }
        ports[n++] = p;
    }
    free(copy);
    return n;
}

/* ---------------------------------------------------------------- state */

enum { T_I32, T_F64, T_STRING, T_F64_ARRAY, T_COMPLEX_ARRAY };
static const char *TYPE_NAMES[] = {"I32", "F64", "string", "F64 array", "complex array"};

typedef struct {
    i32 id; char *key; int type;
    i32 i; double d; char *s; double *a; cd *c; int n;
} Attribute;

typedef struct { char *name; int frequencies; double *f; int nsp; cd **sp; int nwaves; cd **waves; int iq_count; cf *iq; double dx; } Result;
typedef struct { char *name; char *ports; int n; double *f; cd *directivity, *tracking; } Calset;
typedef struct { int running, steps; char *acquired; } Calibration;
typedef struct { char *name; i32 mode; int64_t vecm; List attributes, results, calsets; Calibration cal; } Signal;

enum { CONN_IMPEDANCE, CONN_MIN, CONN_MAX, CONN_DOUBLES };
typedef struct { char *id, *description, *type; i32 gender; double d[CONN_DOUBLES]; } Connector;

enum { EL_MIN, EL_MAX, EL_C0, EL_C1, EL_C2, EL_C3, EL_OFFSET_DELAY, EL_OFFSET_LOSS, EL_OFFSET_Z0, EL_REFERENCE_IMPEDANCE, EL_DELAY, EL_DOUBLES };
enum { EL_DEFINITION, EL_MODEL_TYPE, EL_MODEL_AVAILABILITY, EL_SPARAM_AVAILABILITY, EL_INTS };
typedef struct {
    char *id, *description, *ports; double d[EL_DOUBLES]; i32 i[EL_INTS];
    int ntypes; i32 *types; int nf; double *f; int ns[4]; cd *s[4];
} Element;

typedef struct { char *id, *description, *version; List connectors, elements; } Calkit;

typedef struct { int open; i32 error; char *description; List signals, calkits; } Session;

static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;
static List sessions;
static i32 process_error;
static char *process_description;
static int64_t next_vecm = 0x5643;

static const char *DEFAULT_SIGNAL = "default@VNA";

/* ---------------------------------------------------------------- attribute table */

enum {
    A_SELECTED_PORTS = 13631517, A_FREQUENCY_LIST = 13631490, A_POWER_LEVEL = 13631491, A_IF_BANDWIDTH = 13631492,
    A_CORRECTION_ENABLED = 13631499, A_PORT_SUBSET_ENABLED = 13631502, A_PORT_SUBSET_PORTS = 13631503,
    A_CAL_PORTS = 13631504, A_CAL_CALKIT_TYPE = 13631506,
    A_FIXTURE_S11 = 13631520, A_FIXTURE_S21 = 13631521, A_FIXTURE_S12 = 13631522, A_FIXTURE_S22 = 13631523,
    A_FIXTURE_ORIENTATION = 13631524, A_CAL_METHOD = 13631509, A_CAL_STEP_COUNT = 13631513,
    A_CAL_STEP_DESCRIPTION = 13631514, A_ACTIVE_CALSET = 13631536,
    A_SP_ENABLED = 13635584, A_SP_COUNT = 13635586, A_SP_RECEIVER_PORT = 13635587, A_SP_SOURCE_PORT = 13635588,
    A_SP_FORMAT = 13635589, A_SP_UNITS = 13635590, A_SP_PHASE = 13635591,
    A_WAVES_ENABLED = 13639680, A_WAVES_COUNT = 13639682, A_WAVES_RECEIVER = 13639683, A_WAVES_RECEIVER_PORT = 13639684,
    A_WAVES_SOURCE_PORT = 13639685, A_WAVES_FORMAT = 13639686, A_WAVES_UNITS = 13639687, A_WAVES_PHASE = 13639688,
    A_IQ_ENABLED = 13635594, A_IQ_TIME = 13635597, A_IQ_RECEIVER = 13635598, A_IQ_RECEIVER_PORT = 13635599,
    A_IQ_SOURCE_PORT = 13635600, A_RESULT_FETCH_TIMEOUT = 13680640
};

typedef struct { i32 id; int type; double d; const char *s; } AttributeDefinition;

static const AttributeDefinition DEFINITIONS[] = {
    {A_SELECTED_PORTS, T_STRING, 0, "port1,port2"}, {A_FREQUENCY_LIST, T_F64_ARRAY, 0, 0},
    {A_POWER_LEVEL, T_F64, -10, 0}, {A_IF_BANDWIDTH, T_F64, 100000, 0},
    {13631493, T_F64, 0, 0}, {13631494, T_F64, 0, 0}, {13631498, T_F64, 0, 0},          /* sweep delay, dwell time, attenuation */
    {13631495, T_I32, 0, 0}, {13631496, T_I32, 0, 0},                                    /* averaging */
    {A_CORRECTION_ENABLED, T_I32, 0, 0}, {A_PORT_SUBSET_ENABLED, T_I32, 0, 0}, {A_PORT_SUBSET_PORTS, T_STRING, 0, ""},
    {13631526, T_I32, 0, 0}, {13631527, T_F64, 0, 0}, {13631528, T_I32, 0, 0}, {13631529, T_F64, 0, 0}, /* port extension */
    {A_CAL_PORTS, T_STRING, 0, "port1"}, {13631505, T_STRING, 0, ""}, {A_CAL_CALKIT_TYPE, T_I32, 0, 0},
    {13631507, T_STRING, 0, ""}, {13631518, T_STRING, 0, ""},                            /* electronic calkit */
    {A_FIXTURE_S11, T_COMPLEX_ARRAY, 0, 0}, {A_FIXTURE_S21, T_COMPLEX_ARRAY, 0, 0},
    {A_FIXTURE_S12, T_COMPLEX_ARRAY, 0, 0}, {A_FIXTURE_S22, T_COMPLEX_ARRAY, 0, 0},
    {A_FIXTURE_ORIENTATION, T_I32, 0, 0}, {13631508, T_STRING, 0, ""}, {A_CAL_METHOD, T_I32, 0, 0},
    {13631511, T_I32, 0, 0}, {13631512, T_F64, 0, 0}, {A_CAL_STEP_COUNT, T_I32, 0, 0},
    {A_CAL_STEP_DESCRIPTION, T_STRING, 0, ""}, {A_ACTIVE_CALSET, T_STRING, 0, ""},
    {A_SP_ENABLED, T_I32, 0, 0}, {A_SP_COUNT, T_I32, 1, 0}, {A_SP_RECEIVER_PORT, T_STRING, 0, "port1"},
    {A_SP_SOURCE_PORT, T_STRING, 0, "port1"}, {A_SP_FORMAT, T_I32, 0, 0}, {A_SP_UNITS, T_I32, 0, 0}, {A_SP_PHASE, T_I32, 0, 0},
    {A_WAVES_ENABLED, T_I32, 0, 0}, {A_WAVES_COUNT, T_I32, 1, 0}, {A_WAVES_RECEIVER, T_I32, 0, 0},
    {A_WAVES_RECEIVER_PORT, T_STRING, 0, ""}, {A_WAVES_SOURCE_PORT, T_STRING, 0, ""}, {A_WAVES_FORMAT, T_I32, 0, 0},
    {A_WAVES_UNITS, T_I32, 0, 0}, {A_WAVES_PHASE, T_I32, 0, 0},
    {A_IQ_ENABLED, T_I32, 0, 0}, {13635596, T_I32, 0, 0}, {A_IQ_TIME, T_F64, 0.001, 0}, {A_IQ_RECEIVER, T_I32, 0, 0},
    {A_IQ_RECEIVER_PORT, T_STRING, 0, "port1"}, {A_IQ_SOURCE_PORT, T_STRING, 0, "port1"},
    {13639691, T_I32, 0, 0}, {13639692, T_I32, 0, 0}, {13639693, T_STRING, 0, ""},          /* limited change, power mode, ground ports */
    {A_RESULT_FETCH_TIMEOUT, T_F64, 10, 0},
};

static const AttributeDefinition *definition(i32 id)
{
    for (size_t i = 0; i < sizeof DEFINITIONS / sizeof DEFINITIONS[0]; i++)
        if (DEFINITIONS[i].id == id) return &DEFINITIONS[i];
    return NULL;
}

static void attribute_clear(Attribute *a)
{
    free(a->s); free(a->a); free(a->c);
    a->s = NULL; a->a = NULL; a->c = NULL; a->n = 0;
}

static void attribute_free(Attribute *a)
{
    attribute_clear(a);
    free(a->key);
    free(a);
}

static Attribute *attribute_exact(Signal *s, i32 id, const char *key)
{
    for (int i = 0; i < s->attributes.count; i++) {
        Attribute *a = s->attributes.items[i];
        if (a->id == id && !strcmp(a->key, key)) return a;
    }
    return NULL;
}

/* The most specific value: the key itself, then the key with its last token dropped, down to the signal level. */
static Attribute *attribute_lookup(Signal *s, i32 id, const char *key)
{
    char *k = dup_str(key);
    Attribute *found = NULL;
    for (;;) {
        if ((found = attribute_exact(s, id, k)) || !*k) break;
        char *slash = strrchr(k, '/');
        if (slash) *slash = 0; else *k = 0;
    }
    free(k);
    return found;
}

static Attribute *attribute_put(Signal *s, i32 id, const char *key, int type)
{
    Attribute *a = attribute_exact(s, id, key);
    if (!a) {
        a = calloc(1, sizeof *a);
        a->id = id;
        a->key = dup_str(key);
        list_add(&s->attributes, a);
    }
    attribute_clear(a);
    a->type = type;
    return a;
}

/* Values the simulation reads; a value stored with another type reads as the default. */
static i32 read_i32(Signal *s, i32 id, const char *key)
{
    Attribute *a = attribute_lookup(s, id, key);
    return a && a->type == T_I32 ? a->i : (i32)definition(id)->d;
}

static double read_f64(Signal *s, i32 id, const char *key)
{
    Attribute *a = attribute_lookup(s, id, key);
    return a && a->type == T_F64 ? a->d : definition(id)->d;
}

static const char *read_string(Signal *s, i32 id, const char *key)
{
    Attribute *a = attribute_lookup(s, id, key);
    return a && a->type == T_STRING ? a->s : definition(id)->s;
}

static const double *read_f64_array(Signal *s, i32 id, const char *key, int *n)
{
    Attribute *a = attribute_lookup(s, id, key);
    *n = a && a->type == T_F64_ARRAY ? a->n : 0;
    return *n ? a->a : NULL;
}

static void write_i32(Signal *s, i32 id, const char *key, i32 v) { attribute_put(s, id, key, T_I32)->i = v; }

static void write_string(Signal *s, i32 id, const char *key, const char *v) { attribute_put(s, id, key, T_STRING)->s = dup_str(v); }

static void write_f64_array(Signal *s, i32 id, const char *key, const double *v, int n)
{
    Attribute *a = attribute_put(s, id, key, T_F64_ARRAY);
    a->a = dup_mem(v, sizeof(double) * n);
    a->n = n;
}

static void write_complex_array(Signal *s, i32 id, const char *key, const cd *v, int n)
{
    Attribute *a = attribute_put(s, id, key, T_COMPLEX_ARRAY);
    a->c = dup_mem(v, sizeof(cd) * (v ? n : 0));
    a->n = v ? n : 0;
}

/* ---------------------------------------------------------------- signals, results, calsets */

static void result_free(Result *r)
{
    for (int i = 0; i < r->nsp; i++) free(r->sp[i]);
    for (int i = 0; i < r->nwaves; i++) free(r->waves[i]);
    free(r->sp); free(r->waves); free(r->iq); free(r->f); free(r->name); free(r);
}

static void calset_free(Calset *c)
{
    free(c->name); free(c->ports); free(c->f); free(c->directivity); free(c->tracking); free(c);
}

static Calset *calset_copy(const Calset *c, const char *name)
{
    Calset *copy = calloc(1, sizeof *copy);
    copy->name = dup_str(name);
    copy->ports = dup_str(c->ports);
    copy->n = c->n;
    copy->f = dup_mem(c->f, sizeof(double) * c->n);
    copy->directivity = dup_mem(c->directivity, sizeof(cd) * c->n);
    copy->tracking = dup_mem(c->tracking, sizeof(cd) * c->n);
    return copy;
}

static void signal_free(Signal *s)
{
    for (int i = 0; i < s->attributes.count; i++) attribute_free(s->attributes.items[i]);
    for (int i = 0; i < s->results.count; i++) result_free(s->results.items[i]);
    for (int i = 0; i < s->calsets.count; i++) calset_free(s->calsets.items[i]);
    free(s->attributes.items); free(s->results.items); free(s->calsets.items);
    free(s->cal.acquired); free(s->name); free(s);
}

static Signal *signal_new(Session *ss, const char *name, i32 mode)
{
    Signal *s = calloc(1, sizeof *s);
    s->name = dup_str(name);
    s->mode = mode;
    s->vecm = next_vecm++;
    list_add(&ss->signals, s);
    return s;
}

static int signal_index(Session *ss, const char *name)
{
    for (int i = 0; i < ss->signals.count; i++)
        if (!strcasecmp(((Signal *)ss->signals.items[i])->name, name)) return i;
    return -1;
}

static Signal *signal_find(Session *ss, const char *name)
{
    int i = signal_index(ss, name);
    return i < 0 ? NULL : ss->signals.items[i];
}

static int result_index(Signal *s, const char *name)
{
    for (int i = 0; i < s->results.count; i++)
        if (!strcmp(((Result *)s->results.items[i])->name, name)) return i;
    return -1;
}

static int calset_index(Signal *s, const char *name)
{
    for (int i = 0; i < s->calsets.count; i++)
        if (!strcmp(((Calset *)s->calsets.items[i])->name, name)) return i;
    return -1;
}

/* Adds the calset, replacing one of the same name. */
static void calset_store(Signal *s, Calset *c)
{
    int i = calset_index(s, c->name);
    if (i >= 0) { calset_free(s->calsets.items[i]); s->calsets.items[i] = c; }
    else list_add(&s->calsets, c);
}

/* ---------------------------------------------------------------- sessions and the call context */

static Session *session_of(intptr_t handle)
{
    if (handle <= 0 || handle > sessions.count) return NULL;
    Session *ss = sessions.items[handle - 1];
    return ss->open ? ss : NULL;
}

enum { NONE = -2, ALL = -1 };

typedef struct {
    Session *session; Signal *signal;
    char *copy, *key; const char *signal_name, *result, *port, *calkit, *connector, *element;
    int sparam, wave, calstep, segment;
} Ctx;

/* Records the failure as the session's and the process-wide last error and returns its code. */
static i32 fail(Ctx *c, i32 code, const char *format, ...)
{
    char detail[768];
    va_list args;
    va_start(args, format);
    vsnprintf(detail, sizeof detail, format, args);
    va_end(args);
    char *description = malloc(strlen(detail) + strlen(error_text(code)) + 4);
    sprintf(description, "%s %s", error_text(code), detail);
    if (c && c->session) {
        c->session->error = code;
        set_str(&c->session->description, description);
    }
    process_error = code;
    set_str(&process_description, description);
    free(description);
    return code;
}

static int parse_number(const char *text, int *out)
{
    if (!strcasecmp(text, "::all")) { *out = ALL; return 1; }
    if (!*text || strlen(text) > 6) return 0;
    for (const char *p = text; *p; p++) if (!isdigit((unsigned char)*p)) return 0;
    *out = atoi(text);
    return 1;
}

static void key_add(Ctx *c, const char *prefix, const char *value)
{
    if (*c->key) strcat(c->key, "/");
    strcat(c->key, prefix);
    strcat(c->key, value);
}

/* Splits the selector into its tokens; the key is the selector without its signal and result tokens. */
static i32 parse_selector(Ctx *c, const char *selector)
{
    static const struct { const char *prefix; size_t offset; int port; } NAMED[] = {
        {"signal::", offsetof(Ctx, signal_name), 0}, {"result::", offsetof(Ctx, result), 0},
        {"port::", offsetof(Ctx, port), 1}, {"ckit::", offsetof(Ctx, calkit), 0},
        {"conn::", offsetof(Ctx, connector), 0}, {"calel::", offsetof(Ctx, element), 0},
    };
    static const struct { const char *prefix; size_t offset; } NUMBERED[] = {
        {"sparam", offsetof(Ctx, sparam)}, {"wave", offsetof(Ctx, wave)},
        {"calstep", offsetof(Ctx, calstep)}, {"segment", offsetof(Ctx, segment)},
    };
    c->copy = dup_str(selector);
    c->key = calloc(1, strlen(c->copy) * 2 + 16);
    if (!*c->copy) return 0;
    for (char *token = c->copy, *next; token; token = next) {
        next = strchr(token, '/');
        if (next) *next++ = 0;
        int matched = 0;
        for (size_t i = 0; i < 6 && !matched; i++) {
            size_t n = strlen(NAMED[i].prefix);
            if (strncasecmp(token, NAMED[i].prefix, n)) continue;
            const char *value = token + n;
            if (!*value) return fail(c, E_SELECTOR, "The token '%s' names nothing.", token);
            if (NAMED[i].port && !port_number(value)) return fail(c, E_PORT, "Unknown port '%s'.", value);
            *(const char **)((char *)c + NAMED[i].offset) = value;
            if (i >= 2) key_add(c, NAMED[i].prefix, value);
            matched = 1;
        }
        for (size_t i = 0; i < 4 && !matched; i++) {
            size_t n = strlen(NUMBERED[i].prefix);
            if (strncasecmp(token, NUMBERED[i].prefix, n)) continue;
            if (!parse_number(token + n, (int *)((char *)c + NUMBERED[i].offset)))
                return fail(c, E_SELECTOR, "The number in '%s' is malformed.", token);
            key_add(c, NUMBERED[i].prefix, token + n);
            matched = 1;
        }
        if (!matched) return fail(c, E_SELECTOR, "Unknown token '%s' in '%s'.", token, selector);
    }
    return 0;
}

/* Locks and resolves the session; finish() unlocks. */
static i32 begin_session(Ctx *c, intptr_t handle)
{
    memset(c, 0, sizeof *c);
    c->sparam = c->wave = c->calstep = c->segment = NONE;
    pthread_mutex_lock(&lock);
    if (!(c->session = session_of(handle))) return fail(c, E_HANDLE, "Handle %ld is unknown or closed.", (long)handle);
    return 0;
}

/* Locks, resolves the session, parses the selector and finds its signal. */
static i32 begin(Ctx *c, intptr_t handle, const char *selector)
{
    i32 rc = begin_session(c, handle);
    if (rc || (rc = parse_selector(c, selector))) return rc;
    const char *name = c->signal_name ? c->signal_name : DEFAULT_SIGNAL;
    if (!(c->signal = signal_find(c->session, name))) return fail(c, E_SIGNAL, "The signal '%s' does not exist.", name);
    return 0;
}

static i32 finish(Ctx *c, i32 rc)
{
    free(c->copy);
    free(c->key);
    pthread_mutex_unlock(&lock);
    return rc;
}

/* ---------------------------------------------------------------- instrument level (managed stand-in) */

EXPORT i32 StandInInstr_Open(const char *resource, const char *options, intptr_t *handle)
{
    (void)options;
    pthread_mutex_lock(&lock);
    i32 rc = 0;
    if (!resource || !*resource) rc = fail(NULL, E_ARGUMENT, "The resource name is empty.");
    else {
        Session *ss = calloc(1, sizeof *ss);
        ss->open = 1;
        list_add(&sessions, ss);
        *handle = sessions.count;
    }
    pthread_mutex_unlock(&lock);
    return rc;
}

EXPORT i32 StandInInstr_Close(intptr_t handle)
{
    Ctx c;
    i32 rc = begin_session(&c, handle);
    if (!rc) {
        for (int i = 0; i < c.session->signals.count; i++) signal_free(c.session->signals.items[i]);
        c.session->signals.count = 0;
        c.session->open = 0;
    }
    return finish(&c, rc);
}

EXPORT i32 StandInInstr_CheckIfSignalExists(intptr_t handle, const char *name, i32 *exists, i32 *mode)
{
    Ctx c;
    i32 rc = begin_session(&c, handle);
    Signal *s = rc ? NULL : signal_find(c.session, name ? name : "");
    *exists = s != NULL;
    *mode = s ? s->mode : 0;
    return finish(&c, rc);
}

EXPORT i32 StandInInstr_CreateDefaultSignalConfiguration(intptr_t handle, const char *name, i32 personality)
{
    Ctx c;
    i32 rc = begin_session(&c, handle);
    if (rc) return finish(&c, rc);
    if (personality < 1 || personality > 31) rc = fail(&c, E_ARGUMENT, "Personality %d is not valid.", personality);
    else if (signal_find(c.session, name ? name : "")) rc = fail(&c, E_EXISTS, "The signal '%s' exists.", name);
    else signal_new(c.session, name ? name : "", 1 << (personality - 1));
    return finish(&c, rc);
}

/* ---------------------------------------------------------------- signal configurations */

/* Signal names come bare or as "signal::NAME"; empty names the default signal. */
static const char *bare_name(const char *name)
{
    if (!name || !*name) return DEFAULT_SIGNAL;
    return strncasecmp(name, "signal::", 8) ? name : name + 8;
}

EXPORT i32 RFmxVNA_CreateSignalConfiguration(intptr_t handle, const char *selector)
{
    Ctx c;
    i32 rc = begin_session(&c, handle);
    const char *name = bare_name(selector);
    if (rc) return finish(&c, rc);
    if (strchr(name, '/') || !*name) rc = fail(&c, E_ARGUMENT, "'%s' is not a valid signal name.", name);
    else if (signal_find(c.session, name)) rc = fail(&c, E_EXISTS, "The signal '%s' exists.", name);
    else signal_new(c.session, name, 4096);
    return finish(&c, rc);
}

EXPORT i32 RFmxVNA_CloneSignalConfiguration(intptr_t handle, const char *oldName, const char *newName)
{
    Ctx c;
    i32 rc = begin_session(&c, handle);
    const char *from = bare_name(oldName), *to = bare_name(newName);
    Signal *source = NULL;
    if (rc) return finish(&c, rc);
    if (!(source = signal_find(c.session, from))) rc = fail(&c, E_SIGNAL, "The signal '%s' does not exist.", from);
    else if (!newName || !*newName || strchr(to, '/')) rc = fail(&c, E_ARGUMENT, "'%s' is not a valid signal name.", newName ? newName : "");
    else if (signal_find(c.session, to)) rc = fail(&c, E_EXISTS, "The signal '%s' exists.", to);
    else {
        Signal *s = signal_new(c.session, to, 4096);
        for (int i = 0; i < source->attributes.count; i++) {
            Attribute *a = source->attributes.items[i], *copy = attribute_put(s, a->id, a->key, a->type);
            copy->i = a->i; copy->d = a->d; copy->n = a->n;
            if (a->s) copy->s = dup_str(a->s);
            if (a->a) copy->a = dup_mem(a->a, sizeof(double) * a->n);
            if (a->c) copy->c = dup_mem(a->c, sizeof(cd) * a->n);
        }
        for (int i = 0; i < source->calsets.count; i++) {
            Calset *cs = source->calsets.items[i];
            list_add(&s->calsets, calset_copy(cs, cs->name));
        }
    }
    return finish(&c, rc);
}

EXPORT i32 RFmxVNA_DeleteSignalConfiguration(intptr_t handle, const char *name)
{
    Ctx c;
    i32 rc = begin_session(&c, handle);
    const char *bare = bare_name(name);
    int index = -1;
    if (rc) return finish(&c, rc);
    if ((index = signal_index(c.session, bare)) < 0) rc = fail(&c, E_SIGNAL, "The signal '%s' does not exist.", bare);
    else {
        signal_free(c.session->signals.items[index]);
        list_remove_at(&c.session->signals, index);
    }
    return finish(&c, rc);
}

/* ---------------------------------------------------------------- errors */

EXPORT i32 RFmxVNA_GetError(intptr_t handle, i32 *code, i32 size, char *buffer)
{
    pthread_mutex_lock(&lock);
    Session *ss = handle ? session_of(handle) : NULL;
    i32 rc;
    if (handle && !ss) {
        *code = 0;
        rc = fail(NULL, E_HANDLE, "Handle %ld is unknown or closed.", (long)handle);
    } else {
        i32 *error = ss ? &ss->error : &process_error;
        char **description = ss ? &ss->description : &process_description;
        *code = *error;
        rc = put_string(*description ? *description : "", size, buffer);
        if (buffer && size > 0) {
            *error = 0;
            free(*description);
            *description = NULL;
        }
    }
    pthread_mutex_unlock(&lock);
    return rc;
}

EXPORT i32 RFmxVNA_GetErrorString(intptr_t handle, i32 code, i32 size, char *buffer)
{
    (void)handle;
    return put_string(error_text(code), size, buffer);
}

/* ---------------------------------------------------------------- attributes */

/* Checks the attribute is known and, for a read, that it holds the type asked for. */
static i32 check_attribute(Ctx *c, i32 id, int type, Attribute **found)
{
    const AttributeDefinition *d = definition(id);
    if (!d) return fail(c, E_ATTRIBUTE, "Attribute %d is not supported.", id);
    if (!found) return 0;
    *found = attribute_lookup(c->signal, id, c->key);
    int held = *found ? (*found)->type : d->type;
    if (held != type) return fail(c, E_TYPE, "Attribute %d holds a %s, not a %s.", id, TYPE_NAMES[held], TYPE_NAMES[type]);
    return 0;
}

#define GET_ATTRIBUTE(Name, type, ctype, field, fallback) \
EXPORT i32 RFmxVNA_GetAttribute##Name(intptr_t h, const char *sel, i32 id, ctype *value) \
{ \
    Ctx c; Attribute *a = NULL; i32 rc = begin(&c, h, sel); \
    if (!rc && !(rc = check_attribute(&c, id, type, &a))) *value = a ? a->field : (ctype)fallback; \
    return finish(&c, rc); \
}
GET_ATTRIBUTE(I32, T_I32, i32, i, definition(id)->d)
GET_ATTRIBUTE(F64, T_F64, double, d, definition(id)->d)

EXPORT i32 RFmxVNA_GetAttributeString(intptr_t h, const char *sel, i32 id, i32 size, char *value)
{
    Ctx c; Attribute *a = NULL; i32 rc = begin(&c, h, sel);
    if (!rc && !(rc = check_attribute(&c, id, T_STRING, &a))) rc = put_string(a ? a->s : definition(id)->s, size, value);
    return finish(&c, rc);
}

EXPORT i32 RFmxVNA_GetAttributeF64Array(intptr_t h, const char *sel, i32 id, double *value, i32 size, i32 *actual)
{
    Ctx c; Attribute *a = NULL; i32 rc = begin(&c, h, sel);
    if (!rc && !(rc = check_attribute(&c, id, T_F64_ARRAY, &a))) put_array(value, a ? a->a : NULL, a ? a->n : 0, sizeof(double), size, actual);
    return finish(&c, rc);
}

EXPORT i32 RFmxVNA_GetAttributeNIComplexDoubleArray(intptr_t h, const char *sel, i32 id, cd *value, i32 size, i32 *actual)
{
    Ctx c; Attribute *a = NULL; i32 rc = begin(&c, h, sel);
    if (!rc && !(rc = check_attribute(&c, id, T_COMPLEX_ARRAY, &a))) put_array(value, a ? a->c : NULL, a ? a->n : 0, sizeof(cd), size, actual);
    return finish(&c, rc);
}

EXPORT i32 RFmxVNA_SetAttributeI32(intptr_t h, const char *sel, i32 id, i32 value)
{
    Ctx c; i32 rc = begin(&c, h, sel);
    if (!rc && !(rc = check_attribute(&c, id, T_I32, NULL))) write_i32(c.signal, id, c.key, value);
    return finish(&c, rc);
}

EXPORT i32 RFmxVNA_SetAttributeF64(intptr_t h, const char *sel, i32 id, double value)
{
    Ctx c; i32 rc = begin(&c, h, sel);
    if (!rc && !(rc = check_attribute(&c, id, T_F64, NULL))) attribute_put(c.signal, id, c.key, T_F64)->d = value;
    return finish(&c, rc);
}

EXPORT i32 RFmxVNA_SetAttributeString(intptr_t h, const char *sel, i32 id, const char *value)
{
    Ctx c; i32 rc = begin(&c, h, sel);
    if (!rc && !(rc = check_attribute(&c, id, T_STRING, NULL))) write_string(c.signal, id, c.key, value);
    return finish(&c, rc);
}

EXPORT i32 RFmxVNA_SetAttributeF64Array(intptr_t h, const char *sel, i32 id, const double *value, i32 size)
{
    Ctx c; i32 rc = begin(&c, h, sel);
    if (!rc && !(rc = check_attribute(&c, id, T_F64_ARRAY, NULL))) write_f64_array(c.signal, id, c.key, value, value ? size : 0);
    return finish(&c, rc);
}

EXPORT i32 RFmxVNA_SetAttributeNIComplexDoubleArray(intptr_t h, const char *sel, i32 id, const cd *value, i32 size)
{
    Ctx c; i32 rc = begin(&c, h, sel);
    if (!rc && !(rc = check_attribute(&c, id, T_COMPLEX_ARRAY, NULL))) write_complex_array(c.signal, id, c.key, value, size);
    return finish(&c, rc);
}

EXPORT i32 RFmxVNA_ResetAttribute(intptr_t h, const char *sel, i32 id)
{
    Ctx c; i32 rc = begin(&c, h, sel);
    if (!rc && !(rc = check_attribute(&c, id, 0, NULL))) {
        Attribute *a = attribute_exact(c.signal, id, c.key);
        for (int i = 0; a && i < c.signal->attributes.count; i++)
            if (c.signal->attributes.items[i] == a) { attribute_free(a); list_remove_at(&c.signal->attributes, i); break; }
    }
    return finish(&c, rc);
}

EXPORT i32 RFmxVNA_ResetToDefault(intptr_t h, const char *sel)
{
    Ctx c; i32 rc = begin(&c, h, sel);
    if (!rc) {
        for (int i = 0; i < c.signal->attributes.count; i++) attribute_free(c.signal->attributes.items[i]);
        c.signal->attributes.count = 0;
    }
    return finish(&c, rc);
}

/* ---------------------------------------------------------------- the simulated instrument and device */

#define DIRECTIVITY 0.05
#define PI 3.14159265358979323846

static cd delay(double f, double seconds, double magnitude) { return magnitude * cexp(-I * 2 * PI * f * seconds); }

/* The device under test: reflection on one port, transmission between two. */
static cd device(double f, int r, int s) { return r == s ? delay(f, 0.1e-9, 0.1) : delay(f, 1e-9, 0.5); }

static cd tracking(double f) { return delay(f, 0.5e-9, 0.9); }

/* What the instrument reads before correction. */
static cd raw_sparam(double f, int r, int s)
{
    return r == s ? DIRECTIVITY + tracking(f) * device(f, r, s) : tracking(f) * device(f, r, s);
}

static int port_at(Signal *s, i32 id, const char *key)
{
    return port_number(read_string(s, id, key));
}

/* The calset that corrects receiver r and source s, when correction is on and one fits. */
static Calset *active_calset(Signal *s, int r, int src, const double *f, int n)
{
    if (read_i32(s, A_CORRECTION_ENABLED, "") != 1) return NULL;
    int i = calset_index(s, read_string(s, A_ACTIVE_CALSET, ""));
    if (i < 0) return NULL;
    Calset *cs = s->calsets.items[i];
    char rp[8], sp[8];
    sprintf(rp, "port%d", r);
    sprintf(sp, "port%d", src);
    if (!list_has(cs->ports, rp) || !list_has(cs->ports, sp) || cs->n != n) return NULL;
    for (int k = 0; k < n; k++)
        if (fabs(cs->f[k] - f[k]) > 1e-6 * fabs(f[k]) + 1e-9) return NULL;
    return cs;
}

/* The wave a receiver reads at port r while port src sends. */
static cd wave_value(Signal *s, double f, int receiver, int r, int src)
{
    char key[32];
    sprintf(key, "port::port%d", src);
    double watts = pow(10, (read_f64(s, A_POWER_LEVEL, key) - 30) / 10);
    cd a = sqrt(watts), b = raw_sparam(f, r, src) * a;
    if (receiver == 0) return b;
    return r == src ? a : 0.01 * b;
}

/* Checks a measurement can run: a frequency list and an enabled measurement. */
static i32 check_ready(Ctx *c)
{
    int n;
    read_f64_array(c->signal, A_FREQUENCY_LIST, "", &n);
    if (!n) return fail(c, E_STATE, "The frequency list of signal '%s' is empty.", c->signal->name);
    if (!read_i32(c->signal, A_SP_ENABLED, "") && !read_i32(c->signal, A_WAVES_ENABLED, "") && !read_i32(c->signal, A_IQ_ENABLED, ""))
        return fail(c, E_STATE, "No measurement is enabled on signal '%s'.", c->signal->name);
    return 0;
}

static i32 measure(Ctx *c, Result *r)
{
    Signal *s = c->signal;
    const double *f = read_f64_array(s, A_FREQUENCY_LIST, "", &r->frequencies);
    int n = r->frequencies;
    char key[32];
    r->f = dup_mem(f, sizeof(double) * n);
    if (read_i32(s, A_SP_ENABLED, "")) {
        int count = read_i32(s, A_SP_COUNT, "");
        if (count < 0) return fail(c, E_ARGUMENT, "The number of S-parameters %d is negative.", count);
        r->sp = calloc(count ? count : 1, sizeof(cd *));
        for (; r->nsp < count; r->nsp++) {
            sprintf(key, "sparam%d", r->nsp);
            int rp = port_at(s, A_SP_RECEIVER_PORT, key), sp = port_at(s, A_SP_SOURCE_PORT, key);
            if (!rp || !sp) return fail(c, E_PORT, "The ports of %s are not valid.", key);
            Calset *cs = active_calset(s, rp, sp, f, n);
            cd *v = r->sp[r->nsp] = malloc(sizeof(cd) * (n ? n : 1));
            for (int k = 0; k < n; k++) {
                v[k] = raw_sparam(f[k], rp, sp);
                if (cs) v[k] = rp == sp ? (v[k] - cs->directivity[k]) / cs->tracking[k] : v[k] / cs->tracking[k];
            }
        }
    }
    if (read_i32(s, A_WAVES_ENABLED, "")) {
        int count = read_i32(s, A_WAVES_COUNT, "");
        if (count < 0) return fail(c, E_ARGUMENT, "The number of waves %d is negative.", count);
        r->waves = calloc(count ? count : 1, sizeof(cd *));
        for (; r->nwaves < count; r->nwaves++) {
            sprintf(key, "wave%d", r->nwaves);
            int rp = port_at(s, A_WAVES_RECEIVER_PORT, key), sp = port_at(s, A_WAVES_SOURCE_PORT, key);
            if (!rp || !sp) return fail(c, E_PORT, "The ports of %s are not valid.", key);
            int receiver = read_i32(s, A_WAVES_RECEIVER, key);
            cd *v = r->waves[r->nwaves] = malloc(sizeof(cd) * (n ? n : 1));
            for (int k = 0; k < n; k++) v[k] = wave_value(s, f[k], receiver, rp, sp);
        }
    }
    if (read_i32(s, A_IQ_ENABLED, "")) {
        double bandwidth = read_f64(s, A_IF_BANDWIDTH, "");
        if (bandwidth <= 0) return fail(c, E_ARGUMENT, "The IF bandwidth %g is not positive.", bandwidth);
        int samples = (int)lround(read_f64(s, A_IQ_TIME, "") * bandwidth);
        if (samples < 1) samples = 1;
        int rp = port_at(s, A_IQ_RECEIVER_PORT, ""), sp = port_at(s, A_IQ_SOURCE_PORT, "");
        if (!rp || !sp) return fail(c, E_PORT, "The I/Q ports are not valid.");
        int receiver = read_i32(s, A_IQ_RECEIVER, "");
        r->dx = 1 / bandwidth;
        r->iq = malloc(sizeof(cf) * n * samples);
        for (int k = 0; k < n; k++) {
            cf v = (cf)wave_value(s, f[k], receiver, rp, sp);
            for (int j = 0; j < samples; j++) r->iq[r->iq_count++] = v;
        }
    }
    return 0;
}

EXPORT i32 RFmxVNA_CfgFrequencyListStartStopPoints(intptr_t h, const char *sel, double start, double stop, i32 points)
{
    Ctx c; i32 rc = begin(&c, h, sel);
    if (rc) return finish(&c, rc);
    if (!(start > 0) || !(stop >= start) || points < 1)
        rc = fail(&c, E_ARGUMENT, "Start %g, stop %g and %d points do not make a frequency list.", start, stop, points);
    else {
        double *f = malloc(sizeof(double) * points);
        for (int k = 0; k < points; k++) f[k] = points == 1 ? start : start + (stop - start) * k / (points - 1);
        write_f64_array(c.signal, A_FREQUENCY_LIST, c.key, f, points);
        free(f);
    }
    return finish(&c, rc);
}

EXPORT i32 RFmxVNA_SelectMeasurements(intptr_t h, const char *sel, i32 measurements, i32 enableAllTraces)
{
    Ctx c; i32 rc = begin(&c, h, sel);
    if (rc) return finish(&c, rc);
    int ports[4];
    const char *bad = NULL;
    int n = enableAllTraces ? parse_ports(read_string(c.signal, A_SELECTED_PORTS, c.key), ports, 4, &bad) : 0;
    if (measurements & ~7) rc = fail(&c, E_ARGUMENT, "The measurement flags %d hold unknown bits.", measurements);
    else if (n < 0) rc = fail(&c, E_PORT, "Unknown selected port '%s'.", bad);
    else {
        write_i32(c.signal, A_SP_ENABLED, c.key, (measurements & 1) != 0);
        write_i32(c.signal, A_WAVES_ENABLED, c.key, (measurements & 2) != 0);
        write_i32(c.signal, A_IQ_ENABLED, c.key, (measurements & 4) != 0);
        if (enableAllTraces) {
            write_i32(c.signal, A_SP_COUNT, c.key, n * n);
            for (int k = 0; k < n * n; k++) {
                char key[32], port[8];
                sprintf(key, "sparam%d", k);
                sprintf(port, "port%d", ports[k / n]);
                write_string(c.signal, A_SP_RECEIVER_PORT, key, port);
                sprintf(port, "port%d", ports[k % n]);
                write_string(c.signal, A_SP_SOURCE_PORT, key, port);
            }
        }
    }
    return finish(&c, rc);
}

/* Parses a trace name such as S21 or b21: a letter from letters, then receiver and source port digits. */
static int parse_trace(const char *name, const char *letters, char *letter, int *r, int *s)
{
    if (!name || strlen(name) != 3 || !strchr(letters, name[0])) return 0;
    *letter = (char)tolower((unsigned char)name[0]);
    *r = name[1] >= '1' && name[1] <= '4' ? name[1] - '0' : 0;
    *s = name[2] >= '1' && name[2] <= '4' ? name[2] - '0' : 0;
    return *r && *s;
}

EXPORT i32 RFmxVNA_SParamsCfgSParameter(intptr_t h, const char *sel, const char *sParameter)
{
    Ctx c; i32 rc = begin(&c, h, sel);
    char letter, port[8];
    int r, s;
    if (rc) return finish(&c, rc);
    if (c.sparam < 0) rc = fail(&c, E_SELECTOR, "The selector names no S-parameter (sparamN).");
    else if (!parse_trace(sParameter, "Ss", &letter, &r, &s)) rc = fail(&c, E_ARGUMENT, "Unknown S-parameter '%s'.", sParameter ? sParameter : "");
    else {
        sprintf(port, "port%d", r);
        write_string(c.signal, A_SP_RECEIVER_PORT, c.key, port);
        sprintf(port, "port%d", s);
        write_string(c.signal, A_SP_SOURCE_PORT, c.key, port);
    }
    return finish(&c, rc);
}

EXPORT i32 RFmxVNA_WavesCfgWave(intptr_t h, const char *sel, const char *wave)
{
    Ctx c; i32 rc = begin(&c, h, sel);
    char letter, port[8];
    int r, s;
    if (rc) return finish(&c, rc);
    if (c.wave < 0) rc = fail(&c, E_SELECTOR, "The selector names no wave (waveN).");
    else if (!parse_trace(wave, "aAbB", &letter, &r, &s)) rc = fail(&c, E_ARGUMENT, "Unknown wave '%s'.", wave ? wave : "");
    else {
        write_i32(c.signal, A_WAVES_RECEIVER, c.key, letter == 'a');
        sprintf(port, "port%d", r);
        write_string(c.signal, A_WAVES_RECEIVER_PORT, c.key, port);
        sprintf(port, "port%d", s);
        write_string(c.signal, A_WAVES_SOURCE_PORT, c.key, port);
    }
    return finish(&c, rc);
}

EXPORT i32 RFmxVNA_Initiate(intptr_t h, const char *sel, const char *resultName)
{
    Ctx c; i32 rc = begin(&c, h, sel);
    if (rc || (rc = check_ready(&c))) return finish(&c, rc);
    const char *name = resultName ? resultName : "";
    if (!strncasecmp(name, "result::", 8)) name += 8;
    Result *r = calloc(1, sizeof *r);
    r->name = dup_str(name);
    if ((rc = measure(&c, r))) { result_free(r); return finish(&c, rc); }
    int i = result_index(c.signal, name);
    if (i >= 0) { result_free(c.signal->results.items[i]); c.signal->results.items[i] = r; }
    else list_add(&c.signal->results, r);
    return finish(&c, rc);
}

EXPORT i32 RFmxVNA_Commit(intptr_t h, const char *sel)
{
    Ctx c; i32 rc = begin(&c, h, sel);
    if (!rc) rc = check_ready(&c);
    return finish(&c, rc);
}

EXPORT i32 RFmxVNA_WaitForMeasurementComplete(intptr_t h, const char *sel, double timeout)
{
    (void)timeout;
    Ctx c; i32 rc = begin(&c, h, sel);
    return finish(&c, rc);
}

EXPORT i32 RFmxVNA_CheckMeasurementStatus(intptr_t h, const char *sel, i32 *isDone)
{
    Ctx c; i32 rc = begin(&c, h, sel);
    if (!rc) *isDone = 1;
    return finish(&c, rc);
}

EXPORT i32 RFmxVNA_AbortMeasurements(intptr_t h, const char *sel)
{
    Ctx c; i32 rc = begin(&c, h, sel);
    return finish(&c, rc);
}

EXPORT i32 RFmxVNA_GetVECMInstanceHandle(intptr_t h, const char *sel, int64_t *vecm)
{
    Ctx c; i32 rc = begin(&c, h, sel);
    if (!rc) *vecm = c.signal->vecm;
    return finish(&c, rc);
}

/* ---------------------------------------------------------------- results */

static i32 find_result(Ctx *c, Result **r)
{
    const char *name = c->result ? c->result : "";
    int i = result_index(c->signal, name);
    if (i < 0) return fail(c, E_NOT_FOUND, "The result '%s' does not exist.", name);
    *r = c->signal->results.items[i];
    return 0;
}

/* The trace of an S-parameter (waves 0) or wave (waves 1) result that the selector names. */
static i32 find_trace(Ctx *c, int waves, cd **trace, int *n)
{
    Result *r;
    i32 rc = find_result(c, &r);
    if (rc) return rc;
    int index = waves ? c->wave : c->sparam, count = waves ? r->nwaves : r->nsp;
    if (index == NONE) index = 0;
    if (index < 0 || index >= count)
        return fail(c, E_ARGUMENT, "The result holds %d %s; %s%d is past them.", count, waves ? "waves" : "S-parameters", waves ? "wave" : "sparam", index);
    *trace = waves ? r->waves[index] : r->sp[index];
    *n = r->frequencies;
    return 0;
}

/* Converts a trace to real values per its format, units and phase trace type. */
static i32 fetch_real(Ctx *c, int waves, float *data, i32 size, i32 *actual)
{
    cd *trace;
    int n;
    i32 rc = find_trace(c, waves, &trace, &n);
    if (rc) return rc;
    int format = read_i32(c->signal, waves ? A_WAVES_FORMAT : A_SP_FORMAT, c->key);
    int units = read_i32(c->signal, waves ? A_WAVES_UNITS : A_SP_UNITS, c->key);
    int unwrap = read_i32(c->signal, waves ? A_WAVES_PHASE : A_SP_PHASE, c->key) == 1;
    if (format != 0 && format != 1) return fail(c, E_STATE, "The trace has format %d; only Magnitude and Phase give real data.", format);
    float *out = malloc(sizeof(float) * (n ? n : 1));
    double previous = 0;
    for (int k = 0; k < n; k++) {
        double m = cabs(trace[k]), v;
        if (format == 1) {
            v = carg(trace[k]) * 180 / PI;
            if (v <= -180) v += 360;
            if (unwrap && k > 0) {
                while (v - previous > 180) v -= 360;
                while (v - previous <= -180) v += 360;
            }
            previous = v;
        } else if (!waves) v = units == 1 ? m : 20 * log10(m);
        else switch (units) {
            case 1: v = 20 * log10(m * sqrt(50) * 1e3); break;   /* dBmV */
            case 2: v = 20 * log10(m * sqrt(50) * 1e6); break;   /* dBuV */
            case 3: v = 20 * log10(m / sqrt(50) * 1e3); break;   /* dBmA */
            case 4: v = m * m; break;                            /* W */
            case 5: v = m * sqrt(50); break;                     /* V */
            case 6: v = m / sqrt(50); break;                     /* A */
            default: v = 10 * log10(m * m / 1e-3); break;        /* dBm */
        }
        out[k] = (float)v;
    }
    put_array(data, out, n, sizeof(float), size, actual);
    free(out);
    return 0;
}

static i32 fetch_complex(Ctx *c, int waves, cf *data, i32 size, i32 *actual)
{
    cd *trace;
    int n;
    i32 rc = find_trace(c, waves, &trace, &n);
    if (rc) return rc;
    cf *out = malloc(sizeof(cf) * (n ? n : 1));
    for (int k = 0; k < n; k++) out[k] = (cf)trace[k];
    put_array(data, out, n, sizeof(cf), size, actual);
    free(out);
    return 0;
}

EXPORT i32 RFmxVNA_SParamsFetchRealData(intptr_t h, const char *sel, double timeout, float *data, i32 size, i32 *actual)
{
    (void)timeout;
    Ctx c; i32 rc = begin(&c, h, sel);
    if (!rc) rc = fetch_real(&c, 0, data, size, actual);
    return finish(&c, rc);
}

EXPORT i32 RFmxVNA_SParamsFetchComplexData(intptr_t h, const char *sel, double timeout, cf *data, i32 size, i32 *actual)
{
    (void)timeout;
    Ctx c; i32 rc = begin(&c, h, sel);
    if (!rc) rc = fetch_complex(&c, 0, data, size, actual);
    return finish(&c, rc);
}

EXPORT i32 RFmxVNA_WavesFetchRealData(intptr_t h, const char *sel, double timeout, float *data, i32 size, i32 *actual)
{
    (void)timeout;
    Ctx c; i32 rc = begin(&c, h, sel);
    if (!rc) rc = fetch_real(&c, 1, data, size, actual);
    return finish(&c, rc);
}

EXPORT i32 RFmxVNA_WavesFetchComplexData(intptr_t h, const char *sel, double timeout, cf *data, i32 size, i32 *actual)
{
    (void)timeout;
    Ctx c; i32 rc = begin(&c, h, sel);
    if (!rc) rc = fetch_complex(&c, 1, data, size, actual);
    return finish(&c, rc);
}

EXPORT i32 RFmxVNA_IQFetchData(intptr_t h, const char *sel, double timeout, double *x0, double *dx, cf *data, i32 size, i32 *actual)
{
    (void)timeout;
    Ctx c; Result *r = NULL; i32 rc = begin(&c, h, sel);
    if (!rc && !(rc = find_result(&c, &r))) {
        if (!r->iq) rc = fail(&c, E_NOT_FOUND, "The result '%s' holds no I/Q data.", r->name);
        else {
            *x0 = 0;
            *dx = r->dx;
            put_array(data, r->iq, r->iq_count, sizeof(cf), size, actual);
        }
    }
    return finish(&c, rc);
}

EXPORT i32 RFmxVNA_GetAllNamedResultNames(intptr_t h, const char *sel, char *names, i32 size, i32 *actual, i32 *defaultExists)
{
    Ctx c; i32 rc = begin(&c, h, sel);
    if (!rc) {
        char *list = dup_str("");
        *defaultExists = 0;
        for (int i = 0; i < c.signal->results.count; i++) {
            Result *r = c.signal->results.items[i];
            if (*r->name) append_item(&list, r->name); else *defaultExists = 1;
        }
        *actual = (i32)strlen(list) + 1;
        put_string(list, size, names);
        free(list);
    }
    return finish(&c, rc);
}

EXPORT i32 RFmxVNA_ClearNamedResult(intptr_t h, const char *sel)
{
    Ctx c; i32 rc = begin(&c, h, sel);
    if (!rc) {
        const char *name = c.result ? c.result : "";
        int i = result_index(c.signal, name);
        if (i < 0) rc = fail(&c, E_NOT_FOUND, "The result '%s' does not exist.", name);
        else { result_free(c.signal->results.items[i]); list_remove_at(&c.signal->results, i); }
    }
    return finish(&c, rc);
}

EXPORT i32 RFmxVNA_ClearAllNamedResults(intptr_t h, const char *sel)
{
    Ctx c; i32 rc = begin(&c, h, sel);
    for (int i = 0; !rc && i < c.signal->results.count;) {
        Result *r = c.signal->results.items[i];
        if (*r->name) { result_free(r); list_remove_at(&c.signal->results, i); } else i++;
    }
    return finish(&c, rc);
}

/* ---------------------------------------------------------------- calibration */

static void end_calibration(Signal *s)
{
    s->cal.running = 0;
    free(s->cal.acquired);
    s->cal.acquired = NULL;
}

EXPORT i32 RFmxVNA_CalibrationInitiate(intptr_t h, const char *sel)
{
    Ctx c; i32 rc = begin(&c, h, sel);
    if (rc) return finish(&c, rc);
    Signal *s = c.signal;
    int ports[4], n, frequencies;
    const char *bad = NULL;
    read_f64_array(s, A_FREQUENCY_LIST, "", &frequencies);
    if (!frequencies) rc = fail(&c, E_STATE, "The frequency list of signal '%s' is empty.", s->name);
    else if ((n = parse_ports(read_string(s, A_CAL_PORTS, ""), ports, 4, &bad)) < 0) rc = fail(&c, E_PORT, "Unknown calibration port '%s'.", bad);
    else if (!n) rc = fail(&c, E_ARGUMENT, "No calibration ports are configured.");
    else {
        char description[96], key[32];
        int steps = 0, mechanical = read_i32(s, A_CAL_CALKIT_TYPE, "") == 1, thru = read_i32(s, A_CAL_METHOD, "") == 1;
        static const char *STANDARDS[] = {"Open", "Short", "Load"};
        if (!mechanical) {
            char *list = dup_str("");
            for (int i = 0; i < n; i++) { sprintf(key, "port%d", ports[i]); append_item(&list, key); }
            snprintf(description, sizeof description, "Connect the electronic calkit to %s", list);
            free(list);
            write_string(s, A_CAL_STEP_DESCRIPTION, "calstep0", description);
            steps = 1;
        } else {
            for (int i = 0; i < n; i++)
                for (int k = 0; k < 3; k++) {
                    sprintf(key, "calstep%d", steps++);
                    sprintf(description, "Connect %s to port%d", STANDARDS[k], ports[i]);
                    write_string(s, A_CAL_STEP_DESCRIPTION, key, description);
                }
            for (int i = 0; thru && i < n; i++)
                for (int j = i + 1; j < n; j++) {
                    sprintf(key, "calstep%d", steps++);
                    sprintf(description, "Connect Thru between port%d and port%d", ports[i], ports[j]);
                    write_string(s, A_CAL_STEP_DESCRIPTION, key, description);
                }
        }
        write_i32(s, A_CAL_STEP_COUNT, "", steps);
        end_calibration(s);
        s->cal.running = 1;
        s->cal.steps = steps;
        s->cal.acquired = calloc(steps, 1);
    }
    return finish(&c, rc);
}

EXPORT i32 RFmxVNA_CalibrationAcquire(intptr_t h, const char *sel, double timeout)
{
    (void)timeout;
    Ctx c; i32 rc = begin(&c, h, sel);
    if (rc) return finish(&c, rc);
    if (!c.signal->cal.running) rc = fail(&c, E_STATE, "No calibration is running on signal '%s'.", c.signal->name);
    else if (c.calstep < 0 || c.calstep >= c.signal->cal.steps)
        rc = fail(&c, E_ARGUMENT, "The calibration has %d steps; the selector names step %d.", c.signal->cal.steps, c.calstep);
    else c.signal->cal.acquired[c.calstep] = 1;
    return finish(&c, rc);
}

EXPORT i32 RFmxVNA_CalibrationAbort(intptr_t h, const char *sel)
{
    Ctx c; i32 rc = begin(&c, h, sel);
    if (!rc) end_calibration(c.signal);
    return finish(&c, rc);
}

EXPORT i32 RFmxVNA_CalibrationSave(intptr_t h, const char *sel, const char *name)
{
    Ctx c; i32 rc = begin(&c, h, sel);
    if (rc) return finish(&c, rc);
    Signal *s = c.signal;
    int missing = -1;
    for (int i = 0; s->cal.running && i < s->cal.steps && missing < 0; i++) if (!s->cal.acquired[i]) missing = i;
    if (!s->cal.running) rc = fail(&c, E_STATE, "No calibration is running on signal '%s'.", s->name);
    else if (missing >= 0) rc = fail(&c, E_STATE, "Calibration step %d is not acquired.", missing);
    else if (!name || !*name) rc = fail(&c, E_ARGUMENT, "The calset name is empty.");
    else {
        Calset *cs = calloc(1, sizeof *cs);
        const double *f = read_f64_array(s, A_FREQUENCY_LIST, "", &cs->n);
        int ports[4];
        const char *bad;
        int n = parse_ports(read_string(s, A_CAL_PORTS, ""), ports, 4, &bad);
        cs->name = dup_str(name);
        cs->ports = dup_str("");
        for (int i = 0; i < n; i++) { char p[8]; sprintf(p, "port%d", ports[i]); append_item(&cs->ports, p); }
        cs->f = dup_mem(f, sizeof(double) * cs->n);
        cs->directivity = malloc(sizeof(cd) * (cs->n ? cs->n : 1));
        cs->tracking = malloc(sizeof(cd) * (cs->n ? cs->n : 1));
        for (int k = 0; k < cs->n; k++) { cs->directivity[k] = DIRECTIVITY; cs->tracking[k] = tracking(f[k]); }
        calset_store(s, cs);
        end_calibration(s);
    }
    return finish(&c, rc);
}

/* ---------------------------------------------------------------- calsets */

static i32 find_calset(Ctx *c, const char *name, Calset **cs)
{
    int i = calset_index(c->signal, name ? name : "");
    if (i < 0) return fail(c, E_NOT_FOUND, "The calset '%s' does not exist.", name ? name : "");
    *cs = c->signal->calsets.items[i];
    return 0;
}

EXPORT i32 RFmxVNA_GetAllCalsetNames(intptr_t h, const char *sel, i32 size, char *names)
{
    Ctx c; i32 rc = begin(&c, h, sel);
    if (!rc) {
        char *list = dup_str("");
        for (int i = 0; i < c.signal->calsets.count; i++) append_item(&list, ((Calset *)c.signal->calsets.items[i])->name);
        rc = put_string(list, size, names);
        free(list);
    }
    return finish(&c, rc);
}

EXPORT i32 RFmxVNA_CopyCalset(intptr_t h, const char *sel, const char *source, const char *name)
{
    Ctx c; Calset *cs = NULL; i32 rc = begin(&c, h, sel);
    if (!rc && !(rc = find_calset(&c, source, &cs))) {
        if (!name || !*name) rc = fail(&c, E_ARGUMENT, "The new calset name is empty.");
        else calset_store(c.signal, calset_copy(cs, name));
    }
    return finish(&c, rc);
}

EXPORT i32 RFmxVNA_ClearCalset(intptr_t h, const char *sel, const char *name)
{
    Ctx c; Calset *cs = NULL; i32 rc = begin(&c, h, sel);
    if (!rc && !(rc = find_calset(&c, name, &cs))) {
        list_remove_at(&c.signal->calsets, calset_index(c.signal, name));
        calset_free(cs);
    }
    return finish(&c, rc);
}

EXPORT i32 RFmxVNA_SelectActiveCalset(intptr_t h, const char *sel, const char *name, i32 restore)
{
    Ctx c; Calset *cs = NULL; i32 rc = begin(&c, h, sel);
    if (!rc && !(rc = find_calset(&c, name, &cs))) {
        if (restore < 0 || restore > 2) rc = fail(&c, E_ARGUMENT, "Restore configuration %d is not valid.", restore);
        else {
            write_string(c.signal, A_ACTIVE_CALSET, "", name);
            if (restore) write_f64_array(c.signal, A_FREQUENCY_LIST, "", cs->f, cs->n);
        }
    }
    return finish(&c, rc);
}

static void write_values(FILE *file, const char *label, const double *v, int n)
{
    fprintf(file, "%s %d", label, n);
    for (int i = 0; i < n; i++) fprintf(file, " %.17g", v[i]);
    fputc('\n', file);
}

/* Reads "label n v1 ... vn" from a line into a new array of n values. */
static int read_values(const char *line, const char *label, double **v, int *n)
{
    size_t len = strlen(label);
    char *end;
    if (strncmp(line, label, len) || line[len] != ' ') return 0;
    long count = strtol(line + len, &end, 10);
    if (end == line + len || count < 0 || count > 10000000) return 0;
    *v = malloc(sizeof(double) * (count + 1));
    for (long i = 0; i < count; i++) {
        const char *p = end;
        (*v)[i] = strtod(p, &end);
        if (end == p) { free(*v); *v = NULL; return 0; }
    }
    while (*end == ' ' || *end == '\n' || *end == '\r') end++;
    if (*end) { free(*v); *v = NULL; return 0; }
    *n = (int)count;
    return 1;
}

/* Reads a whole line; NULL at the end of the file. */
static char *read_line(FILE *file)
{
    size_t cap = 256, n = 0;
    char *line = malloc(cap);
    int ch;
    while ((ch = fgetc(file)) != EOF && ch != '\n') {
        if (n + 2 > cap) line = realloc(line, cap *= 2);
        line[n++] = (char)ch;
    }
    if (ch == EOF && n == 0) { free(line); return NULL; }
    if (n && line[n - 1] == '\r') n--;
    line[n] = 0;
    return line;
}

EXPORT i32 RFmxVNA_CalsetSaveToFile(intptr_t h, const char *sel, const char *name, const char *path)
{
    Ctx c; Calset *cs = NULL; i32 rc = begin(&c, h, sel);
    if (rc || (rc = find_calset(&c, name, &cs))) return finish(&c, rc);
    FILE *file = fopen(path ? path : "", "w");
    if (!file) return finish(&c, fail(&c, E_FILE, "Cannot write '%s'.", path ? path : ""));
    fprintf(file, "calset\nports %s\n", cs->ports);
    write_values(file, "frequencies", cs->f, cs->n);
    write_values(file, "directivity", (double *)cs->directivity, cs->n * 2);
    write_values(file, "tracking", (double *)cs->tracking, cs->n * 2);
    if (fclose(file)) rc = fail(&c, E_FILE, "Cannot write '%s'.", path);
    return finish(&c, rc);
}

EXPORT i32 RFmxVNA_CalsetLoadFromFile(intptr_t h, const char *sel, const char *name, const char *path)
{
    Ctx c; i32 rc = begin(&c, h, sel);
    if (rc) return finish(&c, rc);
    if (!name || !*name) return finish(&c, fail(&c, E_ARGUMENT, "The calset name is empty."));
    FILE *file = fopen(path ? path : "", "r");
    if (!file) return finish(&c, fail(&c, E_FILE, "Cannot read '%s'.", path ? path : ""));
    char *lines[5] = {0};
    for (int i = 0; i < 5; i++) lines[i] = read_line(file);
    fclose(file);
    Calset *cs = calloc(1, sizeof *cs);
    double *d = NULL, *t = NULL;
    int nd = 0, nt = 0, good = lines[4] && !strcmp(lines[0], "calset") && !strncmp(lines[1], "ports ", 6)
        && read_values(lines[2], "frequencies", &cs->f, &cs->n)
        && read_values(lines[3], "directivity", &d, &nd) && read_values(lines[4], "tracking", &t, &nt)
        && nd == 2 * cs->n && nt == 2 * cs->n;
    if (good) {
        const char *bad;
        int ports[4];
        good = parse_ports(lines[1] + 6, ports, 4, &bad) > 0;
    }
    if (!good) {
        rc = fail(&c, E_FILE, "'%s' is not a calset file.", path);
        free(d); free(t); free(cs->f); free(cs);
    } else {
        cs->name = dup_str(name);
        cs->ports = dup_str(lines[1] + 6);
        cs->directivity = (cd *)d;
        cs->tracking = (cd *)t;
        calset_store(c.signal, cs);
    }
    for (int i = 0; i < 5; i++) free(lines[i]);
    return finish(&c, rc);
}

EXPORT i32 RFmxVNA_CalsetGetFrequencyGrid(intptr_t h, const char *sel, const char *name, i32 term, double *grid, i32 size, i32 *actual)
{
    Ctx c; Calset *cs = NULL; i32 rc = begin(&c, h, sel);
    if (!rc && !(rc = find_calset(&c, name, &cs))) {
        if (term < 0 || term > 10) rc = fail(&c, E_ARGUMENT, "Error term %d is not valid.", term);
        else put_array(grid, cs->f, cs->n, sizeof(double), size, actual);
    }
    return finish(&c, rc);
}

EXPORT i32 RFmxVNA_CalsetGetErrorTerm(intptr_t h, const char *sel, const char *name, i32 term, const char *measurementPort, const char *sourcePort, cf *data, i32 size, i32 *actual)
{
    Ctx c; Calset *cs = NULL; i32 rc = begin(&c, h, sel);
    if (rc || (rc = find_calset(&c, name, &cs))) return finish(&c, rc);
    int m = port_number(measurementPort), s = port_number(sourcePort);
    if (!m || !s || !list_has(cs->ports, measurementPort) || !list_has(cs->ports, sourcePort))
        return finish(&c, fail(&c, E_PORT, "Ports '%s' and '%s' are not both ports of calset '%s'.",
                               measurementPort ? measurementPort : "", sourcePort ? sourcePort : "", cs->name));
    /* Directivity 0, SourceMatch 1, ReflectionTracking 2 for one port; TransmissionTracking 3, LoadMatch 4 for two. */
    int valid = m == s ? term >= 0 && term <= 2 : term == 3 || term == 4;
    if (!valid) return finish(&c, fail(&c, E_ARGUMENT, "Error term %d does not exist for ports '%s' and '%s'.", term, measurementPort, sourcePort));
    cf *out = malloc(sizeof(cf) * (cs->n ? cs->n : 1));
    for (int k = 0; k < cs->n; k++) out[k] = term == 0 ? (cf)cs->directivity[k] : term == 2 || term == 3 ? (cf)cs->tracking[k] : 0;
    put_array(data, out, cs->n, sizeof(cf), size, actual);
    free(out);
    return finish(&c, rc);
}

EXPORT i32 RFmxVNA_CfgCorrectionPortSubset(intptr_t h, const char *sel, const char *subset)
{
    Ctx c; i32 rc = begin(&c, h, sel);
    int ports[4];
    const char *bad;
    if (rc) return finish(&c, rc);
    if (parse_ports(subset ? subset : "", ports, 4, &bad) < 0) rc = fail(&c, E_PORT, "Unknown port '%s' in the subset.", bad);
    else {
        write_string(c.signal, A_PORT_SUBSET_PORTS, c.key, subset ? subset : "");
        write_i32(c.signal, A_PORT_SUBSET_ENABLED, c.key, 1);
    }
    return finish(&c, rc);
}

EXPORT i32 RFmxVNA_CfgvCalFixtureData(intptr_t h, const char *sel, const double *frequency, const cd *s11, const cd *s21, const cd *s12, const cd *s22, i32 size, i32 orientation)
{
    (void)frequency;
    Ctx c; i32 rc = begin(&c, h, sel);
    if (rc) return finish(&c, rc);
    if (size < 0) rc = fail(&c, E_ARGUMENT, "The array size %d is negative.", size);
    else {
        write_complex_array(c.signal, A_FIXTURE_S11, c.key, s11, size);
        write_complex_array(c.signal, A_FIXTURE_S21, c.key, s21, size);
        write_complex_array(c.signal, A_FIXTURE_S12, c.key, s12, size);
        write_complex_array(c.signal, A_FIXTURE_S22, c.key, s22, size);
        write_i32(c.signal, A_FIXTURE_ORIENTATION, c.key, orientation);
    }
    return finish(&c, rc);
}

/* ---------------------------------------------------------------- calibration kits (per session) */

static void connector_free(Connector *k) { free(k->id); free(k->description); free(k->type); free(k); }

static void element_free(Element *e)
{
    for (int i = 0; i < 4; i++) free(e->s[i]);
    free(e->id); free(e->description); free(e->ports); free(e->types); free(e->f); free(e);
}

static void calkit_free(Calkit *kit)
{
    for (int i = 0; i < kit->connectors.count; i++) connector_free(kit->connectors.items[i]);
    for (int i = 0; i < kit->elements.count; i++) element_free(kit->elements.items[i]);
    free(kit->connectors.items); free(kit->elements.items);
    free(kit->id); free(kit->description); free(kit->version); free(kit);
}

static Calkit *calkit_new(const char *id)
{
    Calkit *kit = calloc(1, sizeof *kit);
    kit->id = dup_str(id);
    kit->description = dup_str("");
    kit->version = dup_str("");
    return kit;
}

static Connector *connector_new(const char *id)
{
    Connector *k = calloc(1, sizeof *k);
    k->id = dup_str(id);
    k->description = dup_str("");
    k->type = dup_str("");
    return k;
}

static Element *element_new(const char *id)
{
    Element *e = calloc(1, sizeof *e);
    e->id = dup_str(id);
    e->description = dup_str("");
    e->ports = dup_str("");
    return e;
}

/* Items of the kit lists all start with their ID. */
static int id_index(List *l, const char *id)
{
    for (int i = 0; i < l->count; i++)
        if (!strcmp(*(char **)l->items[i], id ? id : "")) return i;
    return -1;
}

static i32 find_calkit(Ctx *c, const char *id, Calkit **kit)
{
    int i = id_index(&c->session->calkits, id);
    if (i < 0) return fail(c, E_NOT_FOUND, "The calkit '%s' does not exist.", id ? id : "");
    *kit = c->session->calkits.items[i];
    return 0;
}

/* The kit the selector names through ckit::ID. */
static i32 selected_calkit(Ctx *c, Calkit **kit)
{
    if (!c->calkit) return fail(c, E_SELECTOR, "The selector names no calkit (ckit::ID).");
    return find_calkit(c, c->calkit, kit);
}

static i32 selected_connector(Ctx *c, Connector **k)
{
    Calkit *kit;
    i32 rc = selected_calkit(c, &kit);
    if (rc) return rc;
    if (!c->connector) return fail(c, E_SELECTOR, "The selector names no connector (conn::ID).");
    int i = id_index(&kit->connectors, c->connector);
    if (i < 0) return fail(c, E_NOT_FOUND, "The calkit '%s' has no connector '%s'.", kit->id, c->connector);
    *k = kit->connectors.items[i];
    return 0;
}

static i32 selected_element(Ctx *c, Element **e)
{
    Calkit *kit;
    i32 rc = selected_calkit(c, &kit);
    if (rc) return rc;
    if (!c->element) return fail(c, E_SELECTOR, "The selector names no calibration element (calel::ID).");
    int i = id_index(&kit->elements, c->element);
    if (i < 0) return fail(c, E_NOT_FOUND, "The calkit '%s' has no calibration element '%s'.", kit->id, c->element);
    *e = kit->elements.items[i];
    return 0;
}

static i32 check_id(Ctx *c, const char *id, const char *what)
{
    if (!id || !*id || strchr(id, ',') || strchr(id, '/') || strchr(id, '\n')) return fail(c, E_ARGUMENT, "'%s' is not a valid %s ID.", id ? id : "", what);
    return 0;
}

EXPORT i32 RFmxVNA_CalkitManagerCreateCalkit(intptr_t h, const char *sel, const char *id)
{
    Ctx c; i32 rc = begin(&c, h, sel);
    if (!rc && !(rc = check_id(&c, id, "calkit"))) {
        if (id_index(&c.session->calkits, id) >= 0) rc = fail(&c, E_EXISTS, "The calkit '%s' exists.", id);
        else list_add(&c.session->calkits, calkit_new(id));
    }
    return finish(&c, rc);
}

/* Remove and delete both drop the kit: there is no store beyond the session. */
static i32 drop_calkit(intptr_t h, const char *sel, const char *id)
{
    Ctx c; Calkit *kit = NULL; i32 rc = begin(&c, h, sel);
    if (!rc && !(rc = find_calkit(&c, id, &kit))) {
        list_remove_at(&c.session->calkits, id_index(&c.session->calkits, id));
        calkit_free(kit);
    }
    return finish(&c, rc);
}

EXPORT i32 RFmxVNA_CalkitManagerRemoveCalkit(intptr_t h, const char *sel, const char *id) { return drop_calkit(h, sel, id); }

EXPORT i32 RFmxVNA_CalkitManagerDeleteCalkit(intptr_t h, const char *sel, const char *id) { return drop_calkit(h, sel, id); }

EXPORT i32 RFmxVNA_CalkitManagerValidateCalkit(intptr_t h, const char *sel, const char *id)
{
    Ctx c; Calkit *kit = NULL; i32 rc = begin(&c, h, sel);
    if (rc || (rc = find_calkit(&c, id, &kit))) return finish(&c, rc);
    if (!kit->connectors.count) rc = fail(&c, E_STATE, "The calkit '%s' has no connectors.", kit->id);
    else if (!kit->elements.count) rc = fail(&c, E_STATE, "The calkit '%s' has no calibration elements.", kit->id);
    for (int i = 0; !rc && i < kit->connectors.count; i++) {
        Connector *k = kit->connectors.items[i];
        if (k->d[CONN_MIN] > k->d[CONN_MAX]) rc = fail(&c, E_STATE, "The connector '%s' has its minimum frequency above its maximum.", k->id);
    }
    for (int i = 0; !rc && i < kit->elements.count; i++) {
        Element *e = kit->elements.items[i];
        if (!e->ntypes) rc = fail(&c, E_STATE, "The calibration element '%s' has no types.", e->id);
        else if (e->d[EL_MIN] > e->d[EL_MAX]) rc = fail(&c, E_STATE, "The calibration element '%s' has its minimum frequency above its maximum.", e->id);
        char *copy = dup_str(e->ports), *save = NULL;
        for (char *t = strtok_r(copy, ",", &save); !rc && t; t = strtok_r(NULL, ",", &save))
            if (id_index(&kit->connectors, t) < 0) rc = fail(&c, E_STATE, "The calibration element '%s' names connector '%s', which the calkit lacks.", e->id, t);
        free(copy);
    }
    return finish(&c, rc);
}

/* Adds or removes a connector (elements 0) or calibration element (elements 1) of the selected kit. */
static i32 change_item(intptr_t h, const char *sel, const char *id, int elements, int add)
{
    Ctx c; Calkit *kit = NULL; i32 rc = begin(&c, h, sel);
    if (rc || (rc = selected_calkit(&c, &kit))) return finish(&c, rc);
    List *l = elements ? &kit->elements : &kit->connectors;
    const char *what = elements ? "calibration element" : "connector";
    int i = id_index(l, id);
    if (add) {
        if (!(rc = check_id(&c, id, what))) {
            if (i >= 0) rc = fail(&c, E_EXISTS, "The calkit '%s' has a %s '%s'.", kit->id, what, id);
            else list_add(l, elements ? (void *)element_new(id) : (void *)connector_new(id));
        }
    } else if (i < 0) rc = fail(&c, E_NOT_FOUND, "The calkit '%s' has no %s '%s'.", kit->id, what, id ? id : "");
    else {
        if (elements) element_free(l->items[i]); else connector_free(l->items[i]);
        list_remove_at(l, i);
    }
    return finish(&c, rc);
}

EXPORT i32 RFmxVNA_CalkitManagerCalkitAddConnector(intptr_t h, const char *sel, const char *id) { return change_item(h, sel, id, 0, 1); }
EXPORT i32 RFmxVNA_CalkitManagerCalkitRemoveConnector(intptr_t h, const char *sel, const char *id) { return change_item(h, sel, id, 0, 0); }
EXPORT i32 RFmxVNA_CalkitManagerCalkitAddCalibrationElement(intptr_t h, const char *sel, const char *id) { return change_item(h, sel, id, 1, 1); }
EXPORT i32 RFmxVNA_CalkitManagerCalkitRemoveCalibrationElement(intptr_t h, const char *sel, const char *id) { return change_item(h, sel, id, 1, 0); }

/* Lists the kit IDs (which 0), or the connector (1) or element (2) IDs of the selected kit. */
static i32 list_ids(intptr_t h, const char *sel, int which, i32 size, char *buffer)
{
    Ctx c; Calkit *kit = NULL; i32 rc = begin(&c, h, sel);
    if (rc || (which && (rc = selected_calkit(&c, &kit)))) return finish(&c, rc);
    List *l = which == 0 ? &c.session->calkits : which == 1 ? &kit->connectors : &kit->elements;
    char *list = dup_str("");
    for (int i = 0; i < l->count; i++) append_item(&list, *(char **)l->items[i]);
    rc = put_string(list, size, buffer);
    free(list);
    return finish(&c, rc);
}

EXPORT i32 RFmxVNA_CalkitManagerGetCalkitIDs(intptr_t h, const char *sel, i32 size, char *ids) { return list_ids(h, sel, 0, size, ids); }
EXPORT i32 RFmxVNA_CalkitManagerCalkitGetConnectorIDs(intptr_t h, const char *sel, i32 size, char *ids) { return list_ids(h, sel, 1, size, ids); }
EXPORT i32 RFmxVNA_CalkitManagerCalkitGetCalibrationElementIDs(intptr_t h, const char *sel, i32 size, char *ids) { return list_ids(h, sel, 2, size, ids); }

/* Getter and setter pairs over one field of the kit, connector or element the selector names. */
#define FIELD_STRING(Getter, Setter, Type, find, field) \
EXPORT i32 Setter(intptr_t h, const char *sel, const char *value) \
{ Ctx c; Type *x = NULL; i32 rc = begin(&c, h, sel); if (!rc && !(rc = find(&c, &x))) set_str(&x->field, value); return finish(&c, rc); } \
EXPORT i32 Getter(intptr_t h, const char *sel, i32 size, char *value) \
{ Ctx c; Type *x = NULL; i32 rc = begin(&c, h, sel); if (!rc && !(rc = find(&c, &x))) rc = put_string(x->field, size, value); return finish(&c, rc); }

#define FIELD_VALUE(Getter, Setter, Type, find, ctype, field) \
EXPORT i32 Setter(intptr_t h, const char *sel, ctype value) \
{ Ctx c; Type *x = NULL; i32 rc = begin(&c, h, sel); if (!rc && !(rc = find(&c, &x))) x->field = value; return finish(&c, rc); } \
EXPORT i32 Getter(intptr_t h, const char *sel, ctype *value) \
{ Ctx c; Type *x = NULL; i32 rc = begin(&c, h, sel); if (!rc && !(rc = find(&c, &x))) *value = x->field; return finish(&c, rc); }

#define KIT(Name) RFmxVNA_CalkitManagerCalkit##Name
#define CONNECTOR(Name) RFmxVNA_CalkitManagerCalkitConnector##Name
#define ELEMENT(Name) RFmxVNA_CalkitManagerCalkitCalibrationElement##Name

FIELD_STRING(KIT(GetDescription), KIT(SetDescription), Calkit, selected_calkit, description)
FIELD_STRING(KIT(GetVersion), KIT(SetVersion), Calkit, selected_calkit, version)
FIELD_STRING(CONNECTOR(GetDescription), CONNECTOR(SetDescription), Connector, selected_connector, description)
FIELD_STRING(CONNECTOR(GetType), CONNECTOR(SetType), Connector, selected_connector, type)
FIELD_STRING(ELEMENT(GetDescription), ELEMENT(SetDescription), Element, selected_element, description)
FIELD_VALUE(CONNECTOR(GetGender), CONNECTOR(SetGender), Connector, selected_connector, i32, gender)
FIELD_VALUE(CONNECTOR(GetImpedance), CONNECTOR(SetImpedance), Connector, selected_connector, double, d[CONN_IMPEDANCE])
FIELD_VALUE(CONNECTOR(GetMinimumFrequency), CONNECTOR(SetMinimumFrequency), Connector, selected_connector, double, d[CONN_MIN])
FIELD_VALUE(CONNECTOR(GetMaximumFrequency), CONNECTOR(SetMaximumFrequency), Connector, selected_connector, double, d[CONN_MAX])
FIELD_VALUE(ELEMENT(GetSParameterDefinition), ELEMENT(SetSParameterDefinition), Element, selected_element, i32, i[EL_DEFINITION])
FIELD_VALUE(ELEMENT(GetMinimumFrequency), ELEMENT(SetMinimumFrequency), Element, selected_element, double, d[EL_MIN])
FIELD_VALUE(ELEMENT(GetMaximumFrequency), ELEMENT(SetMaximumFrequency), Element, selected_element, double, d[EL_MAX])
FIELD_VALUE(ELEMENT(ReflectModelGetModelType), ELEMENT(ReflectModelSetModelType), Element, selected_element, i32, i[EL_MODEL_TYPE])
FIELD_VALUE(ELEMENT(ReflectModelGetSParameterAvailability), ELEMENT(ReflectModelSetSParameterAvailability), Element, selected_element, i32, i[EL_MODEL_AVAILABILITY])
FIELD_VALUE(ELEMENT(ReflectModelGetC0), ELEMENT(ReflectModelSetC0), Element, selected_element, double, d[EL_C0])
FIELD_VALUE(ELEMENT(ReflectModelGetC1), ELEMENT(ReflectModelSetC1), Element, selected_element, double, d[EL_C1])
FIELD_VALUE(ELEMENT(ReflectModelGetC2), ELEMENT(ReflectModelSetC2), Element, selected_element, double, d[EL_C2])
FIELD_VALUE(ELEMENT(ReflectModelGetC3), ELEMENT(ReflectModelSetC3), Element, selected_element, double, d[EL_C3])
FIELD_VALUE(ELEMENT(ReflectModelGetOffsetDelay), ELEMENT(ReflectModelSetOffsetDelay), Element, selected_element, double, d[EL_OFFSET_DELAY])
FIELD_VALUE(ELEMENT(ReflectModelGetOffsetLoss), ELEMENT(ReflectModelSetOffsetLoss), Element, selected_element, double, d[EL_OFFSET_LOSS])
FIELD_VALUE(ELEMENT(ReflectModelGetOffsetZ0), ELEMENT(ReflectModelSetOffsetZ0), Element, selected_element, double, d[EL_OFFSET_Z0])
FIELD_VALUE(ELEMENT(ReflectModelGetReferenceImpedance), ELEMENT(ReflectModelSetReferenceImpedance), Element, selected_element, double, d[EL_REFERENCE_IMPEDANCE])
FIELD_VALUE(ELEMENT(DelayModelGetDelay), ELEMENT(DelayModelSetDelay), Element, selected_element, double, d[EL_DELAY])
FIELD_VALUE(ELEMENT(SParameterGetSParameterAvailability), ELEMENT(SParameterSetSParameterAvailability), Element, selected_element, i32, i[EL_SPARAM_AVAILABILITY])

/* The port connectors come and go as one comma-separated list; the count the caller passes is not needed. */
EXPORT i32 ELEMENT(SetPortConnectors)(intptr_t h, const char *sel, const char *value, i32 count)
{
    (void)count;
    Ctx c; Element *e = NULL; i32 rc = begin(&c, h, sel);
    if (!rc && !(rc = selected_element(&c, &e))) set_str(&e->ports, value);
    return finish(&c, rc);
}

EXPORT i32 ELEMENT(GetPortConnectors)(intptr_t h, const char *sel, i32 size, char *value)
{
    Ctx c; Element *e = NULL; i32 rc = begin(&c, h, sel);
    if (!rc && !(rc = selected_element(&c, &e))) rc = put_string(e->ports, size, value);
    return finish(&c, rc);
}

/* Array fields of an element: the types, the frequencies and the four S-parameters. */
#define ELEMENT_ARRAY(Getter, Setter, ctype, data, count) \
EXPORT i32 Setter(intptr_t h, const char *sel, const ctype *v, i32 size) \
{ \
    Ctx c; Element *e = NULL; i32 rc = begin(&c, h, sel); \
    if (!rc && !(rc = selected_element(&c, &e))) { \
        free(e->data); \
        e->count = v && size > 0 ? size : 0; \
        e->data = dup_mem(v, sizeof(ctype) * e->count); \
    } \
    return finish(&c, rc); \
} \
EXPORT i32 Getter(intptr_t h, const char *sel, ctype *v, i32 size, i32 *actual) \
{ \
    Ctx c; Element *e = NULL; i32 rc = begin(&c, h, sel); \
    if (!rc && !(rc = selected_element(&c, &e))) put_array(v, e->data, e->count, sizeof(ctype), size, actual); \
    return finish(&c, rc); \
}
ELEMENT_ARRAY(ELEMENT(GetTypes), ELEMENT(SetTypes), i32, types, ntypes)
ELEMENT_ARRAY(ELEMENT(SParameterGetFrequency), ELEMENT(SParameterSetFrequency), double, f, nf)
ELEMENT_ARRAY(ELEMENT(SParameterGetS11), ELEMENT(SParameterSetS11), cd, s[0], ns[0])
ELEMENT_ARRAY(ELEMENT(SParameterGetS12), ELEMENT(SParameterSetS12), cd, s[1], ns[1])
ELEMENT_ARRAY(ELEMENT(SParameterGetS21), ELEMENT(SParameterSetS21), cd, s[2], ns[2])
ELEMENT_ARRAY(ELEMENT(SParameterGetS22), ELEMENT(SParameterSetS22), cd, s[3], ns[3])

/* Reads a one-port Touchstone file into the element's frequencies and S11. */
EXPORT i32 ELEMENT(SParameterSetFromFile)(intptr_t h, const char *sel, const char *path)
{
    Ctx c; Element *e = NULL; i32 rc = begin(&c, h, sel);
    if (rc || (rc = selected_element(&c, &e))) return finish(&c, rc);
    FILE *file = fopen(path ? path : "", "r");
    if (!file) return finish(&c, fail(&c, E_FILE, "Cannot read '%s'.", path ? path : ""));
    double scale = 1e9, *f = NULL;
    cd *s11 = NULL;
    int n = 0, format = 0, options = 0, line_number = 0; /* format: 0 MA, 1 RI, 2 DB */
    char *line;
    while (!rc && (line = read_line(file))) {
        line_number++;
        char *bang = strchr(line, '!');
        if (bang) *bang = 0;
        char *save = NULL, *t = strtok_r(line, " \t", &save);
        if (!t) { free(line); continue; }
        if (*t == '#') {
            if (options++) rc = fail(&c, E_FILE, "'%s' line %d: a second option line.", path, line_number);
            t = t[1] ? t + 1 : strtok_r(NULL, " \t", &save);
            for (; !rc && t; t = strtok_r(NULL, " \t", &save)) {
                if (!strcasecmp(t, "Hz")) scale = 1;
                else if (!strcasecmp(t, "kHz")) scale = 1e3;
                else if (!strcasecmp(t, "MHz")) scale = 1e6;
                else if (!strcasecmp(t, "GHz")) scale = 1e9;
                else if (!strcasecmp(t, "MA")) format = 0;
                else if (!strcasecmp(t, "RI")) format = 1;
                else if (!strcasecmp(t, "DB")) format = 2;
                else if (!strcasecmp(t, "S")) continue;
                else if (!strcasecmp(t, "R")) {
                    char *value = strtok_r(NULL, " \t", &save), *end;
                    if (!value || strtod(value, &end) <= 0 || *end) rc = fail(&c, E_FILE, "'%s' line %d: a malformed reference impedance.", path, line_number);
                } else rc = fail(&c, E_FILE, "'%s' line %d: unknown option '%s'.", path, line_number, t);
            }
        } else {
            double v[3];
            int count = 0;
            for (; t && count < 4; t = strtok_r(NULL, " \t", &save), count++) {
                char *end;
                if (count < 3) v[count] = strtod(t, &end);
                if (count == 3 || *end) { count = -1; break; }
            }
            if (count != 3) rc = fail(&c, E_FILE, "'%s' line %d: expected a frequency and two values.", path, line_number);
            else {
                f = realloc(f, sizeof(double) * (n + 1));
                s11 = realloc(s11, sizeof(cd) * (n + 1));
                double magnitude = format == 2 ? pow(10, v[1] / 20) : v[1];
                f[n] = v[0] * scale;
                s11[n++] = format == 1 ? v[1] + I * v[2] : magnitude * cexp(I * v[2] * PI / 180);
            }
        }
        free(line);
    }
    fclose(file);
    if (!rc && !n) rc = fail(&c, E_FILE, "'%s' holds no data.", path);
    if (!rc) {
        free(e->f); free(e->s[0]);
        e->f = f; e->nf = n; e->s[0] = s11; e->ns[0] = n;
    } else { free(f); free(s11); }
    return finish(&c, rc);
}

/* The calkit file: one "key value" line a field, in the stand-in's own plain text format. */
EXPORT i32 RFmxVNA_CalkitManagerExportCalkit(intptr_t h, const char *sel, const char *id, const char *path)
{
    Ctx c; Calkit *kit = NULL; i32 rc = begin(&c, h, sel);
    if (rc || (rc = find_calkit(&c, id, &kit))) return finish(&c, rc);
    FILE *file = fopen(path ? path : "", "w");
    if (!file) return finish(&c, fail(&c, E_FILE, "Cannot write '%s'.", path ? path : ""));
    fprintf(file, "calkit %s\ndescription %s\nversion %s\n", kit->id, kit->description, kit->version);
    for (int i = 0; i < kit->connectors.count; i++) {
        Connector *k = kit->connectors.items[i];
        fprintf(file, "connector %s\nconnector-description %s\nconnector-type %s\nconnector-gender %d\n", k->id, k->description, k->type, k->gender);
        write_values(file, "connector-values", k->d, CONN_DOUBLES);
    }
    for (int i = 0; i < kit->elements.count; i++) {
        Element *e = kit->elements.items[i];
        double ints[EL_INTS], types[e->ntypes + 1];
        for (int j = 0; j < EL_INTS; j++) ints[j] = e->i[j];
        for (int j = 0; j < e->ntypes; j++) types[j] = e->types[j];
        fprintf(file, "element %s\nelement-description %s\nelement-ports %s\n", e->id, e->description, e->ports);
        write_values(file, "element-types", types, e->ntypes);
        write_values(file, "element-values", e->d, EL_DOUBLES);
        write_values(file, "element-ints", ints, EL_INTS);
        write_values(file, "element-frequencies", e->f, e->nf);
        for (int j = 0; j < 4; j++) write_values(file, "element-sparameter", (double *)e->s[j], e->ns[j] * 2);
    }
    if (fclose(file)) rc = fail(&c, E_FILE, "Cannot write '%s'.", path);
    return finish(&c, rc);
}

static int text_field(const char *line, const char *label, char **field)
{
    size_t n = strlen(label);
    if (strncmp(line, label, n) || line[n] != ' ') return 0;
    set_str(field, line + n + 1);
    return 1;
}

/* Reads "label count values" into exactly count numbers. */
static int number_field(const char *line, const char *label, double *out, int count)
{
    double *v;
    int n;
    if (!read_values(line, label, &v, &n)) return 0;
    int ok = n == count;
    if (ok) memcpy(out, v, sizeof(double) * count);
    free(v);
    return ok;
}

EXPORT i32 RFmxVNA_CalkitManagerImportCalkit(intptr_t h, const char *sel, const char *path)
{
    Ctx c; i32 rc = begin(&c, h, sel);
    if (rc) return finish(&c, rc);
    FILE *file = fopen(path ? path : "", "r");
    if (!file) return finish(&c, fail(&c, E_FILE, "Cannot read '%s'.", path ? path : ""));
    Calkit *kit = NULL;
    Connector *k = NULL;
    Element *e = NULL;
    int sparameter = 0, good = 1;
    char *line;
    while (good && (line = read_line(file))) {
        double *v = NULL, ints[EL_INTS];
        int n = 0;
        if (!kit) {
            good = !strncmp(line, "calkit ", 7) && line[7];
            if (good) kit = calkit_new(line + 7);
        } else if (!strncmp(line, "connector ", 10)) {
            list_add(&kit->connectors, k = connector_new(line + 10));
        } else if (!strncmp(line, "element ", 8)) {
            list_add(&kit->elements, e = element_new(line + 8));
            sparameter = 0;
        } else if (text_field(line, "description", &kit->description) || text_field(line, "version", &kit->version)) {
        } else if (k && (text_field(line, "connector-description", &k->description) || text_field(line, "connector-type", &k->type)
                   || number_field(line, "connector-values", k->d, CONN_DOUBLES))) {
        } else if (k && !strncmp(line, "connector-gender ", 17)) {
            k->gender = atoi(line + 17);
        } else if (e && (text_field(line, "element-description", &e->description) || text_field(line, "element-ports", &e->ports)
                   || number_field(line, "element-values", e->d, EL_DOUBLES))) {
        } else if (e && number_field(line, "element-ints", ints, EL_INTS)) {
            for (int j = 0; j < EL_INTS; j++) e->i[j] = (i32)ints[j];
        } else if (e && read_values(line, "element-types", &v, &n)) {
            e->types = realloc(e->types, sizeof(i32) * (n + 1));
            for (int j = 0; j < n; j++) e->types[j] = (i32)v[j];
            e->ntypes = n;
        } else if (e && read_values(line, "element-frequencies", &v, &e->nf)) {
            free(e->f);
            e->f = v;
            v = NULL;
        } else if (e && sparameter < 4 && read_values(line, "element-sparameter", &v, &n) && n % 2 == 0) {
            e->s[sparameter] = (cd *)v;
            e->ns[sparameter++] = n / 2;
            v = NULL;
        } else good = 0;
        free(v);
        free(line);
    }
    fclose(file);
    if (!good || !kit) {
        if (kit) calkit_free(kit);
        rc = fail(&c, E_FILE, "'%s' is not a calkit file.", path);
    } else {
        int i = id_index(&c.session->calkits, kit->id);
        if (i >= 0) { calkit_free(c.session->calkits.items[i]); c.session->calkits.items[i] = kit; }
        else list_add(&c.session->calkits, kit);
    }
    return finish(&c, rc);
}
