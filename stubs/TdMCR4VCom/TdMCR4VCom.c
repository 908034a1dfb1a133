/*
 * Stand-in for the recorder's vendor DLL (TdMCR4VCom) together with the recorders it talks to,
 * which can't be had here. It is not the vendor's code: it simulates the recorders on COM ports
 * with the calls the program makes (Func/MCR4V_CS.cs).
 *
 * TDMCR4VCOM_DEVICES sets the simulated recorders as a comma list of PORT:KIND, KIND being V
 * (voltage, device code 0x0482) or TC (thermocouple, 0x0496); unset, it is "1:V". It is read at
 * the first call. Each recorder is a master with one slave.
 *
 * Each recorder keeps its settings table (the 768-byte header of the program's
 * Com_0x55_ByteArray_ToBuff), records while started (samples from the elapsed time after the
 * wait at offset 8, the interval at offset 12 and the channels at offset 22; 4 bytes a sample and
 * channel for V, 2 for TC), keeps the stopped recordings with their headers and returns their
 * data. Its clock is the host's until it is set, then kept as an offset from the host's; a
 * recording that starts at once has its start time stamped from it. Its memory holds MEM_BYTES.
 * Return codes: 0 ok, -2 no such port, -8 bad request, -15 refused (recording state).
 *
 * Linux: gcc -shared -fPIC -o libTdMCR4VCom.so TdMCR4VCom.c -lpthread
 * Windows (MinGW): gcc -shared -o TdMCR4VCom.dll TdMCR4VCom.c
 */
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <time.h>

#ifdef _WIN32
#include <windows.h>
#define EXPORT __declspec(dllexport)
static CRITICAL_SECTION lock_cs;
static int lock_ready;
static void lock(void) { if (!lock_ready) { InitializeCriticalSection(&lock_cs); lock_ready = 1; } EnterCriticalSection(&lock_cs); }
static void unlock(void) { LeaveCriticalSection(&lock_cs); }
static double now_ms(void) { return (double)GetTickCount64(); }
#else
#include <pthread.h>
#define EXPORT __attribute__((visibility("default")))
static pthread_mutex_t lock_mx = PTHREAD_MUTEX_INITIALIZER;
static void lock(void) { pthread_mutex_lock(&lock_mx); }
static void unlock(void) { pthread_mutex_unlock(&lock_mx); }
static double now_ms(void)
{
    struct timespec ts;
    clock_gettime(CLOCK_MONOTONIC, &ts);
    return ts.tv_sec * 1000.0 + ts.tv_nsec / 1e6;
}
#endif

#define TABLE_SIZE 768
#define CH_COUNT 4
#define CH_BLOCK 64
#define CH_STRIDE 40
#define TC_KIND 13
#define MAX_RECORDS 255
#define MAX_DEVICES 8
#define MEM_BYTES (8u * 1024 * 1024)
#define START_AT_ONCE 1
#define DEVCODE_V 0x0482
#define DEVCODE_TC 0x0496
#define E_PORT (-2)
#define E_NACK (-8)
#define E_REFUSED (-15)

typedef struct {
    uint8_t header[TABLE_SIZE];
    uint32_t bytes;
} record_t;

typedef struct {
    uint32_t serial;
    uint16_t devcode;
    uint8_t table[TABLE_SIZE];
    int recording;
    int sync;
    double start_ms;
    uint8_t start_table[TABLE_SIZE];
    int nrec;
    record_t rec[MAX_RECORDS];
    int last_header;
} unit_t;

typedef struct {
    int port;
    unit_t master;
    unit_t slave;
    int assigned;
    int64_t clock_offset;
    uint32_t dl_total;
    uint32_t dl_received;
    volatile int cancel;
} device_t;

static device_t devs[MAX_DEVICES];
static int ndev = -1;

static void put_u16(uint8_t *p, uint16_t v) { memcpy(p, &v, 2); }
static void put_u32(uint8_t *p, uint32_t v) { memcpy(p, &v, 4); }
static uint32_t get_u32(const uint8_t *p) { uint32_t v; memcpy(&v, p, 4); return v; }
static int is_tc(const unit_t *u) { return u->devcode == DEVCODE_TC; }

