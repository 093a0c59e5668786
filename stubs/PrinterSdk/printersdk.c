/*
 * Stand-in for the printer makers' native SDK libraries (a device): POSDLL.dll, YkPosdll.dll,
 * TSCLIB.dll, bpladll.dll / BPLADLL.dll (+ ByUSBInt.dll, LabelUSBPrintDll.dll), CDFPSK.dll,
 * WINPSK.dll, ZMPCL.dll, Winppla.dll, Winpplb.dll (+ WinPort.dll). No printer is driven.
 *
 * One library, built with gcc and installed as a separate copy under each of those file names in
 * the program's folder. It exports every function the program's [DllImport] declarations name and
 * appends each call it gets as one line to the capture file named by the environment variable
 * PRINTER_SDK_CAPTURE (default: printer_sdk_capture.txt in the working directory):
 *
 *     [<library file name> <port it was opened on>] <function> <arguments>
 *
 * Text arguments are written as UTF-8 between quotes; bytes (POS_WriteFile, A_/B_WriteData) are
 * written as text with control bytes other than CR/LF as \xNN. Calls report success the way each
 * SDK does (POS_Open a handle, BPLA_* 1000, CDFPSK/WINPSK/Winppla 0, TSCLIB 1, ZMPCL OpenPort 1).
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <stdarg.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <unistd.h>
#include <arpa/inet.h>
#include <netinet/in.h>
#include <sys/socket.h>

#define API __attribute__((visibility("default")))
typedef uint16_t wchar16;

static char g_port[256] = "-";

static const char *lib_name(void)
{
    static char name[128];
    if (!name[0]) {
        Dl_info info;
        const char *p = "PrinterSdk";
        if (dladdr((void *)lib_name, &info) && info.dli_fname) {
            p = strrchr(info.dli_fname, '/');
            p = p ? p + 1 : info.dli_fname;
        }
        snprintf(name, sizeof name, "%s", p);
    }
    return name;
}

static FILE *cap_open(void)
{
    const char *path = getenv("PRINTER_SDK_CAPTURE");
    return fopen(path && *path ? path : "printer_sdk_capture.txt", "a");
}

static void cap(const char *fmt, ...)
{
    FILE *f = cap_open();
    va_list ap;
    if (!f) return;
    fprintf(f, "[%s %s] ", lib_name(), g_port);
    va_start(ap, fmt);
    vfprintf(f, fmt, ap);
    va_end(ap);
    fputc('\n', f);
    fclose(f);
}

static void cap_bytes(const char *func, const unsigned char *data, long n)
{
    FILE *f = cap_open();
    long i;
    if (!f) return;
    fprintf(f, "[%s %s] %s len=%ld data=", lib_name(), g_port, func, n);
    for (i = 0; data && i < n; i++) {
        unsigned char c = data[i];
        if (c < 0x20 && c != '\r' && c != '\n') fprintf(f, "\\x%02X", c);
        else fputc(c, f);
    }
    fputc('\n', f);
    fclose(f);
}

static void set_port(const char *fmt, ...)
{
    va_list ap;
    va_start(ap, fmt);
    vsnprintf(g_port, sizeof g_port, fmt, ap);
    va_end(ap);
}

#define S(s) ((s) ? (s) : "")

/* UTF-16 (CharSet.Unicode) to UTF-8, in one of four rotating buffers */
static const char *W(const wchar16 *w)
{
    static char bufs[4][2048];
    static int next;
    char *out = bufs[next++ & 3], *o = out, *end = out + sizeof bufs[0] - 5;
    while (w && *w && o < end) {
        uint32_t c = *w++;
        if (c >= 0xD800 && c < 0xDC00 && *w >= 0xDC00 && *w < 0xE000)
            c = 0x10000 + ((c - 0xD800) << 10) + (*w++ - 0xDC00);
        if (c < 0x80) *o++ = (char)c;
        else if (c < 0x800) { *o++ = 0xC0 | c >> 6; *o++ = 0x80 | (c & 63); }
        else if (c < 0x10000) { *o++ = 0xE0 | c >> 12; *o++ = 0x80 | (c >> 6 & 63); *o++ = 0x80 | (c & 63); }
        else { *o++ = 0xF0 | c >> 18; *o++ = 0x80 | (c >> 12 & 63); *o++ = 0x80 | (c >> 6 & 63); *o++ = 0x80 | (c & 63); }
    }
    *o = 0;
    return out;
}

