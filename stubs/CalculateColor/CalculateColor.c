/*
 * Stand-in for the native colour calculation library CalculateColor.dll (calccolordll\Win32 and calccolordll\x64),
 * which 001 Selretec.ColorCore declares and 004's CalcColor calls. Built for Mono on systems other than Windows;
 * on Windows the real library is used.
 *
 * It exports the functions that the managed code calls, with its pack-4 structs, and does the colorimetry from
 * the data it is handed (copied, since the pointers live only during the call):
 *  - X, Y, Z from a reflectance spectrum (percent) with the CIE 1931 2 degree or CIE 1964 10 degree
 *    colour-matching functions and the illuminant's relative spectral power at 5 nm, 360-780 nm; the spectrum is
 *    interpolated linearly and its end values are held beyond its range. Or X, Y, Z as given.
 *  - L*, a*, b*, C*ab, hab; Hunter L, a, b; their inverses (Calc_Invert 1101, 1601, 1202).
 *  - Munsell hue (text), value and chroma: value from Y by the ASTM D1535 relation; hue and chroma interpolated in
 *    the Munsell renotation data (illuminant C, 2 degree; other whites are adapted to C by the Bradford transform).
 *  - melanin index 100 log10(1/R650) and erythema (haemoglobin) index 100 (log10(1/R560) - log10(1/R650)),
 *    the published reflectance indices (the maker's own formulas are not known).
 *  - differences of the sample from the target: dL*, da*, db*, dC*ab, dH*ab, dE*ab and dE00.
 * Any other id, an illuminant whose table is not shipped, or data it cannot use answer FLT_MAX ("not computed").
 */
#include <float.h>
#include <math.h>
#include <stdlib.h>
#include <string.h>
#include <stdio.h>
#include "cie_tables.h"
#include "munsell_renotation.h"

#define SUCCESS 1
#define FAILURE 0
#define SLOTS 16
#define USER_ILLUMINANT 40 /* the first user illuminant id; there are three, 40 to 42 */
#define USER_ILLUMINANTS 3
#define PI 3.14159265358979323846

#pragma pack(push, 4)
typedef struct { short DataType, StartingWavelength, EndingWavelength, WavelengthPitch; double *SpectralData; } DataInfo;
typedef struct { short bu, wl_sp, wl_ep, wl_pitch; double *p_data; } CalcUserIlluminantData;
typedef struct
{
    int Id;
    int TypeOutput;
    double ResultValue;
    char CharValue[32];
    int Judge;
    int JudgeEnable;
    double JudgeLower;
    double JudgeUpper;
} ColorResult;
#pragma pack(pop)

/* DataType: 1 reflectance (percent), 2 X, Y, Z; anything else (light source data) is not used. */
enum { DATA_OBJECT = 1, DATA_XYZ = 2 };

typedef struct { int set, type, start, pitch, count; double *data; } Data;
typedef struct { double X, Y, Z; } XYZ;

static short observer_of[2], illuminant_of[2];
static Data targets[SLOTS], samples[SLOTS], user_illuminant[USER_ILLUMINANTS];
static double de00_weights[3] = { 1, 1, 1 };

static void clear(Data *d)
{
    free(d->data);
    memset(d, 0, sizeof *d);
}

static int copy(Data *d, int type, int start, int end, int pitch, const double *values)
{
    int count = type == DATA_XYZ ? 3 : (pitch > 0 ? (end - start) / pitch + 1 : 0);
    if (values == NULL || count <= 0)
        return FAILURE;
    clear(d);
    d->data = malloc(count * sizeof(double));
    memcpy(d->data, values, count * sizeof(double));
    d->set = 1, d->type = type, d->start = start, d->pitch = pitch, d->count = count;
    return SUCCESS;
}

/* Linear interpolation at nm; the end values are held beyond the data's range. */
static double at(const Data *d, double nm)
{
    double i = (nm - d->start) / d->pitch;
    if (i <= 0)
        return d->data[0];
    if (i >= d->count - 1)
        return d->data[d->count - 1];
    int k = (int)i;
    return d->data[k] + (i - k) * (d->data[k + 1] - d->data[k]);
}

/* The illuminant's power at row r of the 5 nm tables; negative where it has no value. */
static double power(short illuminant, int r)
{
    if (illuminant >= USER_ILLUMINANT && illuminant < USER_ILLUMINANT + USER_ILLUMINANTS)
    {
        const Data *user = &user_illuminant[illuminant - USER_ILLUMINANT];
        return user->set ? at(user, CIE_START + r * CIE_PITCH) : -1;
    }
    if (illuminant < 1 || illuminant >= CIE_ILLUMINANT_CODES)
        return -1;
    return CIE_SPD[r][illuminant];
}