/* The factory settings: start now, 1 s interval, every channel on, named CH1..CH4. */
static void default_table(unit_t *u)
{
    memset(u->table, 0, TABLE_SIZE);
    put_u32(u->table + 0, (uint32_t)time(NULL));
    put_u32(u->table + 12, 1000);
    put_u32(u->table + 16, 1000);
    u->table[20] = 1;
    u->table[22] = 0x0F;
    for (int ch = 0; ch < CH_COUNT; ch++) {
        uint8_t *b = u->table + CH_BLOCK + CH_STRIDE * ch;
        b[0] = is_tc(u) ? TC_KIND : 1;
        snprintf((char *)b + 24, 16, "CH%d", ch + 1);
    }
    put_u16(u->table + 718, u->devcode);
}

static void init(void)
{
    if (ndev >= 0)
        return;
    ndev = 0;
    const char *env = getenv("TDMCR4VCOM_DEVICES");
    char list[256];
    snprintf(list, sizeof list, "%s", env && *env ? env : "1:V");
    for (char *item = strtok(list, ","); item && ndev < MAX_DEVICES; item = strtok(NULL, ",")) {
        int port = atoi(item);
        char *kind = strchr(item, ':');
        if (port <= 0 || !kind)
            continue;
        device_t *d = &devs[ndev++];
        memset(d, 0, sizeof *d);
        d->port = port;
        d->master.devcode = strcmp(kind + 1, "TC") == 0 ? DEVCODE_TC : DEVCODE_V;
        d->master.serial = ((uint32_t)d->master.devcode << 16) | ((uint32_t)port << 4);
        d->slave.devcode = d->master.devcode;
        d->slave.serial = d->master.serial | 1;
        default_table(&d->master);
        default_table(&d->slave);
    }
}

static device_t *find(uint32_t serial)
{
    init();
    for (int i = 0; i < ndev; i++)
        if (devs[i].master.serial == serial)
            return &devs[i];
    return NULL;
}

static int channel_count(const uint8_t *table)
{
    int n = 0;
    for (int ch = 0; ch < CH_COUNT; ch++)
        n += (table[22] >> ch) & 1;
    return n;
}

/* Bytes recorded so far: whole intervals after the wait, times channels, times sample size. */
static uint32_t current_bytes(const unit_t *u)
{
    if (!u->recording)
        return 0;
    int32_t interval = (int32_t)get_u32(u->start_table + 12);
    double elapsed = now_ms() - u->start_ms - get_u32(u->start_table + 8) * 1000.0;
    if (interval <= 0 || elapsed < 0)
        return 0;
    return (uint32_t)(elapsed / interval) * channel_count(u->start_table) * (is_tc(u) ? 2 : 4);
}

static uint32_t stored_bytes(const unit_t *u)
{
    uint32_t total = 0;
    for (int i = 0; i < u->nrec; i++)
        total += u->rec[i].bytes;
    return total;
}

/* Header n: 0 is the current settings with the bytes recorded so far, 1..nrec the stored ones. */
static int header(unit_t *u, int n, uint8_t *buf)
{
    if (n < 0 || n > u->nrec)
        return E_NACK;
    memcpy(buf, n == 0 ? u->table : u->rec[n - 1].header, TABLE_SIZE);
    put_u32(buf + 760, n == 0 ? current_bytes(u) : u->rec[n - 1].bytes);
    put_u32(buf + 764, stored_bytes(u) + current_bytes(u));
    u->last_header = n;
    return 0;
}

/* Writes into the table; the device code and the byte counts stay the recorder's own. */
static int set_table(unit_t *u, const uint8_t *data, int size, int pos)
{
    if (pos < 0 || size < 0 || pos + size > TABLE_SIZE)
        return E_NACK;
    memcpy(u->table + pos, data, size);
    put_u16(u->table + 718, u->devcode);
    memset(u->table + 760, 0, 8);
    return 0;
}

/* A recording that starts at once starts after its wait (offset 8), stamped from the clock. */
static void start(device_t *d, unit_t *u, int sync)
{
    if (u->table[20] == START_AT_ONCE)
        put_u32(u->table + 0, (uint32_t)(time(NULL) + d->clock_offset + get_u32(u->table + 8)));
    u->recording = 1;
    u->sync = sync;
    u->start_ms = now_ms();
    memcpy(u->start_table, u->table, TABLE_SIZE);
}

