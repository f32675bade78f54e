/*
 * Stand-in for the Windows ODBC text and Excel drivers, which Debian does not have. It is
 * registered with unixODBC under the names the program's connection strings use:
 * "Microsoft Text Driver (*.txt; *.csv)", "Microsoft Excel Driver (*.xls)" and
 * "Microsoft Excel Driver (*.xls, *.xlsx, *.xlsm, *.xlsb)". It holds only the calls that
 * System.Data.Odbc (Mono) makes for "select [top n] * from [table]" (read from an ODBC trace):
 * - DBQ naming a folder: the table is a delimited text file in it. A schema.ini section named
 *   after the file gives ColNameHeader, Format (CsvDelimited, TabDelimited, Delimited(x)) and
 *   ColN=name type [Width n]; without one, the first row names the columns and commas delimit.
 * - DBQ naming a workbook: the table is a sheet ("Sheet1$") of an .xlsx/.xlsm package or of an
 *   XML Spreadsheet 2003 file; the first row names the columns (FirstRowHasNames is not read).
 * A column's type is its schema.ini type, else Integer or Double when every value is a number
 * (in a workbook: a number cell), else text. Dates stay text (workbooks: serial numbers).
 * Not read: binary .xls and .xlsb workbooks, fixed-length text files, any other SQL.
 */
#define _GNU_SOURCE
#include <ctype.h>
#include <dirent.h>
#include <errno.h>
#include <locale.h>
#include <stdarg.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <sys/stat.h>
#include <sql.h>
#include <sqlext.h>
#include <zlib.h>
#include <libxml/parser.h>
#include <libxml/tree.h>

enum { K_TEXT, K_NUMBER, K_BOOL };

typedef struct { char state[6]; char text[1024]; } Diag;
typedef struct { char **v; unsigned char *k; int n; } Row;
typedef struct { Row *rows; int n, cap; } Grid;

typedef struct { Diag diag; } Env;
typedef struct { Diag diag; char dbq[4096]; int folder; } Dbc;
typedef struct
{
    Diag diag;
    Dbc *dbc;
    char table[1024];
    int ncols;
    char **names;
    SQLSMALLINT *types;
    Grid data;           /* the rows of the result, header row removed */
    long row;            /* current row, -1 before the first fetch */
    int part_col;        /* column whose value SQLGetData hands out in parts */
    SQLLEN part_off;
} Stmt;

#define OK_OR(ret) ((ret) == SQL_SUCCESS || (ret) == SQL_SUCCESS_WITH_INFO)

static SQLRETURN fail(Diag *d, const char *state, const char *fmt, ...)
{
    va_list ap;
    int n;
    strcpy(d->state, state);
    n = snprintf(d->text, sizeof d->text, "[ODBC stand-in] ");
    va_start(ap, fmt);
    vsnprintf(d->text + n, sizeof d->text - n, fmt, ap);
    va_end(ap);
    return SQL_ERROR;
}

/* ---- grid of cells -------------------------------------------------------------------- */

static Row *grid_row(Grid *g, int r)
{
    while (g->n <= r)
    {
        if (g->n == g->cap)
        {
            g->cap = g->cap ? g->cap * 2 : 64;
            g->rows = realloc(g->rows, g->cap * sizeof(Row));
        }
        memset(&g->rows[g->n++], 0, sizeof(Row));
    }
    return &g->rows[r];
}

static void grid_set(Grid *g, int r, int c, char *value, int kind)
{
    Row *row = grid_row(g, r);
    if (row->n <= c)
    {
        row->v = realloc(row->v, (c + 1) * sizeof(char *));
        row->k = realloc(row->k, c + 1);
        memset(row->v + row->n, 0, (c + 1 - row->n) * sizeof(char *));
        memset(row->k + row->n, 0, c + 1 - row->n);
        row->n = c + 1;
    }
    free(row->v[c]);
    row->v[c] = value;
    row->k[c] = kind;
}

static void grid_free(Grid *g)
{
    int r, c;
    for (r = 0; r < g->n; r++)
    {
        for (c = 0; c < g->rows[r].n; c++)
            free(g->rows[r].v[c]);
        free(g->rows[r].v);
        free(g->rows[r].k);
    }
    free(g->rows);
    memset(g, 0, sizeof *g);
}

static const char *cell(Grid *g, long r, int c)
{
    return c < g->rows[r].n ? g->rows[r].v[c] : NULL;
}

static void stmt_close(Stmt *s)
{
    int c;
    for (c = 0; c < s->ncols; c++)
        free(s->names[c]);
    free(s->names);
    free(s->types);
    grid_free(&s->data);
    s->names = NULL;
    s->types = NULL;
    s->ncols = 0;
    s->row = -1;
    s->part_col = 0;
}

/* ---- values ----------------------------------------------------------------------------- */

static locale_t c_locale(void)
{
    static locale_t loc;
    if (!loc)
        loc = newlocale(LC_ALL_MASK, "C", (locale_t)0);
    return loc;
}

static int parse_double(const char *v, double *out)
{
    char *end;
    if (!*v || isspace((unsigned char)*v))
        return 0;
    *out = strtod_l(v, &end, c_locale());
    return *end == 0;
}

static int parse_long(const char *v, long *out, long min, long max)
{
    char *end;
    if (!*v || isspace((unsigned char)*v))
        return 0;
    errno = 0;
    *out = strtol(v, &end, 10);
    return *end == 0 && errno == 0 && *out >= min && *out <= max;
}

static int parse_bit(const char *v, int *out)
{
    if (!strcasecmp(v, "1") || !strcasecmp(v, "true") || !strcasecmp(v, "yes") || !strcasecmp(v, "-1"))
        *out = 1;
    else if (!strcasecmp(v, "0") || !strcasecmp(v, "false") || !strcasecmp(v, "no"))
        *out = 0;
    else
        return 0;
    return 1;
}