#define CH(c) ((char)((c) & 0xFF))

/* ---- POSDLL.dll (ByPosDll) ---- */
/* The network port (type 21) is a TCP connection to <name>:9100, as with a network printer;
   what is written is also sent there. No listener: the open fails with -1. */
static int g_sock = -1;
API intptr_t POS_Open(const char *name, unsigned baud, int dataBits, int stopBits, int parity, int type)
{
    set_port("%s", S(name));
    cap("POS_Open name=\"%s\" baud=%u data=%d stop=%d parity=%d type=%d", S(name), baud, dataBits, stopBits, parity, type);
    if (type == 21) {
        struct sockaddr_in a;
        memset(&a, 0, sizeof a);
        a.sin_family = AF_INET;
        a.sin_port = htons(9100);
        if (g_sock >= 0) close(g_sock);
        g_sock = socket(AF_INET, SOCK_STREAM, 0);
        if (inet_pton(AF_INET, S(name), &a.sin_addr) != 1 || connect(g_sock, (struct sockaddr *)&a, sizeof a) != 0) {
            close(g_sock);
            g_sock = -1;
            return -1;
        }
    }
    return 1;
}
API int POS_Close(void) { cap("POS_Close"); if (g_sock >= 0) { close(g_sock); g_sock = -1; } return 1; }
API int POS_StartDoc(void) { cap("POS_StartDoc"); return 1; }
API int POS_EndDoc(void) { cap("POS_EndDoc"); return 1; }
API int POS_WriteFile(intptr_t h, const unsigned char *data, unsigned n) { cap_bytes("POS_WriteFile", data, n); if (g_sock >= 0) send(g_sock, data, n, 0); return (int)n; }

/* ---- YkPosdll.dll (YkPosDll) ---- */
API int YkOpenDevice(int port, int baud) { set_port("YK%d", port); cap("YkOpenDevice port=%d baud=%d", port, baud); return 0; }
API int YkCloseDevice(void) { cap("YkCloseDevice"); return 0; }
API int YkGetDeviceHandle(void) { cap("YkGetDeviceHandle"); return 1; }
API int YkIsConnected(void) { cap("YkIsConnected"); return 1; }
API int YkInitPrinter(void) { cap("YkInitPrinter"); return 0; }
API int YkPrintStr(const char *s) { cap("YkPrintStr text=\"%s\"", S(s)); return 0; }
API int YkPrintRasterBmp(const char *file) { cap("YkPrintRasterBmp file=\"%s\"", S(file)); return 0; }
API int YkDownloadBitmapAndPrint(const char *file, int m) { cap("YkDownloadBitmapAndPrint file=\"%s\" m=%d", S(file), m); return 0; }
API int YkFeedPaper(void) { cap("YkFeedPaper"); return 0; }
API int YkGetStatus(unsigned char n) { cap("YkGetStatus n=%d", n); return 0; }
API int YkGetPrinterStatus(unsigned char n) { cap("YkGetPrinterStatus n=%d", n); return 0; }
API int YkCutPaper(int m, int n) { cap("YkCutPaper m=%d n=%d", m, n); return 0; }
API int YkSetCashBoxDriveMode(int m, int t1, int t2) { cap("YkSetCashBoxDriveMode m=%d t1=%d t2=%d", m, t1, t2); return 0; }

/* ---- TSCLIB.dll (TSCLIB_DLL) ---- */
API int openport(const char *printer) { set_port("%s", S(printer)); cap("openport printer=\"%s\"", S(printer)); return 1; }
API int setup(const char *w, const char *h, const char *speed, const char *density, const char *sensor, const char *vertical, const char *offset)
{
    cap("setup width=%s height=%s speed=%s density=%s sensor=%s vertical=%s offset=%s", S(w), S(h), S(speed), S(density), S(sensor), S(vertical), S(offset));
    return 1;
}
API int clearbuffer(void) { cap("clearbuffer"); return 1; }
API int barcode(const char *x, const char *y, const char *type, const char *h, const char *readable, const char *rot, const char *narrow, const char *wide, const char *code)
{
    cap("barcode x=%s y=%s type=%s height=%s readable=%s rotation=%s narrow=%s wide=%s code=\"%s\"", S(x), S(y), S(type), S(h), S(readable), S(rot), S(narrow), S(wide), S(code));
    return 1;
}
API int windowsfont(int x, int y, int fh, int rot, int style, int underline, const char *face, const char *text)
{
    cap("windowsfont x=%d y=%d height=%d rotation=%d style=%d underline=%d font=\"%s\" text=\"%s\"", x, y, fh, rot, style, underline, S(face), S(text));
    return 1;
}
API int printlabel(const char *set, const char *copy) { cap("printlabel set=%s copy=%s", S(set), S(copy)); return 1; }
API int closeport(void) { cap("closeport"); return 1; }