/* X, Y, Z of a reflectance spectrum (NULL: of the perfect white), Y of the white 100. 0 if not computable. */
static int tristimulus(short observer, short illuminant, const Data *sample, XYZ *out)
{
    if (observer != 1 && observer != 2)
        return 0;
    int c = observer == 1 ? 0 : 3, used = 0;
    double x = 0, y = 0, z = 0, k = 0;
    for (int r = 0; r < CIE_COUNT; r++)
    {
        double s = power(illuminant, r);
        if (s < 0)
            continue;
        double reflectance = sample ? at(sample, CIE_START + r * CIE_PITCH) / 100.0 : 1.0;
        x += s * CIE_CMF[r][c] * reflectance;
        y += s * CIE_CMF[r][c + 1] * reflectance;
        z += s * CIE_CMF[r][c + 2] * reflectance;
        k += s * CIE_CMF[r][c + 1];
        used++;
    }
    if (used == 0 || k <= 0)
        return 0;
    out->X = 100 * x / k, out->Y = 100 * y / k, out->Z = 100 * z / k;
    return 1;
}

static double f_lab(double t)
{
    const double d = 6.0 / 29.0;
    return t > d * d * d ? cbrt(t) : t / (3 * d * d) + 4.0 / 29.0;
}

static double f_lab_inverse(double f)
{
    const double d = 6.0 / 29.0;
    return f > d ? f * f * f : 3 * d * d * (f - 4.0 / 29.0);
}

static void lab(XYZ c, XYZ w, double *out)
{
    double fx = f_lab(c.X / w.X), fy = f_lab(c.Y / w.Y), fz = f_lab(c.Z / w.Z);
    out[0] = 116 * fy - 16, out[1] = 500 * (fx - fy), out[2] = 200 * (fy - fz);
}

static double hue_angle(double a, double b)
{
    double h = atan2(b, a) * 180 / PI;
    return h < 0 ? h + 360 : h;
}

static void hunter(XYZ c, XYZ w, double *out)
{
    double ka = 175.0 / 198.04 * (w.X + w.Y), kb = 70.0 / 218.11 * (w.Y + w.Z), q = sqrt(c.Y / w.Y);
    out[0] = 100 * q;
    out[1] = q > 0 ? ka * (c.X / w.X - c.Y / w.Y) / q : 0;
    out[2] = q > 0 ? kb * (c.Y / w.Y - c.Z / w.Z) / q : 0;
}

/* CIEDE2000 colour difference of s from t, with the weights kL, kC, kH. */
static double de2000(const double *t, const double *s, const double *k)
{
    double c1 = hypot(t[1], t[2]), c2 = hypot(s[1], s[2]), cm = (c1 + c2) / 2;
    double g = 0.5 * (1 - sqrt(pow(cm, 7) / (pow(cm, 7) + pow(25, 7))));
    double a1 = (1 + g) * t[1], a2 = (1 + g) * s[1];
    double cp1 = hypot(a1, t[2]), cp2 = hypot(a2, s[2]);
    double hp1 = cp1 == 0 ? 0 : hue_angle(a1, t[2]), hp2 = cp2 == 0 ? 0 : hue_angle(a2, s[2]);
    double dl = s[0] - t[0], dc = cp2 - cp1, dh = 0;
    if (cp1 * cp2 != 0)
    {
        dh = hp2 - hp1;
        if (dh > 180) dh -= 360;
        else if (dh < -180) dh += 360;
    }
    double dH = 2 * sqrt(cp1 * cp2) * sin(dh * PI / 360);
    double lm = (t[0] + s[0]) / 2, cpm = (cp1 + cp2) / 2, hm = hp1 + hp2;
    if (cp1 * cp2 != 0)
        hm = fabs(hp1 - hp2) <= 180 ? hm / 2 : (hm < 360 ? (hm + 360) / 2 : (hm - 360) / 2);
    double tt = 1 - 0.17 * cos((hm - 30) * PI / 180) + 0.24 * cos(2 * hm * PI / 180)
        + 0.32 * cos((3 * hm + 6) * PI / 180) - 0.20 * cos((4 * hm - 63) * PI / 180);
    double sl = 1 + 0.015 * (lm - 50) * (lm - 50) / sqrt(20 + (lm - 50) * (lm - 50));
    double sc = 1 + 0.045 * cpm, sh = 1 + 0.015 * cpm * tt;
    double rt = -2 * sqrt(pow(cpm, 7) / (pow(cpm, 7) + pow(25, 7)))
        * sin(60 * exp(-((hm - 275) / 25) * ((hm - 275) / 25)) * PI / 180);
    double l = dl / (k[0] * sl), c = dc / (k[1] * sc), h = dH / (k[2] * sh);
    return sqrt(l * l + c * c + h * h + rt * c * h);
}

