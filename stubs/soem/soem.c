/* Stand-in for the EtherCAT master library (SOEM wrapper calls) written for this project.
   Build: gcc -shared -fPIC -O2 -o libsoem.so soem.c   (C# DllImport name "soem").
   No network is touched: soem_create accepts any adapter string and soem_configure finds a bus of
   stand-in slaves kept in memory, each with ESC registers (station 0x0010, alias 0x0012, EEPROM control 0x0502)
   and a 512-word SII EEPROM. Slave names come from FTX_SOEM_SLAVES
   (comma separated, read at the first soem_configure), default "GF2-C002T,GX-CL120,GFNC-1A3AD". */
#include <stdint.h>
#include <stdlib.h>
#include <string.h>

#define MAXSLAVE 16
#define VENDOR 0x00000F7Eu

typedef struct { char name[41]; uint8_t reg[0x1000]; uint16_t eep[512]; } slave_t;
typedef struct { int count; slave_t *s; } bus_t;
static slave_t g_slaves[MAXSLAVE + 1]; /* the bus outlives handles, as hardware keeps its EEPROM */
static int g_count = -1;

static uint8_t sii_crc(const uint8_t *d, int n) { /* CRC-8 poly 0x07, init 0xFF over SII words 0-6 */
    uint8_t c = 0xFF;
    for (int i = 0; i < n; i++) { c ^= d[i]; for (int b = 0; b < 8; b++) c = (c & 0x80) ? (uint8_t)(c << 1 ^ 0x07) : (uint8_t)(c << 1); }
    return c;
}
static uint16_t rd16(const uint8_t *p) { return (uint16_t)(p[0] | p[1] << 8); }
static void wr16(uint8_t *p, uint16_t v) { p[0] = (uint8_t)v; p[1] = (uint8_t)(v >> 8); }
static uint8_t eep_crc(const slave_t *s) { uint8_t b[14]; for (int i = 0; i < 7; i++) wr16(b + 2 * i, s->eep[i]); return sii_crc(b, 14); }
static slave_t *by_pos(bus_t *b, int i) { return b && i >= 1 && i <= b->count ? &b->s[i] : NULL; }
static slave_t *by_station(bus_t *b, uint16_t st) {
    for (int i = 1; b && i <= b->count; i++) if (rd16(b->s[i].reg + 0x10) == st) return &b->s[i];
    return NULL;
}

/* SII image: identity words 0x08-0x0F, the strings category at word 0x80 */
static void make_slave(slave_t *s, int pos, const char *name) {
    memset(s, 0, sizeof *s);
    strncpy(s->name, name, 40);
    memset(s->eep, 0xFF, sizeof s->eep);
    for (int i = 0; i < 7; i++) s->eep[i] = 0;
    s->eep[7] = eep_crc(s);
    uint32_t id[4] = { VENDOR, 0x1000u + (uint32_t)pos, 0x00010001u, 5000u + (uint32_t)pos };
    for (int i = 0; i < 4; i++) { s->eep[8 + 2 * i] = (uint16_t)id[i]; s->eep[9 + 2 * i] = (uint16_t)(id[i] >> 16); }
    uint8_t *str = (uint8_t *)&s->eep[0x82], *p = str;
    const char *txt[3] = { s->name, "Stand-in EtherCAT slave", s->name };
    *p++ = 3;
    for (int i = 0; i < 3; i++) { size_t n = strlen(txt[i]); *p++ = (uint8_t)n; memcpy(p, txt[i], n); p += n; }
    int words = (int)((p - str + 1) / 2);
    s->eep[0x80] = 10; s->eep[0x81] = (uint16_t)words;
    s->eep[0x82 + words] = 0xFFFF;
    wr16(s->reg + 0x10, (uint16_t)(0x1000 + pos));
    wr16(s->reg + 0x12, s->eep[4]);
}

void *soem_create(const char *ifname) { return ifname ? calloc(1, sizeof(bus_t)) : NULL; }