/* ---- bpladll.dll, BPLA_* (PrinterDll): 1000 = ok ---- */
#define OK_BPLA 1000
API int BPLA_OpenUsb(void) { set_port("USB"); cap("BPLA_OpenUsb"); return OK_BPLA; }
API int BPLA_OpenComEx(const char *com, int baud, int hs, int timeout) { set_port("%s", S(com)); cap("BPLA_OpenComEx com=\"%s\" baud=%d handshake=%d timeout=%d", S(com), baud, hs, timeout); return OK_BPLA; }
API int BPLA_OpenLptByAPI(const char *lpt) { set_port("%s", S(lpt)); cap("BPLA_OpenLptByAPI lpt=\"%s\"", S(lpt)); return OK_BPLA; }
API int BPLA_OpenNetPort(const char *ip, int port) { set_port("%s:%d", S(ip), port); cap("BPLA_OpenNetPort ip=\"%s\" port=%d", S(ip), port); return OK_BPLA; }
API int BPLA_OpenPrinterDriver(const char *drv) { set_port("%s", S(drv)); cap("BPLA_OpenPrinterDriver driver=\"%s\"", S(drv)); return OK_BPLA; }
API int BPLA_SetTimeOutEx(int r, int w) { cap("BPLA_SetTimeOutEx read=%d write=%d", r, w); return OK_BPLA; }
API int BPLA_StartDoc(void) { cap("BPLA_StartDoc"); return OK_BPLA; }
API int BPLA_EndDoc(void) { cap("BPLA_EndDoc"); return OK_BPLA; }
API int BPLA_Set(int a, int b, int c) { cap("BPLA_Set outmode=%d papermode=%d printmode=%d", a, b, c); return OK_BPLA; }
API int BPLA_SetSensor(int s) { cap("BPLA_SetSensor sensor=%d", s); return OK_BPLA; }
API int BPLA_SetEnd(int e) { cap("BPLA_SetEnd position=%d", e); return OK_BPLA; }
API int BPLA_StartArea(int a, int b, int c, int d, int e, int f, int g, int h) { cap("BPLA_StartArea %d %d %d %d density=%d %d %d %d", a, b, c, d, e, f, g, h); return OK_BPLA; }
API int BPLA_PrintBox(int x, int y, int w, int h, int hw, int vw, int r) { cap("BPLA_PrintBox x=%d y=%d width=%d height=%d line=%d,%d rotate=%d", x, y, w, h, hw, vw, r); return OK_BPLA; }
API int BPLA_PrintQR(const char *d, int x, int y, int w, int t, int l, int r) { cap("BPLA_PrintQR x=%d y=%d weight=%d type=%d lang=%d %d data=\"%s\"", x, y, w, t, l, r, S(d)); return OK_BPLA; }
API int BPLA_PrintBarcodeEx(const char *d, int len, int x, int y, int rot, int type, int h, int n, int w, const char *nt, int nb, int r)
{
    cap("BPLA_PrintBarcodeEx x=%d y=%d rotate=%d type=%d height=%d narrow=%d wide=%d numbertype=\"%s\" %d %d len=%d data=\"%s\"", x, y, rot, type, h, n, w, S(nt), nb, r, len, S(d));
    return OK_BPLA;
}
API int BPLA_PrintTruetype(const char *d, int x, int y, const char *font, int h, int w) { cap("BPLA_PrintTruetype x=%d y=%d height=%d width=%d font=\"%s\" text=\"%s\"", x, y, h, w, S(font), S(d)); return OK_BPLA; }
API int BPLA_Print(int a, int b, int c) { cap("BPLA_Print %d %d %d", a, b, c); return OK_BPLA; }
API int BPLA_CloseCom(void) { cap("BPLA_CloseCom"); return OK_BPLA; }
API int BPLA_CloseLptByAPI(void) { cap("BPLA_CloseLptByAPI"); return OK_BPLA; }
API int BPLA_CloseUsb(void) { cap("BPLA_CloseUsb"); return OK_BPLA; }
API int BPLA_ClosePrinterDriver(void) { cap("BPLA_ClosePrinterDriver"); return OK_BPLA; }
API int BPLA_CloseNetPort(void) { cap("BPLA_CloseNetPort"); return OK_BPLA; }

