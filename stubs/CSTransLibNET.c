/* Stand-in for the native CSTransLibNET library, which can't be had: the entry points that
   CSTransLibNETPINVOKE imports, handing the work on to PROJ and the factory's proj.db. A system
   (ID, ZN) is a CRS's authority and code there, ("EPSG", "4326"); an empty ID means none.
   The geoid and language IDs are not used. */
#include <proj.h>
#include <stdlib.h>
#include <string.h>
#include <uchar.h>

enum { CRS_OUT_NONE, CRS_OUT_ECEF, CRS_OUT_GEODETIC, CRS_OUT_GRID, CRS_OUT_LOCAL, CRS_OUT_VERTICAL };
typedef struct { int SystemType; double SemiMajorAxis, Flattening, GreenwichLongitude; } DatumInfo;
typedef struct { char16_t *s; size_t n; } Text;
static double epoch;

DatumInfo *new_DatumInfo(void) { return calloc(1, sizeof(DatumInfo)); }
void delete_DatumInfo(DatumInfo *d) { free(d); }
#define FIELD(T, N) \
  void DatumInfo_##N##_set(DatumInfo *d, T v) { d->N = v; } \
  T DatumInfo_##N##_get(DatumInfo *d) { return d->N; }
FIELD(int, SystemType)
FIELD(double, SemiMajorAxis)
FIELD(double, Flattening)
FIELD(double, GreenwichLongitude)

PJ_CONTEXT *new_CSTransFactory(const char *database) {
  PJ_CONTEXT *c = proj_context_create();
  /* PROJ would otherwise fall back to its default proj.db without a word. */
  if (!proj_context_set_database_path(c, database, NULL, NULL)) { proj_context_destroy(c); return NULL; }
  return c;
}
void delete_CSTransFactory(PJ_CONTEXT *c) { proj_context_destroy(c); }

/* PROJ takes a NULL context as its default one. */
static int given(PJ_CONTEXT *c, const char *id, const char *zn) { return c && id && *id && zn; }
static PJ *crs(PJ_CONTEXT *c, const char *id, const char *zn) {
  return given(c, id, zn) ? proj_create_from_database(c, id, zn, PJ_CATEGORY_CRS, 0, NULL) : NULL;
}

DatumInfo *CSTransFactory_getDatumInfo(PJ_CONTEXT *c, const char *id, const char *zn) {
  DatumInfo *d = new_DatumInfo();
  PJ *p = crs(c, id, zn), *e, *m;
  double inv, unit;
  if (!p) return d;
  switch (proj_get_type(p)) {
    case PJ_TYPE_GEOCENTRIC_CRS: d->SystemType = CRS_OUT_ECEF; break;
    case PJ_TYPE_GEOGRAPHIC_2D_CRS: case PJ_TYPE_GEOGRAPHIC_3D_CRS: d->SystemType = CRS_OUT_GEODETIC; break;
    case PJ_TYPE_PROJECTED_CRS: d->SystemType = CRS_OUT_GRID; break;
    case PJ_TYPE_ENGINEERING_CRS: d->SystemType = CRS_OUT_LOCAL; break;
    case PJ_TYPE_VERTICAL_CRS: d->SystemType = CRS_OUT_VERTICAL; break;
  }
  if ((e = proj_get_ellipsoid(c, p))) {
    proj_ellipsoid_get_parameters(c, e, &d->SemiMajorAxis, NULL, NULL, &inv);
    d->Flattening = inv ? 1 / inv : 0; /* PROJ gives 0 for a sphere */
  }
  if ((m = proj_get_prime_meridian(c, p))) {
    proj_prime_meridian_get_parameters(c, m, &d->GreenwichLongitude, &unit, NULL);
    d->GreenwichLongitude = proj_todeg(d->GreenwichLongitude * unit);
  }
  proj_destroy(e);
  proj_destroy(m);
  proj_destroy(p);
  return d;
}

/* Appends a name as a line of UTF-16 text; the names in proj.db are ASCII. */
static void add(Text *t, const char *name) {
  t->s = realloc(t->s, (t->n + strlen(name) + 2) * sizeof(char16_t));
  if (t->n) t->s[t->n++] = '\n';
  while (*name) t->s[t->n++] = (unsigned char)*name++;
  t->s[t->n] = 0;
}

static void operations(PJ_CONTEXT *c, Text *t, const char *sid, const char *szn, const char *tid, const char *tzn) {
  PJ *s = crs(c, sid, szn), *d = crs(c, tid, tzn);
  if (s && d) {
    PJ_OPERATION_FACTORY_CONTEXT *f = proj_create_operation_factory_context(c, NULL);
    proj_operation_factory_context_set_grid_availability_use(c, f, PROJ_GRID_AVAILABILITY_IGNORED);
    proj_operation_factory_context_set_spatial_criterion(c, f, PROJ_SPATIAL_CRITERION_PARTIAL_INTERSECTION);
    PJ_OBJ_LIST *l = proj_create_operations(c, s, d, f);
    for (int i = 0; i < proj_list_get_count(l); i++) {
      PJ *o = proj_list_get(c, l, i);
      add(t, proj_get_name(o));
      proj_destroy(o);
    }
    proj_list_destroy(l);
    proj_operation_factory_context_destroy(f);
  }
  proj_destroy(s);
  proj_destroy(d);
}

/* s, t: source, target; Cs, Vs: coordinate, vertical system. */
char16_t *CSTransFactory_fetchTransList(PJ_CONTEXT *c, const char *sCsId, const char *sCsZn, const char *sVsId,
    const char *sVsZn, const char *sGeoidId, const char *tCsId, const char *tCsZn, const char *tVsId,
    const char *tVsZn, const char *tGeoidId, const char *languageId) {
  Text t = {0};
  operations(c, &t, sCsId, sCsZn, tCsId, tCsZn);
  operations(c, &t, sVsId, sVsZn, tVsId, tVsZn);
  return t.s;
}

char16_t *CSTransFactory_fetchGeoids(PJ_CONTEXT *c, const char *id, const char *zn, const char *languageId) {
  Text t = {0};
  PROJ_STRING_LIST l = given(c, id, zn) ? proj_get_geoid_models_from_database(c, id, zn, NULL) : NULL;
  for (PROJ_STRING_LIST p = l; p && *p; p++) add(&t, *p);
  proj_string_list_destroy(l);
  return t.s;
}

void CSTransFactory_freeString(char16_t *s) { free(s); }

PJ *CSTransFactory_create(const char *init) { return proj_create(NULL, init); }
void CSTransFactory_destroy(PJ *p) { proj_destroy(p); }

void CSTransFactory_ClearMapFileList(void) { proj_cleanup(); }
double CSTransFactory_GetTransformationEpoch(void) { return epoch; }
void CSTransFactory_SetTransformationEpoch(double e) { epoch = e; }