static int fits(const char *v, SQLSMALLINT type)
{
    long l;
    double d;
    int b;
    switch (type)
    {
        case SQL_INTEGER: return parse_long(v, &l, -2147483647L - 1, 2147483647L);
        case SQL_DOUBLE: return parse_double(v, &d);
        case SQL_BIT: return parse_bit(v, &b);
        default: return 1;
    }
}

/* A type from the values of a column: in a workbook the cells carry their kind. */
static SQLSMALLINT column_type(Grid *g, int c, int workbook)
{
    int seen = 0, ints = !workbook, nums = 1, bools = workbook;
    long r;
    for (r = 0; r < g->n; r++)
    {
        const char *v = cell(g, r, c);
        if (!v)
            continue;
        seen = 1;
        if (workbook)
        {
            nums &= g->rows[r].k[c] == K_NUMBER;
            bools &= g->rows[r].k[c] == K_BOOL;
        }
        else
        {
            ints &= fits(v, SQL_INTEGER);
            nums &= fits(v, SQL_DOUBLE);
        }
    }
    if (!seen)
        return SQL_VARCHAR;
    return ints ? SQL_INTEGER : nums ? SQL_DOUBLE : bools ? SQL_BIT : SQL_VARCHAR;
}

static SQLSMALLINT schema_type(const char *t)
{
    static const char *ints[] = { "Integer", "Short", "Byte", "Long", NULL };
    static const char *nums[] = { "Float", "Single", "Double", "Currency", "Decimal", NULL };
    int i;
    for (i = 0; ints[i]; i++)
        if (!strcasecmp(t, ints[i]))
            return SQL_INTEGER;
    for (i = 0; nums[i]; i++)
        if (!strcasecmp(t, nums[i]))
            return SQL_DOUBLE;
    return strcasecmp(t, "Bit") ? SQL_VARCHAR : SQL_BIT;
}

/*
 * Makes the result from a grid whose first row may name the columns. names[c] (when given)
 * and types[c] (when not 0) come from a schema; a value that does not fit its column's type
 * reads as NULL, as with the Windows drivers.
 */
static void make_result(Stmt *s, Grid *g, int header, int ncols, char **names, SQLSMALLINT *types, int workbook, long top)
{
    int c, first = header && g->n > 0 ? 1 : 0;
    long r;
    for (r = 0; r < g->n; r++)
        if (g->rows[r].n > ncols)
            ncols = g->rows[r].n;
    if (ncols == 0)
        ncols = 1;
    s->ncols = ncols;
    s->names = calloc(ncols, sizeof(char *));
    s->types = calloc(ncols, sizeof(SQLSMALLINT));
    for (c = 0; c < ncols; c++)
    {
        const char *name = names && names[c] ? names[c] : first ? cell(g, 0, c) : NULL;
        char fallback[16];
        snprintf(fallback, sizeof fallback, "F%d", c + 1);
        s->names[c] = strdup(name && *name ? name : fallback);
    }
    /* The data rows move into the result; the header row stays behind to be freed. */
    for (r = first; r < g->n && (top < 0 || r - first < top); r++)
    {
        *grid_row(&s->data, r - first) = g->rows[r];
        memset(&g->rows[r], 0, sizeof(Row));
    }
    for (c = 0; c < ncols; c++)
    {
        s->types[c] = types && types[c] ? types[c] : column_type(&s->data, c, workbook);
        for (r = 0; r < s->data.n; r++)
        {
            Row *row = &s->data.rows[r];
            if (c < row->n && row->v[c] && !fits(row->v[c], s->types[c]))
            {
                free(row->v[c]);
                row->v[c] = NULL;
            }
        }
    }
    s->row = -1;
}

/* ---- files ------------------------------------------------------------------------------- */

/* Windows paths: backslashes become slashes; a name is matched in its folder ignoring case. */
static void to_unix(char *p)
{
    size_t n;
    for (; strchr(p, '\\'); )
        *strchr(p, '\\') = '/';
    n = strlen(p);
    while (n > 1 && p[n - 1] == '/')
        p[--n] = 0;
}

static int find_file(const char *dir, const char *name, char *out, size_t size)
{
    struct stat st;
    DIR *d;
    struct dirent *e;
    int found = 0;
    snprintf(out, size, "%s/%s", dir, name);
    if (stat(out, &st) == 0)
        return 1;
    if (!(d = opendir(dir)))
        return 0;
    while (!found && (e = readdir(d)))
        if (!strcasecmp(e->d_name, name))
        {
            snprintf(out, size, "%s/%s", dir, e->d_name);
            found = 1;
        }
    closedir(d);
    return found;
}

static char *read_all(const char *path, size_t *len)
{
    FILE *f = fopen(path, "rb");
    char *buf;
    long n;
    if (!f)
        return NULL;
    fseek(f, 0, SEEK_END);
    n = ftell(f);
    fseek(f, 0, SEEK_SET);
    buf = malloc(n + 1);
    *len = fread(buf, 1, n, f);
    buf[*len] = 0;
    fclose(f);
    return buf;
}

static char *trimmed(char *p)
{
    char *end;
    while (isspace((unsigned char)*p))
        p++;
    end = p + strlen(p);
    while (end > p && isspace((unsigned char)end[-1]))
        *--end = 0;
    return p;
}