static void stop(unit_t *u)
{
    if (!u->recording)
        return;
    if (u->nrec < MAX_RECORDS) {
        record_t *r = &u->rec[u->nrec++];
        memcpy(r->header, u->start_table, TABLE_SIZE);
        r->bytes = current_bytes(u);
    }
    u->recording = 0;
}

/* Sample i of the k-th recorded channel: a ramp that differs per channel. */
static void fill_data(const unit_t *u, const uint8_t *hdr, uint8_t *buf, uint32_t from, uint32_t len)
{
    int size = is_tc(u) ? 2 : 4;
    int nch = channel_count(hdr);
    for (uint32_t b = from; b < from + len; b++) {
        uint32_t value_index = b / size;
        int32_t value = (int32_t)((value_index / nch) * 10 + value_index % nch);
        buf[b] = (uint8_t)(value >> (8 * (b % size)));
    }
}

static int download(device_t *d, unit_t *u, uint32_t size, uint8_t *buf)
{
    const uint8_t *hdr;
    uint32_t bytes;
    lock();
    if (u->last_header == 0) {
        hdr = u->start_table;
        bytes = current_bytes(u);
    } else {
        hdr = u->rec[u->last_header - 1].header;
        bytes = u->rec[u->last_header - 1].bytes;
    }
    uint32_t len = size < bytes ? size : bytes;
    d->cancel = 0;
    d->dl_total = len;
    d->dl_received = 0;
    unlock();
    while (d->dl_received < len && !d->cancel) {
        uint32_t chunk = len - d->dl_received < 4096 ? len - d->dl_received : 4096;
        fill_data(u, hdr, buf, d->dl_received, chunk);
        d->dl_received += chunk;
    }
    return (int)d->dl_received;
}

EXPORT int TdMCR4VCom_IsConnect(uint8_t *portFlags, int count)
{
    int n = 0;
    lock();
    init();
    for (int i = 0; i < ndev; i++) {
        if (devs[i].port <= count) {
            portFlags[devs[i].port - 1] = 1;
            n++;
        }
    }
    unlock();
    return n;
}

EXPORT int TdMCR4VCom_GetConctDevice(uint16_t port, uint32_t *serial, uint16_t *devCode)
{
    int ret = E_PORT;
    lock();
    init();
    for (int i = 0; i < ndev; i++) {
        if (devs[i].port == port) {
            *serial = devs[i].master.serial;
            *devCode = devs[i].master.devcode;
            ret = 0;
        }
    }
    unlock();
    return ret;
}

/* The last output is the memory still free: MEM_BYTES less what the recordings hold. */
EXPORT int TdMCR4VCom_GetDeviceInfo(uint32_t serial, uint16_t *firmVersion, uint8_t *batteryLevel, uint8_t *recState, uint8_t *recListCount, uint32_t *memFreeBytes)
{
    lock();
    device_t *d = find(serial);
    if (!d) {
        unlock();
        return E_PORT;
    }
    unit_t *u = &d->master;
    *firmVersion = is_tc(u) ? 0x0105 : 0x0123;
    *batteryLevel = 100;
    *recState = 0;
    if (u->recording) {
        int waiting = now_ms() - u->start_ms < get_u32(u->start_table + 8) * 1000.0;
        /* High nibble: 0x10 synchronized, 0x20 single. Low nibble: 2 waiting, 3 recording. */
        *recState = (uint8_t)((u->sync ? 0x10 : 0x20) | (waiting ? 2 : 3));
    }
    *recListCount = (uint8_t)u->nrec;
    uint32_t used = stored_bytes(u) + current_bytes(u);
    *memFreeBytes = used < MEM_BYTES ? MEM_BYTES - used : 0;
    unlock();
    return 0;
}

EXPORT int TdMCR4VCom_GetDataHeader(uint32_t serial, int number, uint8_t *buf)
{
    lock();
    device_t *d = find(serial);
    int ret = d ? header(&d->master, number, buf) : E_PORT;
    unlock();
    return ret;
}

