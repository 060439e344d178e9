// Stand-in for p3engvc.dll's roads, templates and cross sections (not the real engine).
#include "engine.h"
#include <cstring>

// What a node of a cross-section polyseg remembers.
struct Site { int roadway, tpl, side, shape; };
struct XSection { int roadway = -1, tpl = -1; POLYSEG_HEADER *ps = nullptr; std::map<int, Site> sites; };
static std::map<int, XSection> xsections;
static int nextXsection = 1;
static int openRoadway = -1;

void roads_reset()
{
	openRoadway = -1;
}

static Road *road_at(int r)
{
	return r >= 0 && r < (int)model.roads.size() ? &model.roads[r] : nullptr;
}

static Roadway *roadway_at(int rw)
{
	return rw >= 0 && rw < (int)model.roadways.size() ? &model.roadways[rw] : nullptr;
}

static Template *template_at(int rw, int t)
{
	Roadway *w = roadway_at(rw);
	return w && t >= 0 && t < (int)w->templates.size() ? &w->templates[t] : nullptr;
}

// The global index of road r's i-th roadway, or -1.
static int roadway_of_road(int r, int i)
{
	for (int rw = 0; rw < (int)model.roadways.size(); rw++)
		if (model.roadways[rw].road == r && i-- == 0) return rw;
	return -1;
}

static int roadway_count(int r)
{
	int n = 0;
	for (Roadway &w : model.roadways) n += w.road == r;
	return n;
}

// A template handle names (roadway, template); a shape number counts the template's left shapes,
// then its right ones.
static int template_handle(int rw, int t)
{
	return (rw + 1) << 16 | t;
}

static Template *shape_of(int handle, int number, int &side, int &k)
{
	Template *t = template_at((handle >> 16) - 1, handle & 0xffff);
	if (!t || number < 0) return nullptr;
	int left = (int)t->sides[0].size();
	side = number < left ? 0 : 1;
	k = side ? number - left : number;
	return k < (int)t->sides[side].size() ? t : nullptr;
}

// The outer end of shape k on a side: offset from the centreline (negative left) and rise.
static void shape_end(const Template &t, int side, int k, double &offset, double &height)
{
	offset = height = 0;
	for (int i = 0; i <= k; i++) {
		offset += t.sides[side][i].dx;
		height += t.sides[side][i].dy;
	}
	if (side == 0) offset = -offset;
}

// The last template at or before sta and the first one after sta (-1 when none).
static void find_templates(const Roadway &w, double sta, int &at, int &after)
{
	at = after = -1;
	for (int i = 0; i < (int)w.templates.size(); i++) {
		double s = w.templates[i].station;
		if (s <= sta && (at < 0 || s >= w.templates[at].station)) at = i;
		if (s > sta && (after < 0 || s < w.templates[after].station)) after = i;
	}
}

// x, y of the road's HAL at station sta; false when sta is off it.
static bool hal_at(const Road &r, double sta, double &x, double &y)
{
	if (r.hal < 0 || r.hal >= (int)model.hals.size() || !model.hals[r.hal].ps) return false;
	const Hal &h = model.hals[r.hal];
	POLYSEG_NODE *first = ps_first(h.ps), *a, *b;
	int seg;
	double t, len = sta - h.start;
	if (!first || !ps_locate(h.ps, first->station + len, seg, a, b, t)) return false;
	DPT3D p = ps_lerp(a, b, t);
	x = p.x;
	y = p.y;
	return true;
}

// The VAL's elevation at sta: linear between its nodes (x = station, z = elevation), held past its ends.
static double val_at(int v, double sta)
{
	if (v < 0 || v >= (int)model.vals.size() || !model.vals[v].ps) return 0;
	POLYSEG_NODE *n = ps_first(model.vals[v].ps);
	if (!n) return 0;
	if (sta <= n->point.x) return n->point.z;
	for (POLYSEG_NODE *m = ps_next(n); m; n = m, m = ps_next(m))
		if (sta <= m->point.x)
			return n->point.z + (sta - n->point.x) / (m->point.x - n->point.x) * (m->point.z - n->point.z);
	return n->point.z;
}

// Roads

EXPORT int TM_SaveRoad(char *name, char *hal, int sbo, int *road, int *halIndex)
{
	int h = hal_named(name_of(hal));
	if (h < 0) return ERR_INVALID;
	Road r;
	r.name = name_of(name);
	r.hal = h;
	r.sbo = sbo;
	model.roads.push_back(r);
	*road = (int)model.roads.size() - 1;
	*halIndex = h;
	return 0;
}

EXPORT int TM_EditRoad(int, int road, char *name, char *hal)
{
	Road *r = road_at(road);
	int h = hal_named(name_of(hal));
	if (!r || h < 0) return ERR_INVALID;
	r->name = name_of(name);
	r->hal = h;
	return 0;
}

EXPORT int TM_GetNumberRoad(int *count)
{
	*count = (int)model.roads.size();
	return 0;
}