/* Reads delimited records; quoted fields may hold delimiters, doubled quotes and line breaks. */
static void read_delimited(const char *buf, size_t len, char delim, Grid *g)
{
    size_t i = 0;
    int r = 0, c = 0;
    if (len >= 3 && !memcmp(buf, "\xEF\xBB\xBF", 3))
        i = 3;
    while (i < len)
    {
        char *field = malloc(len - i + 1);
        size_t n = 0;
        if (c == 0 && (buf[i] == '\r' || buf[i] == '\n'))
        {
            i++;
            free(field);
            continue;
        }
        while (i < len && buf[i] == ' ' && delim != ' ')
            i++;
        if (i < len && buf[i] == '"')
        {
            for (i++; i < len; i++)
            {
                if (buf[i] == '"' && i + 1 < len && buf[i + 1] == '"')
                    field[n++] = buf[i++];
                else if (buf[i] == '"')
                {
                    i++;
                    break;
                }
                else
                    field[n++] = buf[i];
            }
            while (i < len && buf[i] != delim && buf[i] != '\r' && buf[i] != '\n')
                i++;
            field[n] = 0;
        }
        else
        {
            while (i < len && buf[i] != delim && buf[i] != '\r' && buf[i] != '\n')
                field[n++] = buf[i++];
            char *t;
            field[n] = 0;
            t = trimmed(field);
            memmove(field, t, strlen(t) + 1);
        }
        if (*field)
            grid_set(g, r, c, field, K_TEXT);
        else
        {
            grid_set(g, r, c, NULL, K_TEXT);
            free(field);
        }
        if (i < len && buf[i] == delim)
        {
            i++;
            c++;
            if (i == len)
                grid_set(g, r, c, NULL, K_TEXT);
        }
        else
        {
            if (i < len && buf[i] == '\r')
                i++;
            if (i < len && buf[i] == '\n')
                i++;
            r++;
            c = 0;
        }
    }
}

/* The schema.ini section named after the file, if the folder has one. */
typedef struct { int header; char delim; int fixed; int ncols; char **names; SQLSMALLINT *types; } Schema;

static void read_schema(const char *dir, const char *file, Schema *sc)
{
    char path[4096], *buf, *line, *save = NULL;
    size_t len;
    int in = 0;
    sc->header = 1;
    sc->delim = ',';
    if (!find_file(dir, "schema.ini", path, sizeof path) || !(buf = read_all(path, &len)))
        return;
    for (line = strtok_r(buf, "\r\n", &save); line; line = strtok_r(NULL, "\r\n", &save))
    {
        char *key = trimmed(line), *value;
        if (*key == '[')
        {
            char *end = strchr(key, ']');
            if (end)
                *end = 0;
            in = !strcasecmp(key + 1, file);
            continue;
        }
        if (!in || !(value = strchr(key, '=')))
            continue;
        *value++ = 0;
        key = trimmed(key);
        value = trimmed(value);
        if (!strcasecmp(key, "ColNameHeader"))
            sc->header = !strcasecmp(value, "True");
        else if (!strcasecmp(key, "Format"))
        {
            if (!strcasecmp(value, "TabDelimited"))
                sc->delim = '\t';
            else if (!strncasecmp(value, "Delimited(", 10) && value[10] && value[11] == ')')
                sc->delim = value[10];
            else if (!strcasecmp(value, "FixedLength"))
                sc->fixed = 1;
        }
        else if (!strncasecmp(key, "Col", 3) && isdigit((unsigned char)key[3]))
        {
            int n = atoi(key + 3), c;
            char *name = value, *type;
            if (n < 1 || n > 4096)
                continue;
            if (*value == '"' && (type = strchr(value + 1, '"')))
            {
                name = value + 1;
                *type++ = 0;
            }
            else if ((type = strpbrk(value, " \t")))
                *type++ = 0;
            else
                type = "";
            type = trimmed(type);
            if (strpbrk(type, " \t"))
                *strpbrk(type, " \t") = 0;
            if (n > sc->ncols)
            {
                sc->names = realloc(sc->names, n * sizeof(char *));
                sc->types = realloc(sc->types, n * sizeof(SQLSMALLINT));
                for (c = sc->ncols; c < n; c++)
                {
                    sc->names[c] = NULL;
                    sc->types[c] = 0;
                }
                sc->ncols = n;
            }
            free(sc->names[n - 1]);
            sc->names[n - 1] = strdup(name);
            sc->types[n - 1] = schema_type(*type ? type : "Char");
        }
    }
    free(buf);
}

static SQLRETURN load_text(Stmt *s, long top)
{
    char path[4096];
    Schema sc = { 0 };
    Grid g = { 0 };
    char *buf;
    size_t len;
    int c;
    if (!find_file(s->dbc->dbq, s->table, path, sizeof path))
        return fail(&s->diag, "42S02", "The text file '%s' was not found in '%s'.", s->table, s->dbc->dbq);
    read_schema(s->dbc->dbq, s->table, &sc);
    if (sc.fixed)
        return fail(&s->diag, "HYC00", "Fixed-length text files ('%s') are not read by this stand-in.", s->table);
    if (!(buf = read_all(path, &len)))
        return fail(&s->diag, "HY000", "The text file '%s' could not be read.", path);
    read_delimited(buf, len, sc.delim, &g);
    free(buf);
    make_result(s, &g, sc.header, sc.ncols, sc.names, sc.types, 0, top);
    grid_free(&g);
    for (c = 0; c < sc.ncols; c++)
        free(sc.names[c]);
    free(sc.names);
    free(sc.types);
    return SQL_SUCCESS;
}

/* ---- workbooks --------------------------------------------------------------------------- */

static unsigned u16(const unsigned char *p) { return p[0] | p[1] << 8; }
static unsigned long u32(const unsigned char *p) { return u16(p) | (unsigned long)u16(p + 2) << 16; }

/* One part of a zip package (stored or deflated), found through the central directory. */
static char *zip_part(const unsigned char *zip, size_t len, const char *name, size_t *out_len)
{
    size_t eocd = len >= 22 ? len - 22 : 0, p;
    unsigned long entries, i;
    if (len < 22)
        return NULL;
    while (eocd > 0 && u32(zip + eocd) != 0x06054b50UL)
        eocd--;
    if (u32(zip + eocd) != 0x06054b50UL)
        return NULL;
    entries = u16(zip + eocd + 10);
    p = u32(zip + eocd + 16);
    for (i = 0; i < entries && p + 46 <= len; i++)
    {
        unsigned method = u16(zip + p + 10), nlen = u16(zip + p + 28);
        unsigned long csize = u32(zip + p + 20), usize = u32(zip + p + 24), local = u32(zip + p + 42);
        if (nlen == strlen(name) && !strncasecmp((const char *)zip + p + 46, name, nlen) && local + 30 <= len)
        {
            size_t data = local + 30 + u16(zip + local + 26) + u16(zip + local + 28);
            char *out = malloc(usize + 1);
            if (data + csize > len)
                break;
            if (method == 0)
                memcpy(out, zip + data, usize);
            else
            {
                z_stream z = { 0 };
                z.next_in = (unsigned char *)zip + data;
                z.avail_in = csize;
                z.next_out = (unsigned char *)out;
                z.avail_out = usize;
                if (method != 8 || inflateInit2(&z, -MAX_WBITS) != Z_OK || inflate(&z, Z_FINISH) != Z_STREAM_END)
                {
                    inflateEnd(&z);
                    free(out);
                    return NULL;
                }
                inflateEnd(&z);
            }
            out[usize] = 0;
            *out_len = usize;
            return out;
        }
        p += 46 + nlen + u16(zip + p + 30) + u16(zip + p + 32);
    }
    return NULL;
}