/* Bradford adaptation of c from the white src to the white dst. */
static XYZ adapt(XYZ c, XYZ src, XYZ dst)
{
    static const double m[3][3] = { { 0.8951, 0.2664, -0.1614 }, { -0.7502, 1.7135, 0.0367 }, { 0.0389, -0.0685, 1.0296 } };
    static const double mi[3][3] = { { 0.9869929, -0.1470543, 0.1599627 }, { 0.4323053, 0.5183603, 0.0492912 }, { -0.0085287, 0.0400428, 0.9684867 } };
    double v[3] = { c.X, c.Y, c.Z }, ws[3] = { src.X, src.Y, src.Z }, wd[3] = { dst.X, dst.Y, dst.Z }, cone[3], out[3];
    for (int i = 0; i < 3; i++)
    {
        double a = 0, s = 0, d = 0;
        for (int j = 0; j < 3; j++)
            a += m[i][j] * v[j], s += m[i][j] * ws[j], d += m[i][j] * wd[j];
        cone[i] = a * d / s;
    }
    for (int i = 0; i < 3; i++)
        out[i] = mi[i][0] * cone[0] + mi[i][1] * cone[1] + mi[i][2] * cone[2];
    return (XYZ){ out[0], out[1], out[2] };
}

/* Munsell value from Y (percent) by the ASTM D1535 relation, solved by Newton's method. */
static double munsell_value(double y)
{
    double v = 10 * cbrt(y / 100);
    for (int i = 0; i < 50; i++)
    {
        double f = v * (1.1914 + v * (-0.22533 + v * (0.23352 + v * (-0.020484 + v * 0.00081939)))) - y;
        double d = 1.1914 + v * (-0.45066 + v * (0.70056 + v * (-0.081936 + v * 0.00409695)));
        v -= f / d;
    }
    return v;
}

#define WHITE_C_X 0.310063
#define WHITE_C_Y 0.316158

static double angle_between(double from, double to)
{
    double d = fmod(to - from, 2 * PI);
    return d < 0 ? d + 2 * PI : d;
}

/*
 * Hue (0-100 from R) and chroma of the chromaticity x, y on the renotation's integer value level: along each hue
 * page's chroma line, the point at the sample's distance from the white of C gives that page's chroma and
 * direction; the sample's direction is interpolated between the two pages around it.
 */
static void munsell_level(int level, double x, double y, double *hue, double *chroma)
{
    double r = hypot(x - WHITE_C_X, y - WHITE_C_Y), theta = atan2(y - WHITE_C_Y, x - WHITE_C_X);
    double direction[40], chroma_at[40];
    for (int page = 0; page < 40; page++)
    {
        double px = WHITE_C_X, py = WHITE_C_Y, pc = 0, pr = 0, qx = px, qy = py, qc = 0, qr = 0;
        for (int i = 0; i < MUNSELL_COUNT; i++)
        {
            if (MUNSELL[i].value != level || MUNSELL[i].page != page)
                continue;
            px = qx, py = qy, pc = qc, pr = qr;
            qx = MUNSELL[i].x, qy = MUNSELL[i].y, qc = MUNSELL[i].chroma, qr = hypot(qx - WHITE_C_X, qy - WHITE_C_Y);
            if (qr >= r)
                break;
        }
        double t = qr > pr ? (r - pr) / (qr - pr) : 0;
        chroma_at[page] = pc + t * (qc - pc);
        direction[page] = atan2(py + t * (qy - py) - WHITE_C_Y, px + t * (qx - px) - WHITE_C_X);
    }
    for (int page = 0; page < 40; page++)
    {
        int next = (page + 1) % 40;
        double span = angle_between(direction[page], direction[next]), part = angle_between(direction[page], theta);
        if (part <= span)
        {
            double t = span > 0 ? part / span : 0;
            *hue = 2.5 * (page + 1 + t);
            *chroma = chroma_at[page] + t * (chroma_at[next] - chroma_at[page]);
            return;
        }
    }
    *hue = 0, *chroma = 0;
}