EXPORT int TdMCR4VCom_GetSlvDataHeader(uint32_t serial, int number, uint8_t *buf, int timeout)
{
    lock();
    device_t *d = find(serial);
    int ret = !d ? E_PORT : !d->assigned ? E_NACK : header(&d->slave, number, buf);
    unlock();
    return ret;
}

EXPORT int TdMCR4VCom_AssignSlave(uint32_t serial, uint32_t slaveNo, int mode, int timeout)
{
    lock();
    device_t *d = find(serial);
    int ret = !d ? E_PORT : slaveNo > 1 ? E_NACK : 0;
    if (ret == 0)
        d->assigned = (int)slaveNo;
    unlock();
    return ret;
}

EXPORT int TdMCR4VCom_DownloadRecData(uint32_t serial, uint32_t size, int retry, uint8_t *buf)
{
    device_t *d = find(serial);
    return d ? download(d, &d->master, size, buf) : E_PORT;
}

EXPORT int TdMCR4VCom_SlvDownloadRecData(uint32_t serial, uint32_t size, int retry, uint8_t *buf, int timeout)
{
    device_t *d = find(serial);
    return !d ? E_PORT : !d->assigned ? E_NACK : download(d, &d->slave, size, buf);
}

EXPORT int TdMCR4VCom_GetDlRcvStatus(uint32_t serial, uint32_t *totalByte, uint32_t *receivedByte)
{
    device_t *d = find(serial);
    if (!d)
        return E_PORT;
    *totalByte = d->dl_total;
    *receivedByte = d->dl_received;
    return 0;
}

EXPORT int TdMCR4VCom_CancelDownload(uint32_t serial)
{
    device_t *d = find(serial);
    if (!d)
        return E_PORT;
    d->cancel = 1;
    return 0;
}

EXPORT int TdMCR4VCom_RecStart(uint32_t serial, const uint8_t *table, int size)
{
    lock();
    device_t *d = find(serial);
    int ret = !d ? E_PORT : d->master.recording ? E_REFUSED : set_table(&d->master, table, size, 0);
    if (ret == 0)
        start(d, &d->master, 0);
    unlock();
    return ret;
}

EXPORT int TdMCR4VCom_SyncRecStart(uint32_t serial, const uint8_t *table, int size, uint32_t *triggerToTime, uint32_t *triggerToTimeMs, int timeout)
{
    lock();
    device_t *d = find(serial);
    int ret = !d ? E_PORT : (d->master.recording || d->slave.recording) ? E_REFUSED : set_table(&d->master, table, size, 0);
    if (ret == 0) {
        set_table(&d->slave, table, size, 0);
        start(d, &d->master, 1);
        start(d, &d->slave, 1);
        *triggerToTime = get_u32(d->master.table + 8);
        *triggerToTimeMs = 0;
    }
    unlock();
    return ret;
}

/* A synchronized recording is stopped only by SyncRecStop. */
EXPORT int TdMCR4VCom_RecStop(uint32_t serial, int timeout)
{
    lock();
    device_t *d = find(serial);
    int ret = !d ? E_PORT : (!d->master.recording || d->master.sync) ? E_REFUSED : 0;
    if (ret == 0)
        stop(&d->master);
    unlock();
    return ret;
}

EXPORT int TdMCR4VCom_SyncRecStop(uint32_t serial, int timeout)
{
    lock();
    device_t *d = find(serial);
    int ret = !d ? E_PORT : !d->master.recording ? E_REFUSED : 0;
    if (ret == 0) {
        stop(&d->master);
        stop(&d->slave);
    }
    unlock();
    return ret;
}

EXPORT int TdMCR4VCom_GetSetTable(uint32_t serial, uint8_t *buf, int size, int startPos)
{
    uint8_t hdr[TABLE_SIZE];
    lock();
    device_t *d = find(serial);
    int ret = !d ? E_PORT : (startPos < 0 || size < 0 || startPos + size > TABLE_SIZE) ? E_NACK : header(&d->master, 0, hdr);
    if (ret == 0)
        memcpy(buf, hdr + startPos, size);
    unlock();
    return ret;
}