/* ---- BPLADLL.dll, Comm_/Prt_ (BPLADLL): handle >= 0, 0 = ok ---- */
API int Enum_DeviceNameList(int op, char *buf, int len, int *num, const char *filter) { cap("Enum_DeviceNameList op=%d", op); if (num) *num = 0; return 0; }
API int Comm_OpenPort(int type, const void *para, int len, int save, const char *file)
{
    const char *p = (const char *)para;
    switch (type) {
    case 1: set_port("%.32s", p); break;                      /* COMPara.cPortName */
    case 2: set_port("%.32s", p); break;                      /* LPTPara.cPortName */
    case 3: set_port("USB%d %.64s", *(const int *)p, p + 8); break; /* USBPara */
    case 4: set_port("%.40s:%d", p, *(const int *)(p + 40)); break; /* NetPara */
    case 5: set_port("%.64s", p); break;                      /* DrvPara.cDrvName */
    }
    cap("Comm_OpenPort type=%d len=%d save=%d file=\"%s\"", type, len, save, S(file));
    return 1;
}
API int Comm_ClosePort(int h) { cap("Comm_ClosePort"); return 0; }
API int Comm_WritePort(int h, const unsigned char *b, int n, int *ret) { cap_bytes("Comm_WritePort", b, n); if (ret) *ret = n; return 0; }
API int Comm_ReadPort(int h, unsigned char *b, int n, int *ret) { cap("Comm_ReadPort"); if (ret) *ret = 0; return 0; }
API int Comm_SetPortTimeout(int h, int w, int r) { cap("Comm_SetPortTimeout write=%d read=%d", w, r); return 0; }
API int Comm_SendFile(int h, const char *f) { cap("Comm_SendFile file=\"%s\"", S(f)); return 0; }
API int Comm_DrvDocOperation(int h, int op) { cap("Comm_DrvDocOperation op=%d", op); return 0; }
API int Ctrl_DevControl(int h, int op) { cap("Ctrl_DevControl op=%d", op); return 0; }
API int Ctrl_DownLoadImage(int h, const char *n, int t, int m, const char *f, int to) { cap("Ctrl_DownLoadImage name=\"%s\" file=\"%s\"", S(n), S(f)); return 0; }
API int Ctrl_EraseModuleAndFile(int h, int e, int m, int t, const char *f, int to) { cap("Ctrl_EraseModuleAndFile file=\"%s\"", S(f)); return 0; }
API int Ctrl_FeedAndBack(int h, int d, int t) { cap("Ctrl_FeedAndBack distance=%d", d); return 0; }
API int Get_VersionInfo(int h, char *buf, int len, int *tl, int to) { cap("Get_VersionInfo"); if (tl) *tl = 0; return 0; }
API int Get_StatusData(int h, unsigned char *buf, int len, int *dl, int to) { cap("Get_StatusData"); if (dl) *dl = 0; return 0; }
API int Set_BasePara(int h, const int *bp, int len) { cap("Set_BasePara dpi=%d unit=%d outmode=%d papertype=%d printmode=%d rotate=%d mirror=%d", bp[0], bp[1], bp[2], bp[3], bp[4], bp[5], bp[6]); return 0; }
API int Set_OutPosition(int h, int p) { cap("Set_OutPosition position=%d", p); return 0; }
API int Set_PaperLength(int h, int l) { cap("Set_PaperLength length=%d", l); return 0; }
API int Set_WaterMarkMode(int h, int m, const char *f, int to) { cap("Set_WaterMarkMode mode=%d file=\"%s\"", m, S(f)); return 0; }
API int Set_HorizontalCopy(int h, int p, int g) { cap("Set_HorizontalCopy pieces=%d gap=%d", p, g); return 0; }
API int Prt_LabelToMemory(int h) { cap("Prt_LabelToMemory"); return 0; }
API int Prt_MemoryLabel(int h, int p) { cap("Prt_MemoryLabel pieces=%d", p); return 0; }
API int Prt_EnterLabelMode(int h, int g, int w, int c, int r, int s, int d) { cap("Prt_EnterLabelMode gray=%d width=%d column=%d row=%d speed=%d darkness=%d", g, w, c, r, s, d); return 0; }
API int Prt_EndLabelAndPrint(int h, int t, int s, int o) { cap("Prt_EndLabelAndPrint total=%d same=%d out=%d", t, s, o); return 0; }
API int Prt_LastFieldSetting(int h, const char *d, int len, const char *f, int st, int fl) { cap("Prt_LastFieldSetting"); return 0; }
API int Prt_LabelPrintSetting(int h, int cmd, const void *para, int len, int bitmode)
{
    const char *p = (const char *)para;
    const int *i;
    if (cmd == 2) {            /* BoxPrintPara */
        i = (const int *)p;
        cap("Prt_LabelPrintSetting cmd=%d box x=%d y=%d width=%d height=%d line=%d,%d", cmd, i[0], i[1], i[2], i[3], i[4], i[5]);
    } else if (cmd == 28) {    /* QRPrintPara: data pointer, length, x, y, ... */
        i = (const int *)(p + sizeof(void *));
        cap("Prt_LabelPrintSetting cmd=%d qr x=%d y=%d data=\"%s\"", cmd, i[1], i[2], S(*(const char *const *)p));
    } else if (cmd == 33) {    /* TruetypePrintPara: text pointer, x, y, font name[100], height, ... */
        i = (const int *)(p + sizeof(void *));
        cap("Prt_LabelPrintSetting cmd=%d truetype x=%d y=%d font=\"%.100s\" height=%d text=\"%s\"", cmd, i[0], i[1], p + sizeof(void *) + 8, *(const int *)(p + sizeof(void *) + 108), S(*(const char *const *)p));
    } else {                   /* barcodes: data pointer, x, y, rotate, type, height, ... */
        i = (const int *)(p + sizeof(void *));
        cap("Prt_LabelPrintSetting cmd=%d barcode x=%d y=%d rotate=%d height=%d data=\"%s\"", cmd, i[0], i[1], i[2], i[4], S(*(const char *const *)p));
    }
    return 0;
}