/* Munsell hue (0-100), value and chroma of c under the white w. */
static void munsell(XYZ c, XYZ w, double *hue, double *value, double *chroma)
{
    XYZ white_c;
    tristimulus(1, 2, NULL, &white_c);
    c = adapt(c, w, white_c);
    double sum = c.X + c.Y + c.Z, x = sum > 0 ? c.X / sum : WHITE_C_X, y = sum > 0 ? c.Y / sum : WHITE_C_Y;
    *value = munsell_value(c.Y);
    double v = *value < 1 ? 1 : (*value > 9 ? 9 : *value);
    int low = (int)floor(v), high = low < 9 ? low + 1 : 9;
    double h1, c1, h2, c2, t = v - low;
    munsell_level(low, x, y, &h1, &c1);
    munsell_level(high, x, y, &h2, &c2);
    double dh = fmod(h2 - h1 + 150, 100) - 50;
    *hue = fmod(h1 + t * dh + 100, 100);
    *chroma = c1 + t * (c2 - c1);
}

static void munsell_hue_text(double hue, double chroma, char *text)
{
    static const char *family[] = { "R", "YR", "Y", "GY", "G", "BG", "B", "PB", "P", "RP" };
    if (chroma < 0.05)
    {
        strcpy(text, "N");
        return;
    }
    hue = round(hue * 10) / 10;
    if (hue <= 0)
        hue += 100;
    int f = (int)ceil(hue / 10 - 1e-9) - 1;
    snprintf(text, 32, "%.1f%s", hue - 10 * f, family[f]);
}

static double reflectance_index(const Data *d, int nm)
{
    if (d->type != DATA_OBJECT || nm < d->start || nm > d->start + (d->count - 1) * d->pitch)
        return FLT_MAX;
    double r = at(d, nm) / 100;
    return r > 0 ? log10(1 / r) : FLT_MAX;
}

/* X, Y, Z of the data under the observer and illuminant of slot 0, and the white they are relative to. */
static int colour(const Data *d, XYZ *c, XYZ *w)
{
    if (!d->set || !tristimulus(observer_of[0], illuminant_of[0], NULL, w))
        return 0;
    if (d->type == DATA_XYZ)
    {
        *c = (XYZ){ d->data[0], d->data[1], d->data[2] };
        return 1;
    }
    return d->type == DATA_OBJECT && tristimulus(observer_of[0], illuminant_of[0], d, c);
}

/* The value of one list code for the data (and the target, for a difference); 0 if it is not computed. */
static int evaluate(int code, const Data *sample, const Data *target, double *value, char *text)
{
    XYZ c, w, tc;
    double v[3], t[3];
    if (code == 2350 || code == 2354)
    {
        double r650 = reflectance_index(sample, 650), r560 = reflectance_index(sample, 560);
        if (r650 == FLT_MAX || (code == 2354 && r560 == FLT_MAX))
            return 0;
        *value = code == 2350 ? 100 * r650 : 100 * (r560 - r650);
        return 1;
    }
    if (!colour(sample, &c, &w))
        return 0;
    switch (code)
    {
    case 1001: *value = c.X; return 1;
    case 1002: *value = c.Y; return 1;
    case 1003: *value = c.Z; return 1;
    case 1101: case 1102: case 1103:
        lab(c, w, v);
        *value = v[code - 1101];
        return 1;
    case 1202: case 1203:
        lab(c, w, v);
        *value = code == 1202 ? hypot(v[1], v[2]) : hue_angle(v[1], v[2]);
        return 1;
    case 1601: case 1602: case 1603:
        hunter(c, w, v);
        *value = v[code - 1601];
        return 1;
    case 1701: case 1702: case 1703: case 1801: case 1802: case 1803:
        munsell(c, w, &t[0], &t[1], &t[2]);
        if (code % 100 == 1)
            munsell_hue_text(t[0], t[2], text);
        *value = t[code % 100 - 1];
        return 1;
    }
    if (target == NULL || !colour(target, &tc, &w))
        return 0;
    lab(c, w, v);
    lab(tc, w, t);
    double dc = hypot(v[1], v[2]) - hypot(t[1], t[2]), de = sqrt(pow(v[0] - t[0], 2) + pow(v[1] - t[1], 2) + pow(v[2] - t[2], 2));
    double dh = hue_angle(v[1], v[2]) - hue_angle(t[1], t[2]);
    dh = dh > 180 ? dh - 360 : (dh < -180 ? dh + 360 : dh);
    switch (code)
    {
    case -1101: case -1102: case -1103: *value = v[-code - 1101] - t[-code - 1101]; return 1;
    case -1202: *value = dc; return 1;
    case -1203: *value = 2 * sqrt(hypot(v[1], v[2]) * hypot(t[1], t[2])) * sin(dh * PI / 360); return 1;
    case -6000: *value = de; return 1;
    case -6003: *value = de2000(t, v, de00_weights); return 1;
    }
    return 0;
}