static xmlDocPtr zip_xml(const unsigned char *zip, size_t len, const char *name)
{
    size_t n;
    char *part = zip_part(zip, len, name, &n);
    xmlDocPtr doc = part ? xmlReadMemory(part, (int)n, name, NULL, XML_PARSE_NONET | XML_PARSE_HUGE) : NULL;
    free(part);
    return doc;
}

static int is(xmlNodePtr n, const char *name)
{
    return n->type == XML_ELEMENT_NODE && !strcmp((const char *)n->name, name);
}

static xmlNodePtr child(xmlNodePtr n, const char *name)
{
    for (n = n ? n->children : NULL; n; n = n->next)
        if (is(n, name))
            return n;
    return NULL;
}

static char *attr(xmlNodePtr n, const char *name)
{
    return (char *)xmlGetProp(n, (const xmlChar *)name);
}

/* The text of a shared or inline string: its <t> parts, without phonetic runs. */
static void string_text(xmlNodePtr n, xmlBufferPtr out)
{
    for (n = n->children; n; n = n->next)
        if (is(n, "t"))
        {
            xmlChar *t = xmlNodeGetContent(n);
            xmlBufferCat(out, t);
            xmlFree(t);
        }
        else if (n->type == XML_ELEMENT_NODE && !is(n, "rPh"))
            string_text(n, out);
}

static char *xml_strdup(xmlChar *x)
{
    char *s = x ? strdup((char *)x) : NULL;
    xmlFree(x);
    return s;
}

/* "BC12" gives column 55 and row 12 (both from 1). */
static void cell_ref(const char *ref, int *col, int *row)
{
    int c = 0;
    for (; isalpha((unsigned char)*ref); ref++)
        c = c * 26 + (toupper((unsigned char)*ref) - 'A' + 1);
    *col = c;
    *row = atoi(ref);
}

static SQLRETURN read_xlsx(Stmt *s, const unsigned char *zip, size_t len, const char *sheet, Grid *g)
{
    xmlDocPtr book = zip_xml(zip, len, "xl/workbook.xml"), rels = NULL, strings = NULL, doc = NULL;
    xmlNodePtr n, row, c;
    char *rid = NULL, *target = NULL, part[1200];
    char **shared = NULL;
    int nshared = 0, r = 0, i;
    SQLRETURN ret = SQL_SUCCESS;
    if (!book)
    {
        size_t n0;
        char *bin = zip_part(zip, len, "xl/workbook.bin", &n0);
        free(bin);
        return bin ? fail(&s->diag, "HYC00", "Binary workbooks (.xlsb) are not read by this stand-in: '%s'.", s->dbc->dbq)
                   : fail(&s->diag, "HY000", "'%s' is not an Excel workbook.", s->dbc->dbq);
    }
    for (n = child(child(xmlDocGetRootElement(book), "sheets"), "sheet"); n && !rid; n = n->next)
    {
        char *name = is(n, "sheet") ? attr(n, "name") : NULL;
        if (name && !strcasecmp(name, sheet))
            rid = attr(n, "id");
        xmlFree(name);
    }
    if (!rid)
    {
        ret = fail(&s->diag, "42S02", "The sheet '%s$' was not found in '%s'.", sheet, s->dbc->dbq);
        goto done;
    }
    rels = zip_xml(zip, len, "xl/_rels/workbook.xml.rels");
    for (n = rels ? xmlDocGetRootElement(rels)->children : NULL; n && !target; n = n->next)
    {
        char *id = is(n, "Relationship") ? attr(n, "Id") : NULL;
        if (id && !strcmp(id, rid))
            target = attr(n, "Target");
        xmlFree(id);
    }
    if (target && *target == '/')
        snprintf(part, sizeof part, "%s", target + 1);
    else
        snprintf(part, sizeof part, "xl/%s", target ? target : "");
    if (!target || !(doc = zip_xml(zip, len, part)))
    {
        ret = fail(&s->diag, "HY000", "The part of sheet '%s' is missing from '%s'.", sheet, s->dbc->dbq);
        goto done;
    }
    if ((strings = zip_xml(zip, len, "xl/sharedStrings.xml")))
        for (n = xmlDocGetRootElement(strings)->children; n; n = n->next)
            if (is(n, "si"))
            {
                xmlBufferPtr b = xmlBufferCreate();
                string_text(n, b);
                shared = realloc(shared, (nshared + 1) * sizeof(char *));
                shared[nshared++] = strdup((const char *)xmlBufferContent(b));
                xmlBufferFree(b);
            }
    for (row = child(child(xmlDocGetRootElement(doc), "sheetData"), "row"); row; row = row->next)
    {
        char *rr;
        int col = 0;
        if (!is(row, "row"))
            continue;
        rr = attr(row, "r");
        r = rr ? atoi(rr) : r + 1;
        xmlFree(rr);
        for (c = row->children; c; c = c->next)
        {
            char *ref, *t, *value = NULL;
            int kind = K_NUMBER, cr;
            if (!is(c, "c"))
                continue;
            ref = attr(c, "r");
            t = attr(c, "t");
            if (ref)
                cell_ref(ref, &col, &cr);
            else
                col++;
            if (t && !strcmp(t, "inlineStr"))
            {
                xmlBufferPtr b = xmlBufferCreate();
                if (child(c, "is"))
                    string_text(child(c, "is"), b);
                value = strdup((const char *)xmlBufferContent(b));
                xmlBufferFree(b);
                kind = K_TEXT;
            }
            else if (child(c, "v"))
            {
                value = xml_strdup(xmlNodeGetContent(child(c, "v")));
                if (t && !strcmp(t, "s"))
                {
                    i = atoi(value);
                    free(value);
                    value = i >= 0 && i < nshared ? strdup(shared[i]) : NULL;
                    kind = K_TEXT;
                }
                else if (t && !strcmp(t, "b"))
                    kind = K_BOOL;
                else if (t && !strcmp(t, "e"))
                {
                    free(value);
                    value = NULL;
                }
                else if (t && (!strcmp(t, "str") || !strcmp(t, "d")))
                    kind = K_TEXT;
            }
            if (col > 0 && r > 0)
                grid_set(g, r - 1, col - 1, value && *value ? value : NULL, kind);
            if (value && !*value)
                free(value);
            xmlFree(ref);
            xmlFree(t);
        }
    }
done:
    for (i = 0; i < nshared; i++)
        free(shared[i]);
    free(shared);
    xmlFree(rid);
    xmlFree(target);
    xmlFreeDoc(book);
    xmlFreeDoc(rels);
    xmlFreeDoc(strings);
    xmlFreeDoc(doc);
    return ret;
}