EXPORT int TdMCR4VCom_SetSetTable(uint32_t serial, const uint8_t *data, int size, int startPos)
{
    lock();
    device_t *d = find(serial);
    int ret = !d ? E_PORT : d->master.recording ? E_REFUSED : set_table(&d->master, data, size, startPos);
    unlock();
    return ret;
}

EXPORT int TdMCR4VCom_DeleteRecData(uint32_t serial, int number)
{
    lock();
    device_t *d = find(serial);
    int ret = !d ? E_PORT : (number < 0 || number > d->master.nrec) ? E_NACK : 0;
    if (ret == 0 && number == 0) {
        d->master.nrec = 0;
    } else if (ret == 0) {
        unit_t *u = &d->master;
        memmove(&u->rec[number - 1], &u->rec[number], (u->nrec - number) * sizeof(record_t));
        u->nrec--;
    }
    unlock();
    return ret;
}

EXPORT int TdMCR4VCom_GetDeviceName(uint32_t serial, uint16_t *name)
{
    device_t *d = find(serial);
    if (!d)
        return E_PORT;
    const char *s = is_tc(&d->master) ? "Thermocouple Recorder" : "Voltage Recorder";
    for (int i = 0; i < 32; i++)
        name[i] = i < (int)strlen(s) ? (uint16_t)s[i] : 0;
    return 0;
}

/* Days from 1970-01-01 to a date of the Gregorian calendar. */
static int64_t days_from_civil(int64_t y, int m, int day)
{
    y -= m <= 2;
    int64_t era = (y >= 0 ? y : y - 399) / 400;
    int64_t yoe = y - era * 400;
    int64_t doy = (153 * (m + (m > 2 ? -3 : 9)) + 2) / 5 + day - 1;
    return era * 146097 + yoe * 365 + yoe / 4 - yoe / 100 + doy - 719468;
}

/* time is the local "YYYYMMDDhhmmsscc"; the offsets go into the header at 706 and 710, and the
 * clock becomes that time less both offsets (UTC), kept as an offset from the host's clock. */
EXPORT int TdMCR4VCom_SetTime(uint32_t serial, const uint8_t *timeStr, int diffTime, int dstTime)
{
    int f[7], widths[7] = {4, 2, 2, 2, 2, 2, 2}, pos = 0;
    for (int i = 0; i < 7; i++) {
        f[i] = 0;
        for (int k = 0; k < widths[i]; k++, pos++) {
            if (timeStr[pos] < '0' || timeStr[pos] > '9')
                return E_NACK;
            f[i] = f[i] * 10 + (timeStr[pos] - '0');
        }
    }
    if (f[1] < 1 || f[1] > 12 || f[2] < 1 || f[2] > 31 || f[3] > 23 || f[4] > 59 || f[5] > 59)
        return E_NACK;
    lock();
    device_t *d = find(serial);
    if (d) {
        put_u32(d->master.table + 706, (uint32_t)diffTime);
        put_u32(d->master.table + 710, (uint32_t)dstTime);
        int64_t local = days_from_civil(f[0], f[1], f[2]) * 86400 + f[3] * 3600 + f[4] * 60 + f[5];
        d->clock_offset = local - diffTime - dstTime - (int64_t)time(NULL);
    }
    unlock();
    return d ? 0 : E_PORT;
}

/* Slot: number, ready flag, serial (4 bytes); slot 0 is the master, slot 1 its slave. */
EXPORT int TdMCR4VCom_CallOver(uint32_t serial, uint8_t *buf, int size, int timeout)
{
    device_t *d = find(serial);
    if (!d)
        return E_PORT;
    if (size < 12)
        return E_NACK;
    memset(buf, 0, size);
    buf[0] = 0;
    buf[1] = 1;
    put_u32(buf + 2, d->master.serial);
    buf[6] = 1;
    buf[7] = 1;
    put_u32(buf + 8, d->slave.serial);
    return 2;
}

EXPORT int TdMCR4VCom_ResetFuctory(uint32_t serial, uint8_t param)
{
    lock();
    device_t *d = find(serial);
    if (d) {
        stop(&d->master);
        default_table(&d->master);
    }
    unlock();
    return d ? 0 : E_PORT;
}