/* ---- OpenPort / ClosePort: CDFPSK.dll and ZMPCL.dll take a port number, WINPSK.dll a driver name ---- */
API int OpenPort(const void *arg)
{
    int zm = strncmp(lib_name(), "ZMPCL", 5) == 0;
    if (strncmp(lib_name(), "WINPSK", 6) == 0) {
        set_port("%s", S((const char *)arg));
        cap("OpenPort driver=\"%s\"", S((const char *)arg));
    } else {
        set_port("%d", (int)(intptr_t)arg);
        cap("OpenPort port=%d", (int)(intptr_t)arg);
    }
    return zm ? 1 : 0;
}
API int ClosePort(void) { cap("ClosePort"); return 0; }
API int SetPCComPort(unsigned baud, int hs) { cap("SetPCComPort baud=%u handshake=%d", baud, hs); return 0; }

/* ---- CDFPSK.dll / WINPSK.dll PTK_*: 0 = ok ---- */
API int PTK_ClearBuffer(void) { cap("PTK_ClearBuffer"); return 0; }
API int PTK_SetPrintSpeed(unsigned s) { cap("PTK_SetPrintSpeed speed=%u", s); return 0; }
API int PTK_SetDarkness(unsigned d) { cap("PTK_SetDarkness darkness=%u", d); return 0; }
API int PTK_SetLabelHeight(unsigned h, unsigned gap, unsigned off, int flag) { cap("PTK_SetLabelHeight height=%u gap=%u offset=%u flag=%d", h, gap, off, flag); return 0; }
API int PTK_SetLabelWidth(unsigned w) { cap("PTK_SetLabelWidth width=%u", w); return 0; }
API int PTK_DrawRectangle(unsigned x, unsigned y, unsigned t, unsigned ex, unsigned ey) { cap("PTK_DrawRectangle x=%u y=%u thickness=%u ex=%u ey=%u", x, y, t, ex, ey); return 0; }
API int PTK_DrawBarcode(unsigned x, unsigned y, unsigned rot, const char *type, unsigned n, unsigned w, unsigned h, int human, const char *data)
{
    cap("PTK_DrawBarcode x=%u y=%u rotate=%u type=\"%s\" narrow=%u wide=%u height=%u human=%c data=\"%s\"", x, y, rot, S(type), n, w, h, CH(human), S(data));
    return 0;
}
API int PTK_DrawTextTrueTypeW(int x, int y, int h, int w, const wchar16 *font, int spin, int weight, int italic, int ul, int so, const wchar16 *id, const wchar16 *text)
{
    cap("PTK_DrawTextTrueTypeW x=%d y=%d height=%d width=%d spin=%d weight=%d font=\"%s\" id=\"%s\" text=\"%s\"", x, y, h, w, spin, weight, W(font), W(id), W(text));
    return 0;
}
API int PTK_PrintLabel(unsigned n, unsigned c) { cap("PTK_PrintLabel number=%u copies=%u", n, c); return 0; }