/* XML Spreadsheet 2003: Worksheet ss:Name / Table / Row [ss:Index] / Cell [ss:Index] / Data ss:Type. */
static SQLRETURN read_xml_sheet(Stmt *s, const char *buf, size_t len, const char *sheet, Grid *g)
{
    xmlDocPtr doc = xmlReadMemory(buf, (int)len, s->dbc->dbq, NULL, XML_PARSE_NONET | XML_PARSE_HUGE);
    xmlNodePtr n, row, c;
    int found = 0, r = 0;
    if (!doc || !xmlDocGetRootElement(doc) || !is(xmlDocGetRootElement(doc), "Workbook"))
    {
        xmlFreeDoc(doc);
        return fail(&s->diag, "HY000", "'%s' is not an Excel workbook.", s->dbc->dbq);
    }
    for (n = xmlDocGetRootElement(doc)->children; n && !found; n = n->next)
    {
        char *name = is(n, "Worksheet") ? attr(n, "Name") : NULL;
        found = name && !strcasecmp(name, sheet);
        xmlFree(name);
        if (!found)
            continue;
        for (row = child(child(n, "Table"), "Row"); row; row = row->next)
        {
            char *index;
            int col = 0;
            if (!is(row, "Row"))
                continue;
            index = attr(row, "Index");
            r = index ? atoi(index) : r + 1;
            xmlFree(index);
            for (c = row->children; c; c = c->next)
            {
                char *ci, *across, *type;
                xmlNodePtr data;
                if (!is(c, "Cell"))
                    continue;
                ci = attr(c, "Index");
                col = ci ? atoi(ci) : col + 1;
                if ((data = child(c, "Data")) && col > 0 && r > 0)
                {
                    char *value = xml_strdup(xmlNodeGetContent(data));
                    type = attr(data, "Type");
                    if (type && !strcmp(type, "Error"))
                    {
                        free(value);
                        value = NULL;
                    }
                    grid_set(g, r - 1, col - 1, value && *value ? value : NULL,
                             type && !strcmp(type, "Number") ? K_NUMBER : type && !strcmp(type, "Boolean") ? K_BOOL : K_TEXT);
                    if (value && !*value)
                        free(value);
                    xmlFree(type);
                }
                across = attr(c, "MergeAcross");
                col += across ? atoi(across) : 0;
                xmlFree(across);
                xmlFree(ci);
            }
        }
    }
    xmlFreeDoc(doc);
    return found ? SQL_SUCCESS : fail(&s->diag, "42S02", "The sheet '%s$' was not found in '%s'.", sheet, s->dbc->dbq);
}

static SQLRETURN load_sheet(Stmt *s, long top)
{
    char sheet[1024];
    size_t len, n;
    unsigned char *buf;
    Grid g = { 0 };
    SQLRETURN ret;
    snprintf(sheet, sizeof sheet, "%s", s->table[0] == '\'' ? s->table + 1 : s->table);
    n = strlen(sheet);
    if (n && sheet[n - 1] == '\'')
        sheet[--n] = 0;
    if (!n || sheet[n - 1] != '$')
        return fail(&s->diag, "42S02", "'%s' is not a sheet: name it as 'Sheet1$'.", s->table);
    sheet[n - 1] = 0;
    if (!(buf = (unsigned char *)read_all(s->dbc->dbq, &len)))
        return fail(&s->diag, "HY000", "The workbook '%s' could not be read.", s->dbc->dbq);
    if (len >= 4 && !memcmp(buf, "\xD0\xCF\x11\xE0", 4))
        ret = fail(&s->diag, "HYC00", "Binary Excel 97-2003 workbooks (.xls) are not read by this stand-in: '%s'.", s->dbc->dbq);
    else if (len >= 2 && buf[0] == 'P' && buf[1] == 'K')
        ret = read_xlsx(s, buf, len, sheet, &g);
    else
        ret = read_xml_sheet(s, (const char *)buf, len, sheet, &g);
    free(buf);
    if (OK_OR(ret))
        make_result(s, &g, 1, 0, NULL, NULL, 1, top);
    grid_free(&g);
    return ret;
}

/* ---- SQL --------------------------------------------------------------------------------- */