EXPORT int TM_GetRoad(int road, char *name, char *hal, int *polyseg, int *roadways, int *sbo, int *halIndex,
	int *valIndex)
{
	Road *r = road_at(road);
	if (!r) return ERR_INVALID;
	put_name(name, r->name);
	put_name(hal, model.hals[r->hal].name);
	*polyseg = handle_of(model.hals[r->hal].ps);
	*roadways = roadway_count(road);
	*sbo = r->sbo;
	*halIndex = r->hal;
	*valIndex = r->val;
	return 0;
}

EXPORT int TM_SaveRoadway(int road, int, int layer, int site, char *name, int *roadway)
{
	if (!road_at(road)) return ERR_INVALID;
	Roadway w;
	w.road = road;
	w.name = name_of(name);
	w.layer = layer;
	w.site = site;
	model.roadways.push_back(w);
	*roadway = (int)model.roadways.size() - 1;
	return 0;
}

// Road road's i-th roadway, as TM_GetRoadway and TM_GetSurface give it.
static int get_roadway(int road, int i, int *roadway, int *templates, int *layer, int *site, char *name)
{
	int rw = roadway_of_road(road, i);
	if (rw < 0) return ERR_INVALID;
	Roadway &w = model.roadways[rw];
	*roadway = rw;
	*templates = (int)w.templates.size();
	*layer = w.layer;
	*site = w.site;
	put_name(name, w.name);
	return 0;
}

EXPORT int TM_GetRoadway(int road, int i, int *roadway, int *templates, int *layer, int *site, int *, char *name)
{
	return get_roadway(road, i, roadway, templates, layer, site, name);
}

EXPORT int TM_GetNumberSurfaces(int road, int *count)
{
	if (!road_at(road)) return ERR_INVALID;
	*count = roadway_count(road);
	return 0;
}

EXPORT int TM_GetSurface(int road, int i, int *roadway, int *templates, int *, int *layer, int *site, char *name)
{
	return get_roadway(road, i, roadway, templates, layer, site, name);
}

// Templates and shapes

EXPORT int TM_GetHeaderTemplate(int roadway, int tpl, int, int, double *station, int *handle, int *left, int *right,
	char *name)
{
	Template *t = template_at(roadway, tpl);
	if (!t) return ERR_INVALID;
	*station = t->station;
	*handle = template_handle(roadway, tpl);
	*left = (int)t->sides[0].size();
	*right = (int)t->sides[1].size();
	put_name(name, t->name);
	return 0;
}

EXPORT int TM_FindTemplate(double station, int, int, int roadway, int, int, int *at, int *after)
{
	Roadway *w = roadway_at(roadway);
	if (!w) return ERR_INVALID;
	find_templates(*w, station, *at, *after);
	return 0;
}

EXPORT int TM_LocateStationRoadway(double station, int roadway, int tpl, int handle, double *tplStation, int *next)
{
	Template *t = template_at(roadway, tpl);
	if (!t || handle != template_handle(roadway, tpl)) return ERR_INVALID;
	double x, y;
	Road *r = road_at(model.roadways[roadway].road);
	if (!r || !hal_at(*r, station, x, y)) return ERR_STA_OFF_HAL;
	int at;
	*tplStation = t->station;
	find_templates(model.roadways[roadway], t->station, at, *next);
	return 0;
}

EXPORT int TM_GetShapeinTemplate(int roadway, int tpl, int, int, int side, int shape, double *offset, double *height,
	double *slope, int *shapeHandle, int *shapeNumber, int *, int *, int *, int *, int *, int *, int *, int *,
	int *, int *, int *, int *, int *, int *, int *)
{
	Template *t = template_at(roadway, tpl);
	if (!t || side < 0 || side > 1 || shape < 0 || shape >= (int)t->sides[side].size()) return ERR_INVALID;
	const Shape &s = t->sides[side][shape];
	shape_end(*t, side, shape, *offset, *height);
	*slope = s.dy / s.dx;
	*shapeHandle = template_handle(roadway, tpl);
	*shapeNumber = side ? (int)t->sides[0].size() + shape : shape;
	return 0;
}

EXPORT int TM_GetShapeHeader(int handle, int number, double *dy, int *, int *, int *type, int *, int *, int *,
	int *flag, int *, int *, int *, int *, int *points, int *, char *name)
{
	int side, k;
	Template *t = shape_of(handle, number, side, k);
	if (!t) return ERR_INVALID;
	*dy = t->sides[side][k].dy;
	*type = t->sides[side][k].type;
	*flag = 1;
	*points = 2;
	put_name(name, t->name);
	return 0;
}

EXPORT int TM_GetShape(int handle, int number, int, double *offset, int *type, int *sideOut, int *shape, int *, int *,
	int *, int *, int *, int *, int *, char *name)
{
	int side, k;
	Template *t = shape_of(handle, number, side, k);
	if (!t) return ERR_INVALID;
	double height;
	shape_end(*t, side, k, *offset, height);
	*type = t->sides[side][k].type;
	*sideOut = side;
	*shape = k;
	put_name(name, t->name);
	return 0;
}

// Cross sections

EXPORT int TM_InitXsection(int *handle)
{
	*handle = nextXsection++;
	xsections[*handle] = XSection();
	return 0;
}