/* ---- ZMPCL.dll ZM_* (ANSI strings; ZM_DrawTextTrueTypeW takes UTF-16) ---- */
API int ZM_SetPrintSpeed(unsigned s) { cap("ZM_SetPrintSpeed speed=%u", s); return 0; }
API int ZM_SetDarkness(unsigned d) { cap("ZM_SetDarkness darkness=%u", d); return 0; }
API int ZM_PrintLabel(unsigned n, unsigned c) { cap("ZM_PrintLabel number=%u copies=%u", n, c); return 0; }
API int ZM_DrawTextTrueTypeW(int x, int y, int h, int w, const wchar16 *font, int spin, int weight, int italic, int ul, int so, const wchar16 *id, const wchar16 *text)
{
    cap("ZM_DrawTextTrueTypeW x=%d y=%d height=%d width=%d spin=%d weight=%d font=\"%s\" id=\"%s\" text=\"%s\"", x, y, h, w, spin, weight, W(font), W(id), W(text));
    return 0;
}
API int ZM_DrawBarcode(unsigned x, unsigned y, unsigned rot, const char *type, unsigned n, unsigned w, unsigned h, int human, const char *data)
{
    cap("ZM_DrawBarcode x=%u y=%u rotate=%u type=\"%s\" narrow=%u wide=%u height=%u human=%c data=\"%s\"", x, y, rot, S(type), n, w, h, CH(human), S(data));
    return 0;
}
API int ZM_SetLabelHeight(unsigned h, unsigned gap) { cap("ZM_SetLabelHeight height=%u gap=%u", h, gap); return 0; }
API int ZM_SetLabelWidth(unsigned w) { cap("ZM_SetLabelWidth width=%u", w); return 0; }
API int ZM_ClearBuffer(void) { cap("ZM_ClearBuffer"); return 0; }
API int ZM_DrawRectangle(unsigned x, unsigned y, unsigned t, unsigned ex, unsigned ey) { cap("ZM_DrawRectangle x=%u y=%u thickness=%u ex=%u ey=%u", x, y, t, ex, ey); return 0; }
API int ZM_DrawLineOr(unsigned x, unsigned y, unsigned l, unsigned h) { cap("ZM_DrawLineOr x=%u y=%u length=%u height=%u", x, y, l, h); return 0; }
API int ZM_DrawBar2D_QR(unsigned x, unsigned y, unsigned w, unsigned v, unsigned o, unsigned r, unsigned m, unsigned g, unsigned s, const char *d) { cap("ZM_DrawBar2D_QR x=%u y=%u data=\"%s\"", x, y, S(d)); return 0; }
API int ZM_DrawBar2D_Pdf417(unsigned x, unsigned y, unsigned w, unsigned v, unsigned s, unsigned c, unsigned px, unsigned py, unsigned r, unsigned l, unsigned t, unsigned o, const char *d) { cap("ZM_DrawBar2D_Pdf417 x=%u y=%u data=\"%s\"", x, y, S(d)); return 0; }
API int ZM_PcxGraphicsDel(const char *id) { cap("ZM_PcxGraphicsDel id=\"%s\"", S(id)); return 0; }
API int ZM_PcxGraphicsDownload(const char *n, const char *p) { cap("ZM_PcxGraphicsDownload name=\"%s\" file=\"%s\"", S(n), S(p)); return 0; }
API int ZM_DrawPcxGraphics(unsigned x, unsigned y, const char *n) { cap("ZM_DrawPcxGraphics x=%u y=%u name=\"%s\"", x, y, S(n)); return 0; }
API int ZM_DrawText(unsigned x, unsigned y, unsigned d, unsigned f, unsigned h, unsigned v, int t, const char *s) { cap("ZM_DrawText x=%u y=%u font=%u text=\"%s\"", x, y, f, S(s)); return 0; }
API int ZM_RW_RfidFormat(int rw, int f, int sb, int n, int a, const char *d) { cap("ZM_RW_RfidFormat data=\"%s\"", S(d)); return 0; }
API int ZM_ReadRFTagDataUSB(int port, int b, int p, int f, char *buf, int to) { cap("ZM_ReadRFTagDataUSB"); if (buf) buf[0] = 0; return 0; }