/* Understands "select [top n] * from table", the table in [], `` or "" or bare. */
static SQLRETURN prepare(Stmt *s, const char *sql, SQLINTEGER len)
{
    char *q = len == SQL_NTS ? strdup(sql) : strndup(sql, len), *p = q, *end;
    long top = -1;
    SQLRETURN ret;
    stmt_close(s);
#define WORD(w) (!strncasecmp(p, w, strlen(w)) && (isspace((unsigned char)p[strlen(w)]) || p[strlen(w)] == '[') && (p = trimmed(p + strlen(w))))
    p = trimmed(p);
    if (!WORD("select"))
        goto syntax;
    if (WORD("top"))
    {
        top = strtol(p, &end, 10);
        if (end == p)
            goto syntax;
        p = trimmed(end);
    }
    if (*p++ != '*')
        goto syntax;
    p = trimmed(p);
    if (!WORD("from"))
        goto syntax;
    end = p + strlen(p);
    while (end > p && (end[-1] == ';' || isspace((unsigned char)end[-1])))
        *--end = 0;
    if (*p == '[' || *p == '`' || *p == '"')
    {
        char close = *p == '[' ? ']' : *p;
        if (end - p < 2 || end[-1] != close)
            goto syntax;
        end[-1] = 0;
        p++;
    }
    else if (strpbrk(p, " \t\r\n"))
        goto syntax;
    if (!*p)
        goto syntax;
#undef WORD
    snprintf(s->table, sizeof s->table, "%s", p);
    free(q);
    ret = s->dbc->folder ? load_text(s, top) : load_sheet(s, top);
    return ret;
syntax:
    free(q);
    return fail(&s->diag, "42000", "Only 'select [top n] * from [table]' is read by this stand-in: %s", sql);
}

/* ---- handles ----------------------------------------------------------------------------- */

SQLRETURN SQL_API SQLAllocHandle(SQLSMALLINT type, SQLHANDLE input, SQLHANDLE *output)
{
    if (type == SQL_HANDLE_ENV)
        *output = calloc(1, sizeof(Env));
    else if (type == SQL_HANDLE_DBC)
        *output = calloc(1, sizeof(Dbc));
    else if (type == SQL_HANDLE_STMT)
    {
        Stmt *s = calloc(1, sizeof(Stmt));
        s->dbc = input;
        s->row = -1;
        *output = s;
    }
    else
        return SQL_ERROR;
    return SQL_SUCCESS;
}

SQLRETURN SQL_API SQLFreeHandle(SQLSMALLINT type, SQLHANDLE handle)
{
    if (type == SQL_HANDLE_STMT)
        stmt_close(handle);
    free(handle);
    return SQL_SUCCESS;
}

SQLRETURN SQL_API SQLFreeStmt(SQLHSTMT handle, SQLUSMALLINT option)
{
    if (option == SQL_CLOSE)
        ((Stmt *)handle)->row = ((Stmt *)handle)->data.n;
    else if (option == SQL_DROP)
        return SQLFreeHandle(SQL_HANDLE_STMT, handle);
    return SQL_SUCCESS;
}

/* Attributes are taken and not used: files have no login or query time-outs. */
SQLRETURN SQL_API SQLSetEnvAttr(SQLHENV handle, SQLINTEGER attribute, SQLPOINTER value, SQLINTEGER length)
{
    return SQL_SUCCESS;
}

SQLRETURN SQL_API SQLSetConnectAttr(SQLHDBC handle, SQLINTEGER attribute, SQLPOINTER value, SQLINTEGER length)
{
    return SQL_SUCCESS;
}

SQLRETURN SQL_API SQLSetStmtAttr(SQLHSTMT handle, SQLINTEGER attribute, SQLPOINTER value, SQLINTEGER length)
{
    if (attribute == SQL_ATTR_QUERY_TIMEOUT)
        return SQL_SUCCESS;
    return fail(&((Stmt *)handle)->diag, "HY092", "Statement attribute %d is not supported.", (int)attribute);
}

/* Reads DBQ (or DefaultDir) from "key=value;" pairs; a value may be braced. */
SQLRETURN SQL_API SQLDriverConnect(SQLHDBC handle, SQLHWND window, SQLCHAR *in, SQLSMALLINT in_len, SQLCHAR *out,
                                   SQLSMALLINT out_max, SQLSMALLINT *out_len, SQLUSMALLINT completion)
{
    Dbc *d = handle;
    char *cs = in_len == SQL_NTS ? strdup((char *)in) : strndup((char *)in, in_len), *p = cs;
    char dir[4096] = "";
    struct stat st;
    d->dbq[0] = 0;
    while (*p)
    {
        char *key = p, *eq = strchr(p, '='), *value, *next;
        if (!eq)
            break;
        *eq = 0;
        value = eq + 1;
        if (*value == '{' && (next = strchr(value, '}')))
        {
            *next++ = 0;
            value++;
            next = strchr(next, ';') ? strchr(next, ';') + 1 : next + strlen(next);
        }
        else if ((next = strchr(value, ';')))
            *next++ = 0;
        else
            next = value + strlen(value);
        key = trimmed(key);
        if (!strcasecmp(key, "DBQ"))
            snprintf(d->dbq, sizeof d->dbq, "%s", trimmed(value));
        else if (!strcasecmp(key, "DefaultDir"))
            snprintf(dir, sizeof dir, "%s", trimmed(value));
        p = next;
    }
    if (!d->dbq[0])
        snprintf(d->dbq, sizeof d->dbq, "%s", dir);
    free(cs);
    to_unix(d->dbq);
    if (!d->dbq[0] || stat(d->dbq, &st) != 0)
        return fail(&d->diag, "08001", "'%s' is not a valid path.", d->dbq);
    d->folder = S_ISDIR(st.st_mode);
    if (out && out_max > 0)
        snprintf((char *)out, out_max, "%.*s", in_len == SQL_NTS ? (int)strlen((char *)in) : in_len, (char *)in);
    if (out_len)
        *out_len = in_len == SQL_NTS ? (SQLSMALLINT)strlen((char *)in) : in_len;
    return SQL_SUCCESS;
}

SQLRETURN SQL_API SQLDisconnect(SQLHDBC handle)
{
    return SQL_SUCCESS;
}

static SQLRETURN put_string(const char *value, SQLPOINTER buf, SQLLEN size, SQLLEN *len)
{
    size_t n = strlen(value);
    if (len)
        *len = n;
    if (buf && size > 0)
        snprintf(buf, size, "%s", value);
    return buf && (SQLLEN)n >= size ? SQL_SUCCESS_WITH_INFO : SQL_SUCCESS;
}