EXPORT int TM_FreeXsection(int handle)
{
	auto it = xsections.find(handle);
	if (it == xsections.end()) return ERR_INVALID;
	ps_free(it->second.ps);
	xsections.erase(it);
	return 0;
}

EXPORT int TM_SetCurrXsection(int handle, int roadway, int tpl)
{
	auto it = xsections.find(handle);
	if (it == xsections.end() || !template_at(roadway, tpl)) return ERR_INVALID;
	it->second.roadway = roadway;
	it->second.tpl = tpl;
	return 0;
}

EXPORT int TM_GetXDesign(double station, int handle, int roadway, int, int, double *x, double *y, double *, double *,
	int *hal, int *tplOut, int *, int *, int *, int *, int *, int *, int *, int *section, int *, int *, void *)
{
	auto it = xsections.find(handle);
	Roadway *w = roadway_at(roadway);
	Road *r = w ? road_at(w->road) : nullptr;
	if (it == xsections.end() || !r) return ERR_INVALID;
	int at, after;
	find_templates(*w, station, at, after);
	if (at < 0) return ERR_ROADS_NOTEMPLATE;
	double hx, hy;
	if (!hal_at(*r, station, hx, hy)) return ERR_STA_OFF_HAL;

	XSection &xs = it->second;
	ps_free(xs.ps);
	xs.ps = ps_new();
	xs.sites.clear();
	const Template &t = w->templates[at];
	double z = val_at(r->val, station);
	POLYSEG_NODE *last = nullptr;
	auto add = [&](int side, int k) {
		double offset = 0, height = 0;
		if (k >= 0) shape_end(t, side, k, offset, height);
		last = ps_insert(xs.ps, last, {offset, z + height, 0}, SEGMENT_LINE, 0, true, 0, 0, nullptr);
		xs.sites[handle_of(last)] = {roadway, at, side, k < 0 ? 0 : k};
	};
	for (int k = (int)t.sides[0].size() - 1; k >= 0; k--) add(0, k);
	add(1, -1);
	for (int k = 0; k < (int)t.sides[1].size(); k++) add(1, k);

	*x = hx;
	*y = hy;
	*hal = r->hal;
	*tplOut = at;
	*section = handle_of(xs.ps);
	return 0;
}

EXPORT int TM_GetSitIndexXdesign(int handle, int polyseg, int node, int *roadway, int *tpl, int *, int *, int *side,
	int *shape)
{
	auto it = xsections.find(handle);
	if (it == xsections.end() || !it->second.ps || handle_of(it->second.ps) != polyseg) return ERR_INVALID;
	auto s = it->second.sites.find(node);
	if (s == it->second.sites.end()) return ERR_INVALID;
	*roadway = s->second.roadway;
	*tpl = s->second.tpl;
	*side = s->second.side;
	*shape = s->second.shape;
	return 0;
}

enum { FIND_LE = 1, FIND_EQ = 2, FIND_GE = 4, FIND_GT = 5 };

EXPORT int TM_FindXsection(double station, int, int mode, double *found1, double *found2, int *roadway, int *tpl,
	int *found)
{
	if (mode != FIND_LE && mode != FIND_EQ && mode != FIND_GE && mode != FIND_GT) return ERR_INVALID;
	int bestRw = -1, bestT = -1;
	double best = 0;
	for (int rw = 0; rw < (int)model.roadways.size(); rw++)
		for (int t = 0; t < (int)model.roadways[rw].templates.size(); t++) {
			double s = model.roadways[rw].templates[t].station;
			bool fits = mode == FIND_LE ? s <= station : mode == FIND_EQ ? s == station
				: mode == FIND_GE ? s >= station : s > station;
			if (fits && (bestRw < 0 || (mode == FIND_LE ? s > best : s < best))) {
				best = s;
				bestRw = rw;
				bestT = t;
			}
		}
	*found = bestRw >= 0;
	if (bestRw < 0) return ERR_ROADS_NOXLINES;
	*found1 = best;
	*found2 = best - model.hals[model.roads[model.roadways[bestRw].road].hal].start;
	*roadway = bestRw;
	*tpl = bestT;
	return 0;
}

EXPORT int TM_OpenXsections(int, int roadway, int *count)
{
	Roadway *w = roadway_at(roadway);
	if (!w) return ERR_INVALID;
	openRoadway = roadway;
	*count = (int)w->templates.size();
	return 0;
}

EXPORT int TM_NumberXsections(int *count)
{
	Roadway *w = roadway_at(openRoadway);
	if (!w) return ERR_ROADS_NOXLINES;
	*count = (int)w->templates.size();
	return 0;
}

EXPORT int TM_DeleteXsection(double station, int roadway, int, int)
{
	Roadway *w = roadway_at(roadway);
	if (!w) return ERR_INVALID;
	for (auto t = w->templates.begin(); t != w->templates.end(); ++t)
		if (t->station == station) {
			w->templates.erase(t);
			return 0;
		}
	return ERR_ROADS_NOXLINES;
}

EXPORT int TM_CloseXsections()
{
	openRoadway = -1;
	return 0;
}