/* ---- Winppla.dll A_* and Winpplb.dll B_*: 0 = ok ---- */
static const char version[] = "PrinterSdk stand-in";
static int usb_len(void) { return 6; }
static void usb_enum(unsigned char *buf) { if (buf) memcpy(buf, "USB001", 7); }
static void usb_info(unsigned char *name, int *nl, unsigned char *path, int *pl)
{
    if (name) memcpy(name, "stand-in", 8);
    if (nl) *nl = 8;
    if (path) memcpy(path, "USB001", 6);
    if (pl) *pl = 6;
}
static int create_prn(const char *f, int sel, const char *file)
{
    if (file && *file) set_port("%d %s", sel, file); else set_port("%d", sel);
    cap("%s selection=%d file=\"%s\"", f, sel, S(file));
    return 0;
}

API const char *A_Get_DLL_Version(int show) { cap("A_Get_DLL_Version"); return version; }
API int A_CreatePrn(int sel, const char *file) { return create_prn("A_CreatePrn", sel, file); }
API int A_GetUSBBufferLen(void) { cap("A_GetUSBBufferLen"); return usb_len(); }
API int A_EnumUSB(unsigned char *buf) { cap("A_EnumUSB"); usb_enum(buf); return 0; }
API int A_GetUSBDeviceInfo(int n, unsigned char *name, int *nl, unsigned char *path, int *pl) { cap("A_GetUSBDeviceInfo port=%d", n); usb_info(name, nl, path, pl); return 0; }
API int A_CreateUSBPort(int n) { set_port("USB%d", n); cap("A_CreateUSBPort port=%d", n); return 0; }
API int A_WriteData(int imm, const unsigned char *b, int n) { cap_bytes("A_WriteData", b, n); return 0; }
API int A_ReadData(unsigned char *b, int n, int to) { cap("A_ReadData"); return 0; }
API int A_Set_DebugDialog(int e) { cap("A_Set_DebugDialog enable=%d", e); return 0; }
API int A_Set_Unit(int u) { cap("A_Set_Unit unit=%c", CH(u)); return 0; }
API int A_Set_Syssetting(int t, int c, int l, int z, int p) { cap("A_Set_Syssetting transfer=%d cut=%d length=%d zero=%d pause=%d", t, c, l, z, p); return 0; }
API int A_Set_Darkness(int d) { cap("A_Set_Darkness darkness=%d", d); return 0; }
API int A_Set_Sensor_Mode(int t, int c) { cap("A_Set_Sensor_Mode type=%c continuous=%d", CH(t), c); return 0; }
API int A_Set_Gap(int g) { cap("A_Set_Gap gap=%d", g); return 0; }
API int A_Del_Graphic(int m, const char *g) { cap("A_Del_Graphic mem=%d name=\"%s\"", m, S(g)); return 0; }
API int A_Clear_Memory(void) { cap("A_Clear_Memory"); return 0; }
API int A_Draw_Box(int m, int x, int y, int w, int h, int t, int s) { cap("A_Draw_Box mode=%c x=%d y=%d width=%d height=%d top=%d side=%d", CH(m), x, y, w, h, t, s); return 0; }
API int A_Bar2d_QR_A(int x, int y, int o, int mult, int v, int model, int mask, const char *d) { cap("A_Bar2d_QR_A x=%d y=%d ori=%d data=\"%s\"", x, y, o, S(d)); return 0; }
API int A_Prn_Barcode(int x, int y, int o, int type, int n, int w, int h, int mode, int num, const char *d)
{
    cap("A_Prn_Barcode x=%d y=%d ori=%d type=%c narrow=%d wide=%d height=%d mode=%c numeric=%d data=\"%s\"", x, y, o, CH(type), n, w, h, CH(mode), num, S(d));
    return 0;
}
API int A_Prn_Text_TrueType_W(int x, int y, int h, int w, const wchar16 *font, int spin, int weight, int it, int ul, int so, const wchar16 *id, const wchar16 *text, int mem)
{
    cap("A_Prn_Text_TrueType_W x=%d y=%d height=%d width=%d spin=%d weight=%d font=\"%s\" id=\"%s\" text=\"%s\"", x, y, h, w, spin, weight, W(font), W(id), W(text));
    return 0;
}
API int A_Print_Out(int w, int h, int c, int a) { cap("A_Print_Out %d %d copies=%d amount=%d", w, h, c, a); return 0; }
API void A_ClosePrn(void) { cap("A_ClosePrn"); }