int soem_configure(void *h) {
    bus_t *b = h;
    if (!b) return -1;
    const char *env = getenv("FTX_SOEM_SLAVES");
    char list[512];
    strncpy(list, env && *env ? env : "GF2-C002T,GX-CL120,GFNC-1A3AD", sizeof list - 1);
    list[sizeof list - 1] = 0;
    if (g_count < 0 && (g_count = 0) == 0)
        for (char *t = strtok(list, ","); t && g_count < MAXSLAVE; t = strtok(NULL, ",")) make_slave(&g_slaves[g_count + 1], g_count + 1, t), g_count++;
    b->s = g_slaves;
    return b->count = g_count;
}

int soem_reinit(void *h, const char *ifname) { return h && ifname; }

void soem_destroy(void *h) { free(h); }
int soem_slave_count(void *h) { return h ? ((bus_t *)h)->count : 0; }
const char *soem_slave_name(void *h, int i) { slave_t *s = by_pos(h, i); return s ? s->name : ""; }
uint32_t soem_slave_vendor_Id(void *h, int i) { slave_t *s = by_pos(h, i); return s ? (uint32_t)(s->eep[8] | s->eep[9] << 16) : 0; }
uint32_t soem_get_slave_product_code(void *h, int i) { slave_t *s = by_pos(h, i); return s ? (uint32_t)(s->eep[10] | s->eep[11] << 16) : 0; }
uint32_t soem_get_slave_revision(void *h, int i) { slave_t *s = by_pos(h, i); return s ? (uint32_t)(s->eep[12] | s->eep[13] << 16) : 0; }
uint32_t soem_get_slave_serial(void *h, int i) { slave_t *s = by_pos(h, i); return s ? (uint32_t)(s->eep[14] | s->eep[15] << 16) : 0; }
uint16_t soem_get_slave_alias_address(void *h, int i) { slave_t *s = by_pos(h, i); return s ? rd16(s->reg + 0x12) : 0; }
uint16_t soem_get_slave_station_address(void *h, int i) { slave_t *s = by_pos(h, i); return s ? rd16(s->reg + 0x10) : 0; }

/* Configured-address write. The EEPROM reload command (4 in bits 8-10 of 0x0502: 0x0400, low byte first)
   runs at once: the alias comes from SII word 4 when the CRC in word 7 holds. */
int soem_fpwr_write(void *h, uint16_t station, uint16_t reg, int len, const uint8_t *data) {
    slave_t *s = by_station(h, station);
    if (!s || !data || len <= 0 || reg + len > 0x1000) return 0;
    memcpy(s->reg + reg, data, (size_t)len);
    if (reg == 0x502) {
        uint16_t st = 0;
        if (((rd16(s->reg + 0x502) >> 8) & 7) == 4) { if ((s->eep[7] & 0xFF) == eep_crc(s)) wr16(s->reg + 0x12, s->eep[4]); else st = 0x0800; }
        wr16(s->reg + 0x502, st); /* done: busy (bit 15) clear, checksum error in bit 11 */
    }
    return 1;
}

int soem_fprd_read(void *h, uint16_t station, uint16_t reg, int len, uint8_t *buf) {
    slave_t *s = by_station(h, station);
    if (!s || !buf || len <= 0 || reg + len > 0x1000) return 0;
    memcpy(buf, s->reg + reg, (size_t)len);
    return 1;
}

int soem_write_eeprom(void *h, int i, uint16_t addr, uint16_t value) {
    slave_t *s = by_pos(h, i);
    if (!s || addr >= 512) return 0;
    s->eep[addr] = value;
    return 1;
}

/* SII word at addr, or -1 (for the wrapper's ReadEepromBlock / ReadAsciiBlock) */
int32_t soem_read_eeprom(void *h, int i, uint16_t addr) {
    slave_t *s = by_pos(h, i);
    return s && addr < 512 ? s->eep[addr] : -1;
}