SQLRETURN SQL_API SQLGetInfo(SQLHDBC handle, SQLUSMALLINT type, SQLPOINTER value, SQLSMALLINT size, SQLSMALLINT *len)
{
    SQLLEN n;
    SQLRETURN ret;
    if (type == SQL_DRIVER_ODBC_VER)
        ret = put_string("03.00", value, size, &n);
    else if (type == SQL_IDENTIFIER_QUOTE_CHAR)
        ret = put_string("`", value, size, &n);
    else
        return fail(&((Dbc *)handle)->diag, "HY096", "Information type %d is not supported.", type);
    if (len)
        *len = (SQLSMALLINT)n;
    return ret;
}

/* ---- statements -------------------------------------------------------------------------- */

SQLRETURN SQL_API SQLPrepare(SQLHSTMT handle, SQLCHAR *sql, SQLINTEGER len)
{
    return prepare(handle, (const char *)sql, len);
}

SQLRETURN SQL_API SQLExecDirect(SQLHSTMT handle, SQLCHAR *sql, SQLINTEGER len)
{
    return prepare(handle, (const char *)sql, len);
}

SQLRETURN SQL_API SQLNumResultCols(SQLHSTMT handle, SQLSMALLINT *count)
{
    *count = ((Stmt *)handle)->ncols;
    return SQL_SUCCESS;
}

SQLRETURN SQL_API SQLRowCount(SQLHSTMT handle, SQLLEN *count)
{
    *count = -1;
    return SQL_SUCCESS;
}

SQLRETURN SQL_API SQLMoreResults(SQLHSTMT handle)
{
    return SQL_NO_DATA;
}

static SQLLEN column_size(SQLSMALLINT type)
{
    return type == SQL_INTEGER ? 10 : type == SQL_DOUBLE ? 15 : type == SQL_BIT ? 1 : 255;
}

SQLRETURN SQL_API SQLColAttribute(SQLHSTMT handle, SQLUSMALLINT column, SQLUSMALLINT field, SQLPOINTER text,
                                  SQLSMALLINT size, SQLSMALLINT *len, SQLLEN *number)
{
    Stmt *s = handle;
    SQLSMALLINT type;
    SQLLEN n = 0, value;
    SQLRETURN ret;
    if (column < 1 || column > s->ncols)
        return fail(&s->diag, "07009", "Column %d does not exist.", column);
    type = s->types[column - 1];
    switch (field)
    {
        case SQL_DESC_NAME: case SQL_COLUMN_NAME: case SQL_DESC_LABEL: case SQL_DESC_BASE_COLUMN_NAME:
            ret = put_string(s->names[column - 1], text, size, &n);
            break;
        case SQL_DESC_BASE_TABLE_NAME: case SQL_DESC_TABLE_NAME:
            ret = put_string(s->table, text, size, &n);
            break;
        case SQL_DESC_CATALOG_NAME: case SQL_DESC_SCHEMA_NAME:
            ret = put_string("", text, size, &n);
            break;
        default:
            switch (field)
            {
                case SQL_DESC_CONCISE_TYPE: case SQL_DESC_TYPE: value = type; break;
                case SQL_DESC_UNSIGNED: value = type == SQL_VARCHAR || type == SQL_BIT; break;
                case SQL_DESC_NULLABLE: value = SQL_NULLABLE; break;
                case SQL_DESC_AUTO_UNIQUE_VALUE: value = SQL_FALSE; break;
                case SQL_DESC_UPDATABLE: value = SQL_ATTR_READONLY; break;
                case SQL_DESC_SEARCHABLE: value = SQL_PRED_NONE; break;
                case SQL_DESC_SCALE: case SQL_COLUMN_SCALE: value = 0; break;
                case SQL_DESC_LENGTH: case SQL_DESC_PRECISION: case SQL_COLUMN_PRECISION:
                case SQL_COLUMN_LENGTH: case SQL_DESC_DISPLAY_SIZE: value = column_size(type); break;
                case SQL_DESC_OCTET_LENGTH:
                    value = type == SQL_INTEGER ? 4 : type == SQL_DOUBLE ? 8 : column_size(type);
                    break;
                default:
                    return fail(&s->diag, "HY091", "Column attribute %d is not supported.", field);
            }
            if (number)
                *number = value;
            return SQL_SUCCESS;
    }
    if (len)
        *len = (SQLSMALLINT)n;
    return ret;
}

SQLRETURN SQL_API SQLFetch(SQLHSTMT handle)
{
    Stmt *s = handle;
    s->part_col = 0;
    if (s->row >= s->data.n || ++s->row >= s->data.n)
        return SQL_NO_DATA;
    return SQL_SUCCESS;
}

/* UTF-8 to UTF-16; a byte that is not UTF-8 is taken as Latin-1 (an ANSI text file). */
static SQLWCHAR *to_utf16(const char *v, size_t *units)
{
    const unsigned char *p = (const unsigned char *)v;
    SQLWCHAR *out = malloc((strlen(v) * 2 + 1) * sizeof(SQLWCHAR));
    size_t n = 0;
    while (*p)
    {
        unsigned long cp = *p;
        int extra = cp >= 0xF0 && cp < 0xF8 ? 3 : cp >= 0xE0 ? (cp < 0xF0 ? 2 : 0) : cp >= 0xC2 ? 1 : 0, i;
        for (i = 1; i <= extra; i++)
            if ((p[i] & 0xC0) != 0x80)
                extra = 0;
        if (extra)
        {
            cp &= 0x3F >> extra;
            for (i = 1; i <= extra; i++)
                cp = cp << 6 | (p[i] & 0x3F);
        }
        p += extra + 1;
        if (cp >= 0x10000)
        {
            out[n++] = 0xD800 | ((cp - 0x10000) >> 10);
            out[n++] = 0xDC00 | ((cp - 0x10000) & 0x3FF);
        }
        else
            out[n++] = (SQLWCHAR)cp;
    }
    out[n] = 0;
    *units = n;
    return out;
}