void Calc_Initialize(const char *path) { (void)path; }

int Calc_SetBusinessUnit(int businessUnit) { (void)businessUnit; return SUCCESS; }

int Calc_SetSoftwareVariation(int variation) { (void)variation; return SUCCESS; }

int Calc_ClearObserverAndIlluminant(void)
{
    memset(observer_of, 0, sizeof observer_of);
    memset(illuminant_of, 0, sizeof illuminant_of);
    de00_weights[0] = de00_weights[1] = de00_weights[2] = 1;
    return SUCCESS;
}

int Calc_SetObserverAndIlluminant(short index, short observer, short illuminant)
{
    if (index < 0 || index > 1)
        return FAILURE;
    observer_of[index] = observer, illuminant_of[index] = illuminant;
    return SUCCESS;
}

int Calc_ClearUserIlluminant(short id)
{
    if (id >= USER_ILLUMINANT && id < USER_ILLUMINANT + USER_ILLUMINANTS)
        clear(&user_illuminant[id - USER_ILLUMINANT]);
    return SUCCESS;
}

int Calc_SetUserIlluminant(short id, const CalcUserIlluminantData *data)
{
    if (id < USER_ILLUMINANT || id >= USER_ILLUMINANT + USER_ILLUMINANTS || data == NULL)
        return FAILURE;
    return copy(&user_illuminant[id - USER_ILLUMINANT], DATA_OBJECT, data->wl_sp, data->wl_ep, data->wl_pitch, data->p_data);
}

void Calc_ClearTargetData(void)
{
    for (int i = 0; i < SLOTS; i++)
        clear(&targets[i]);
}

void Calc_ClearSampleData(void)
{
    for (int i = 0; i < SLOTS; i++)
        clear(&samples[i]);
}

static int set_data(Data *slots, int number, const DataInfo *info)
{
    if (number < 0 || number >= SLOTS || info == NULL)
        return FAILURE;
    return copy(&slots[number], info->DataType, info->StartingWavelength, info->EndingWavelength, info->WavelengthPitch, info->SpectralData);
}

int Calc_SetTargetData(int number, const DataInfo *info) { return set_data(targets, number, info); }

int Calc_SetSampleData(int number, const DataInfo *info) { return set_data(samples, number, info); }

/* Only the dE00 weights kL, kC, kH (id -6003) take part in what this library computes. */
int Calc_SetCalcParameter(int id, const double *data)
{
    if (id == -6003 && data != NULL)
        memcpy(de00_weights, data, sizeof de00_weights);
    return SUCCESS;
}

/* Fills each result for the sample (and target) in slot num; the list code is the id's last four digits. */
int Calc_CalculateColor(int mode, int num, int size, ColorResult *results)
{
    (void)mode;
    if (num < 0 || num >= SLOTS || results == NULL)
        return FAILURE;
    for (int i = 0; i < size; i++)
    {
        char text[32] = "";
        double value = FLT_MAX;
        int code = results[i].Id % 10000;
        if (!evaluate(code, &samples[num], targets[num].set ? &targets[num] : NULL, &value, text))
            value = FLT_MAX, text[0] = 0;
        results[i].TypeOutput = text[0] ? 1 : 0;
        results[i].ResultValue = value;
        memcpy(results[i].CharValue, text, sizeof text);
    }
    return SUCCESS;
}

/* X, Y, Z from L*, a*, b* (1101) or Hunter L, a, b (1601); L*, a*, b* from L*, C*ab, hab (1202). */
int Calc_Invert(int id, short observer, short illuminant, const double *in, double *out)
{
    XYZ w;
    if (id == 1202)
    {
        out[0] = in[0], out[1] = in[1] * cos(in[2] * PI / 180), out[2] = in[1] * sin(in[2] * PI / 180);
        return SUCCESS;
    }
    if (!tristimulus(observer, illuminant, NULL, &w))
        return FAILURE;
    if (id == 1101)
    {
        double fy = (in[0] + 16) / 116;
        out[0] = w.X * f_lab_inverse(fy + in[1] / 500), out[1] = w.Y * f_lab_inverse(fy), out[2] = w.Z * f_lab_inverse(fy - in[2] / 200);
        return SUCCESS;
    }
    if (id == 1601)
    {
        double ka = 175.0 / 198.04 * (w.X + w.Y), kb = 70.0 / 218.11 * (w.Y + w.Z), q = in[0] / 100;
        out[1] = w.Y * q * q;
        out[0] = w.X * (in[1] * q / ka + q * q);
        out[2] = w.Z * (q * q - in[2] * q / kb);
        return SUCCESS;
    }
    return FAILURE;
}