API const char *B_Get_DLL_Version(int show) { cap("B_Get_DLL_Version"); return version; }
API int B_CreatePrn(int sel, const char *file) { return create_prn("B_CreatePrn", sel, file); }
API int B_GetUSBBufferLen(void) { cap("B_GetUSBBufferLen"); return usb_len(); }
API int B_EnumUSB(unsigned char *buf) { cap("B_EnumUSB"); usb_enum(buf); return 0; }
API int B_GetUSBDeviceInfo(int n, unsigned char *name, int *nl, unsigned char *path, int *pl) { cap("B_GetUSBDeviceInfo port=%d", n); usb_info(name, nl, path, pl); return 0; }
API int B_CreateUSBPort(int n) { set_port("USB%d", n); cap("B_CreateUSBPort port=%d", n); return 0; }
API int B_WriteData(int imm, const unsigned char *b, int n) { cap_bytes("B_WriteData", b, n); return 0; }
API int B_ReadData(unsigned char *b, int n, int to) { cap("B_ReadData"); return 0; }
API int B_Set_DebugDialog(int e) { cap("B_Set_DebugDialog enable=%d", e); return 0; }
API int B_Set_Originpoint(int h, int v) { cap("B_Set_Originpoint x=%d y=%d", h, v); return 0; }
API int B_Select_Option(int o) { cap("B_Select_Option option=%d", o); return 0; }
API int B_Set_Darkness(int d) { cap("B_Set_Darkness darkness=%d", d); return 0; }
API int B_Set_Labgap(int l, int g) { cap("B_Set_Labgap length=%d gap=%d", l, g); return 0; }
API int B_Set_Labwidth(int w) { cap("B_Set_Labwidth width=%d", w); return 0; }
API int B_Del_Pcx(const char *n) { cap("B_Del_Pcx name=\"%s\"", S(n)); return 0; }
API int B_Draw_Box(int x, int y, int t, int sx, int sy) { cap("B_Draw_Box x=%d y=%d thickness=%d ex=%d ey=%d", x, y, t, sx, sy); return 0; }
API int B_Bar2d_QR(int x, int y, int m, int s, int e, int i, int c, int d, int p, const char *data) { cap("B_Bar2d_QR x=%d y=%d data=\"%s\"", x, y, S(data)); return 0; }
API int B_Prn_Barcode(int x, int y, int o, const char *type, int n, int w, int h, int human, const char *d)
{
    cap("B_Prn_Barcode x=%d y=%d ori=%d type=\"%s\" narrow=%d wide=%d height=%d human=%c data=\"%s\"", x, y, o, S(type), n, w, h, CH(human), S(d));
    return 0;
}
API int B_Prn_Text_TrueType_W(int x, int y, int h, int w, const wchar16 *font, int spin, int weight, int it, int ul, int so, const wchar16 *id, const wchar16 *text)
{
    cap("B_Prn_Text_TrueType_W x=%d y=%d height=%d width=%d spin=%d weight=%d font=\"%s\" id=\"%s\" text=\"%s\"", x, y, h, w, spin, weight, W(font), W(id), W(text));
    return 0;
}
API int B_Print_Out(int l) { cap("B_Print_Out labset=%d", l); return 0; }
API void B_ClosePrn(void) { cap("B_ClosePrn"); }