/* Hands out a value in pieces when the buffer is short (01004), then SQL_NO_DATA. */
static SQLRETURN get_chars(Stmt *s, int column, const void *data, size_t total, size_t unit, SQLPOINTER buf, SQLLEN size, SQLLEN *ind)
{
    size_t left, room, take;
    if (s->part_col == column && s->part_off >= (SQLLEN)total)
        return SQL_NO_DATA;
    if (s->part_col != column)
    {
        s->part_col = column;
        s->part_off = 0;
    }
    left = total - s->part_off;
    room = size > 0 ? (size_t)size / unit - 1 : 0;
    take = left < room ? left : room;
    if (ind)
        *ind = left * unit;
    if (buf && size >= (SQLLEN)unit)
    {
        memcpy(buf, (const char *)data + s->part_off * unit, take * unit);
        memset((char *)buf + take * unit, 0, unit);
    }
    s->part_off += take;
    if (take == left)
        return SQL_SUCCESS;
    fail(&s->diag, "01004", "String data, right truncated.");
    return SQL_SUCCESS_WITH_INFO;
}

SQLRETURN SQL_API SQLGetData(SQLHSTMT handle, SQLUSMALLINT column, SQLSMALLINT ctype, SQLPOINTER buf, SQLLEN size, SQLLEN *ind)
{
    Stmt *s = handle;
    const char *v;
    long l;
    double d;
    int b;
    if (s->row < 0 || s->row >= s->data.n)
        return fail(&s->diag, "24000", "No row is fetched.");
    if (column < 1 || column > s->ncols)
        return fail(&s->diag, "07009", "Column %d does not exist.", column);
    if (!(v = cell(&s->data, s->row, column - 1)))
    {
        if (s->part_col == column)
            return SQL_NO_DATA;
        s->part_col = column;
        s->part_off = 1;
        if (ind)
            *ind = SQL_NULL_DATA;
        return SQL_SUCCESS;
    }
    switch (ctype)
    {
        case SQL_C_CHAR:
            return get_chars(s, column, v, strlen(v), 1, buf, size, ind);
        case SQL_C_WCHAR:
        {
            size_t units;
            SQLWCHAR *w = to_utf16(v, &units);
            SQLRETURN ret = get_chars(s, column, w, units, sizeof(SQLWCHAR), buf, size, ind);
            free(w);
            return ret;
        }
        case SQL_C_SLONG: case SQL_C_LONG:
            if (!parse_long(v, &l, -2147483647L - 1, 2147483647L))
                break;
            *(SQLINTEGER *)buf = (SQLINTEGER)l;
            b = sizeof(SQLINTEGER);
            goto fixed;
        case SQL_C_SSHORT: case SQL_C_SHORT:
            if (!parse_long(v, &l, -32768, 32767))
                break;
            *(SQLSMALLINT *)buf = (SQLSMALLINT)l;
            b = sizeof(SQLSMALLINT);
            goto fixed;
        case SQL_C_DOUBLE:
            if (!parse_double(v, &d))
                break;
            *(SQLDOUBLE *)buf = d;
            b = sizeof(SQLDOUBLE);
            goto fixed;
        case SQL_C_BIT:
            if (!parse_bit(v, &b))
                break;
            *(SQLCHAR *)buf = (SQLCHAR)b;
            b = 1;
            goto fixed;
        default:
            return fail(&s->diag, "HY003", "C type %d is not supported.", ctype);
    }
    return fail(&s->diag, "22018", "'%s' does not convert to C type %d.", v, ctype);
fixed:
    if (ind)
        *ind = b;
    return SQL_SUCCESS;
}

/* ---- diagnostics ------------------------------------------------------------------------- */

static Diag *diag_of(SQLSMALLINT type, SQLHANDLE handle)
{
    return type == SQL_HANDLE_ENV ? &((Env *)handle)->diag : type == SQL_HANDLE_DBC ? &((Dbc *)handle)->diag
         : type == SQL_HANDLE_STMT ? &((Stmt *)handle)->diag : NULL;
}

SQLRETURN SQL_API SQLGetDiagRec(SQLSMALLINT type, SQLHANDLE handle, SQLSMALLINT record, SQLCHAR *state,
                                SQLINTEGER *native, SQLCHAR *text, SQLSMALLINT size, SQLSMALLINT *len)
{
    Diag *d = diag_of(type, handle);
    SQLLEN n;
    SQLRETURN ret;
    if (!d || record != 1 || !d->text[0])
        return SQL_NO_DATA;
    if (state)
        memcpy(state, d->state, 6);
    if (native)
        *native = 0;
    ret = put_string(d->text, text, size, &n);
    if (len)
        *len = (SQLSMALLINT)n;
    return ret;
}

SQLRETURN SQL_API SQLGetDiagField(SQLSMALLINT type, SQLHANDLE handle, SQLSMALLINT record, SQLSMALLINT field,
                                  SQLPOINTER info, SQLSMALLINT size, SQLSMALLINT *len)
{
    Diag *d = diag_of(type, handle);
    SQLLEN n;
    SQLRETURN ret;
    if (!d)
        return SQL_INVALID_HANDLE;
    if (field == SQL_DIAG_NUMBER)
    {
        *(SQLINTEGER *)info = d->text[0] ? 1 : 0;
        return SQL_SUCCESS;
    }
    if (record != 1 || !d->text[0])
        return SQL_NO_DATA;
    if (field == SQL_DIAG_SQLSTATE)
        ret = put_string(d->state, info, size, &n);
    else if (field == SQL_DIAG_MESSAGE_TEXT)
        ret = put_string(d->text, info, size, &n);
    else if (field == SQL_DIAG_NATIVE)
    {
        *(SQLINTEGER *)info = 0;
        return SQL_SUCCESS;
    }
    else
        return SQL_ERROR;
    if (len)
        *len = (SQLSMALLINT)n;
    return ret;
}
