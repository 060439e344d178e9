// Stand-in for p3engvc.dll: session, project file, layers, settings, variables, TML fields, records, cross lines.
#include "engine.h"
#include <cmath>
#include <cstdio>
#include <cstdlib>
#include <cstring>
#include <fstream>
#include <set>
#include <sys/stat.h>

// The state outside the model; TM_CloseProject puts it back to these defaults.
enum { TML_NONE, TML_INT, TML_DBL, TML_4DBL, TML_XYZ, TML_STRING };
struct TmlField { int kind = TML_NONE; int i = 0; double d[4] = {0, 0, 0, 0}; std::string s; };  // the last Put
struct State {
	std::set<int> contexts; int nextContext = 1;
	int hvUnits = 1;  // UNITS_METER
	int displayUnits[7] = {}, decimals[7] = {};
	double cogoDouble = 0; int cogoInts[7] = {};
	int maxObjects[3] = {};
	double factors[10][3] = {};
	TmlField tml[100];
	double xs[4] = {0, 0, 0, 0}; int xn = 0;
	int currPoly = -1, currCp = -1;
};
static State state;

static int find_layer(const std::vector<std::string> &layers, const std::string &name)
{
	for (size_t i = 0; i < layers.size(); i++)
		if (layers[i] == name) return (int)i;
	return -1;
}

static Record *live_rec(int r)
{
	return r >= 0 && r < (int)model.records.size() && model.records[r].live ? &model.records[r] : nullptr;
}

// ---- The project file ----

static std::string field_name(const std::string &s) { return s == "-" ? "" : s; }
static std::string file_name(const std::string &s) { return s.empty() ? "-" : s; }

static bool to_double(const std::string &s, double &v)
{
	char *end;
	v = strtod(s.c_str(), &end);
	return !s.empty() && *end == 0;
}

static bool to_int(const std::string &s, int &v)
{
	char *end;
	long l = strtol(s.c_str(), &end, 10);
	v = (int)l;
	return !s.empty() && *end == 0;
}

static int add_layer(Model &m, const std::string &name)
{
	int i = find_layer(m.layers, name);
	if (i >= 0) return i;
	m.layers.push_back(name);
	return (int)m.layers.size() - 1;
}

static int layer_field(Model &m, const std::string &s) { return add_layer(m, field_name(s)); }

// The last item declared so far with that name, or -1.
template <class T> static int find_named(const std::vector<T> &items, const std::string &s)
{
	std::string name = field_name(s);
	for (int i = (int)items.size() - 1; i >= 0; i--)
		if (items[i].name == name) return i;
	return -1;
}

// A polyseg of visible line nodes through the points, stationed from 0.
static POLYSEG_HEADER *polyseg_through(const std::vector<DPT3D> &pts)
{
	POLYSEG_HEADER *ps = ps_new();
	for (const DPT3D &p : pts)
		ps_insert(ps, ps_last(ps), p, SEGMENT_LINE, 0, true, 0, 0, nullptr);
	return ps;
}

// Reads one line's fields into m (rest: the line after the second field); false when the line is bad.
static bool read_line(Model &m, const std::vector<std::string> &f, const std::string &rest)
{
	const std::string &k = f[0];
	size_t n = f.size();
	double d;
	if (k == "layer" && n == 2) {
		layer_field(m, f[1]);
		return true;
	}
	if (k == "var" && n == 3) {
		int v;
		if (!to_int(f[2], v)) return false;
		m.intVars[field_name(f[1])] = v;
		return true;
	}
	if (k == "svar" && n >= 2) {
		m.stringVars[field_name(f[1])] = rest;
		return true;
	}
	if (k == "pline" && n >= 6 && n % 2 == 0) {
		Record r;
		if (!to_int(f[2], r.code)) return false;
		for (size_t i = 4; i < n; i += 2) {
			double x, y;
			if (!to_double(f[i], x) || !to_double(f[i + 1], y)) return false;
			r.xs.push_back(x);
			r.ys.push_back(y);
		}
		r.layer = layer_field(m, f[1]);
		r.name = field_name(f[3]);
		m.records.push_back(r);
		return true;
	}
	if (k == "hal" && n >= 7 && n % 3 == 1) {
		Hal h;
		std::vector<DPT3D> pts;
		if (!to_double(f[3], h.start)) return false;
		for (size_t i = 4; i < n; i += 3) {
			DPT3D p;
			if (!to_double(f[i], p.x) || !to_double(f[i + 1], p.y) || !to_double(f[i + 2], p.z)) return false;
			pts.push_back(p);
		}
		h.name = field_name(f[1]);
		h.layer = layer_field(m, f[2]);
		h.ps = polyseg_through(pts);
		m.hals.push_back(h);
		return true;
	}
	if (k == "val" && n >= 5 && n % 2 == 1) {
		Val v;
		std::vector<DPT3D> pts;
		for (size_t i = 3; i < n; i += 2) {
			DPT3D p = {0, 0, 0};
			if (!to_double(f[i], p.x) || !to_double(f[i + 1], p.z)) return false;
			pts.push_back(p);
		}
		v.name = field_name(f[1]);
		v.layer = layer_field(m, f[2]);
		v.ps = polyseg_through(pts);
		ps_restation(v.ps, pts[0].x);
		m.vals.push_back(v);
		return true;
	}
	if (k == "equation" && n == 4) {
		int h = find_named(m.hals, f[1]);
		double ahead;
		if (h < 0 || !to_double(f[2], d) || !to_double(f[3], ahead)) return false;
		m.hals[h].equations.push_back({d, ahead});
		return true;
	}
	if (k == "road" && n == 4) {
		Road r;
		r.name = field_name(f[1]);
		r.hal = find_named(m.hals, f[2]);
		r.val = f[3] == "-" ? -1 : find_named(m.vals, f[3]);
		if (r.hal < 0 || (f[3] != "-" && r.val < 0)) return false;
		m.roads.push_back(r);
		return true;
	}
	if (k == "roadway" && n == 5) {
		Roadway w;
		w.road = find_named(m.roads, f[1]);
		if (w.road < 0 || !to_int(f[4], w.site)) return false;
		w.name = field_name(f[2]);
		w.layer = layer_field(m, f[3]);
		m.roadways.push_back(w);
		return true;
	}
	if (k == "template" && n >= 6 && f[4] == "L") {
		int w = find_named(m.roadways, f[1]);
		Template t;
		if (w < 0 || !to_double(f[3], t.station)) return false;
		t.name = field_name(f[2]);
		int side = 0;
		size_t i = 5;
		while (i < n) {
			if (side == 0 && f[i] == "R") { side = 1; i++; continue; }
			Shape s;
			if (i + 3 > n || !to_double(f[i], s.dx) || !to_double(f[i + 1], s.dy) || !to_int(f[i + 2], s.type))
				return false;
			t.sides[side].push_back(s);
			i += 3;
		}
		if (side != 1) return false;
		std::vector<Template> &ts = m.roadways[w].templates;
		size_t at = ts.size();
		while (at > 0 && ts[at - 1].station > t.station) at--;
		ts.insert(ts.begin() + at, t);
		return true;
	}
	return false;
}

static int read_project(const char *path, Model &m, int &items)
{
	struct stat st;
	std::ifstream in(path);
	if (stat(path, &st) || !S_ISREG(st.st_mode) || !in) return ERR_NOFILE;
	std::string line;
	items = 0;
	while (std::getline(in, line)) {
		if (!line.empty() && line.back() == '\r') line.pop_back();
		std::vector<std::string> f;
		std::string rest;
		size_t at = line.find_first_not_of(" \t");
		while (at != std::string::npos && line[at] != '#') {
			size_t end = line.find_first_of(" \t", at);
			f.push_back(line.substr(at, end - at));
			at = end == std::string::npos ? end : line.find_first_not_of(" \t", end);
			if (f.size() == 2 && at != std::string::npos) rest = line.substr(at);
		}
		if (f.empty()) continue;
		if (!read_line(m, f, rest)) return ERR_BADFORMAT;
		items++;
	}
	return 0;
}

// A number as written: the shortest of %.15g / %.17g that reads back the same.
static std::string num(double v)
{
	char buf[32];
	snprintf(buf, sizeof buf, "%.15g", v);
	if (strtod(buf, nullptr) != v) snprintf(buf, sizeof buf, "%.17g", v);
	return buf;
}

// The name of item i as written ("-" when empty or when there is no item i).
static std::string layer_text(int i)
{
	return file_name(i >= 0 && i < (int)model.layers.size() ? model.layers[i] : "");
}

template <class T> static std::string name_text(const std::vector<T> &items, int i)
{
	return file_name(i >= 0 && i < (int)items.size() ? items[i].name : "");
}

static int write_project(const char *path, int &items)
{
	FILE *out = fopen(path, "w");
	if (!out) return ERR_FCREATE;
	const Model &m = model;
	items = 0;
	for (const std::string &l : m.layers) items++, fprintf(out, "layer %s\n", file_name(l).c_str());
	for (auto &v : m.intVars) items++, fprintf(out, "var %s %d\n", file_name(v.first).c_str(), v.second);
	for (auto &v : m.stringVars) items++, fprintf(out, "svar %s %s\n", file_name(v.first).c_str(), v.second.c_str());
	for (const Record &r : m.records) {
		if (!r.live) continue;
		items++;
		fprintf(out, "pline %s %d %s", layer_text(r.layer).c_str(), r.code, file_name(r.name).c_str());
		for (size_t i = 0; i < r.xs.size(); i++) fprintf(out, " %s %s", num(r.xs[i]).c_str(), num(r.ys[i]).c_str());
		fprintf(out, "\n");
	}
	for (const Hal &h : m.hals) {
		items++;
		fprintf(out, "hal %s %s %s", file_name(h.name).c_str(), layer_text(h.layer).c_str(), num(h.start).c_str());
		for (POLYSEG_NODE *n = ps_first(h.ps); n; n = ps_next(n))
			fprintf(out, " %s %s %s", num(n->point.x).c_str(), num(n->point.y).c_str(), num(n->point.z).c_str());
		fprintf(out, "\n");
		for (auto &e : h.equations)
			items++, fprintf(out, "equation %s %s %s\n", file_name(h.name).c_str(), num(e.first).c_str(),
				num(e.second).c_str());
	}
	for (const Val &v : m.vals) {
		items++;
		fprintf(out, "val %s %s", file_name(v.name).c_str(), layer_text(v.layer).c_str());
		for (POLYSEG_NODE *n = ps_first(v.ps); n; n = ps_next(n))
			fprintf(out, " %s %s", num(n->point.x).c_str(), num(n->point.z).c_str());
		fprintf(out, "\n");
	}
	for (const Road &r : m.roads) {
		items++;
		fprintf(out, "road %s %s %s\n", file_name(r.name).c_str(), name_text(m.hals, r.hal).c_str(),
			name_text(m.vals, r.val).c_str());
	}
	for (const Roadway &w : m.roadways) {
		items++;
		fprintf(out, "roadway %s %s %s %d\n", name_text(m.roads, w.road).c_str(), file_name(w.name).c_str(),
			layer_text(w.layer).c_str(), w.site);
		for (const Template &t : w.templates) {
			items++;
			fprintf(out, "template %s %s %s", file_name(w.name).c_str(), file_name(t.name).c_str(), num(t.station).c_str());
			for (int side = 0; side < 2; side++) {
				fprintf(out, side ? " R" : " L");
				for (const Shape &s : t.sides[side])
					fprintf(out, " %s %s %d", num(s.dx).c_str(), num(s.dy).c_str(), s.type);
			}
			fprintf(out, "\n");
		}
	}
	return fclose(out) == 0 ? 0 : ERR_FCREATE;
}

// ---- Session and project ----

EXPORT int TM_ContextCreate(int *p0)
{
	*p0 = state.nextContext++;
	state.contexts.insert(*p0);
	return 0;
}

EXPORT int TM_ContextDestroy(int p0)
{
	return state.contexts.erase(p0) ? 0 : ERR_INVALID;
}

EXPORT int TM_ReadProject(const char *p0, int *p1)
{
	Model fresh;
	int items = 0;
	int rc = read_project(p0, fresh, items);
	if (rc) {
		model_clear(fresh);
		return rc;
	}
	model_clear(model);
	model = std::move(fresh);
	roads_reset();
	*p1 = items;
	return 0;
}

EXPORT int TM_WriteProject(int p0, const char *p1, int *p2)
{
	int items = 0;
	int rc = write_project(p1, items);
	if (!rc) *p2 = items;
	return rc;
}

EXPORT int TM_CloseProject()
{
	model_clear(model);
	state = State();
	roads_reset();
	return 0;
}

// ---- Layers ----

EXPORT int TM_GetLayerIndex(const char *p0, int *p1)
{
	int i = find_layer(model.layers, name_of(p0));
	if (i < 0) return ERR_NOLAYER;
	*p1 = i;
	return 0;
}

EXPORT int TM_GetCurrentLayer(char *p0)
{
	put_name(p0, model.layers[model.currentLayer]);
	return 0;
}

EXPORT int TM_SetCurrentLayer(const char *p0)
{
	std::string name = name_of(p0);
	if (name.empty()) return ERR_INVALID;
	model.currentLayer = add_layer(model, name);
	return 0;
}

// ---- Settings ----

EXPORT int TM_GetUnits(int *p0)
{
	*p0 = state.hvUnits;
	return 0;
}

EXPORT int TM_GetProjectUnits(int *p0, int *p1, int *p2)
{
	*p0 = state.hvUnits;
	memcpy(p1, state.displayUnits, sizeof state.displayUnits);
	memcpy(p2, state.decimals, sizeof state.decimals);
	return 0;
}

EXPORT int TM_SetProjectUnits(int p0, const int *p1, const int *p2)
{
	if (p0 < 0 || p0 > 2) return ERR_INVALID;
	state.hvUnits = p0;
	memcpy(state.displayUnits, p1, sizeof state.displayUnits);
	memcpy(state.decimals, p2, sizeof state.decimals);
	return 0;
}

EXPORT int TM_GetCogoSettings(double *p0, int *p1, int *p2, int *p3, int *p4, int *p5, int *p6, int *p7)
{
	int *out[7] = {p1, p2, p3, p4, p5, p6, p7};
	*p0 = state.cogoDouble;
	for (int i = 0; i < 7; i++) *out[i] = state.cogoInts[i];
	return 0;
}

EXPORT int TM_SetCogoSettings(double p0, int p1, int p2, int p3, int p4, int p5, int p6, int p7)
{
	int in[7] = {p1, p2, p3, p4, p5, p6, p7};
	state.cogoDouble = p0;
	memcpy(state.cogoInts, in, sizeof in);
	return 0;
}

EXPORT int TM_GetMaxObjects(int *p0, int *p1, int *p2)
{
	*p0 = state.maxObjects[0];
	*p1 = state.maxObjects[1];
	*p2 = state.maxObjects[2];
	return 0;
}

EXPORT int TM_SetMaxObjects(int p0, int p1, int p2, int p3)
{
	if (p0 < 0 || p1 < 0 || p2 < 0) return ERR_INVALID;
	state.maxObjects[0] = p0;
	state.maxObjects[1] = p1;
	state.maxObjects[2] = p2;
	return 0;
}

EXPORT int TM_GetConversionFactors(int p0, double *p1, double *p2, double *p3)
{
	if (p0 < 0 || p0 > 9) return ERR_INVALID;
	*p1 = state.factors[p0][0];
	*p2 = state.factors[p0][1];
	*p3 = state.factors[p0][2];
	return 0;
}

EXPORT int TM_SetConversionFactors(int p0, double p1, double p2, double p3)
{
	if (p0 < 0 || p0 > 9) return ERR_INVALID;
	state.factors[p0][0] = p1;
	state.factors[p0][1] = p2;
	state.factors[p0][2] = p3;
	return 0;
}

// ---- Project variables ----

EXPORT int TM_AddIntProjVar(const char *p0, int p1)
{
	model.intVars[name_of(p0)] = p1;
	return 0;
}

EXPORT int TM_AddStringProjVar(const char *p0, int p1, const char *p2)
{
	model.stringVars[name_of(p0)] = std::string(p2, p1 > 0 ? strnlen(p2, p1) : 0);
	return 0;
}

EXPORT int TM_GetIntProjVar(const char *p0, int *p1, int *p2)
{
	auto it = model.intVars.find(name_of(p0));
	*p1 = it != model.intVars.end();
	if (*p1) *p2 = it->second;
	return 0;
}

EXPORT int TM_GetStringProjVar(const char *p0, int p1, int *p2, char *p3)
{
	auto it = model.stringVars.find(name_of(p0));
	*p2 = it != model.stringVars.end();
	if (*p2) put_name(p3, it->second, p1);
	return 0;
}

// ---- TML fields ----

static TmlField *tml_put(int f, int kind)
{
	if (f < 0 || f > 99) return nullptr;
	state.tml[f] = TmlField();
	state.tml[f].kind = kind;
	return &state.tml[f];
}

static TmlField *tml_get(int f, int kind)
{
	return f >= 0 && f <= 99 && state.tml[f].kind == kind ? &state.tml[f] : nullptr;
}

EXPORT int TM_TmlPutInt(int p0, int p1)
{
	TmlField *t = tml_put(p0, TML_INT);
	if (!t) return ERR_INVALID;
	t->i = p1;
	return 0;
}

EXPORT int TM_TmlPutDbl(int p0, double p1)
{
	TmlField *t = tml_put(p0, TML_DBL);
	if (!t) return ERR_INVALID;
	t->d[0] = p1;
	return 0;
}

EXPORT int TM_TmlPut4Dbl(int p0, double p1, double p2, double p3, double p4)
{
	TmlField *t = tml_put(p0, TML_4DBL);
	if (!t) return ERR_INVALID;
	t->d[0] = p1, t->d[1] = p2, t->d[2] = p3, t->d[3] = p4;
	return 0;
}

EXPORT int TM_TmlPutXYZ(int p0, double p1, double p2, double p3)
{
	TmlField *t = tml_put(p0, TML_XYZ);
	if (!t) return ERR_INVALID;
	t->d[0] = p1, t->d[1] = p2, t->d[2] = p3;
	return 0;
}

EXPORT int TM_TmlPutString(int p0, int p1, const char *p2)
{
	TmlField *t = tml_put(p0, TML_STRING);
	if (!t) return ERR_INVALID;
	t->s = std::string(p2, strnlen(p2, 80));
	return 0;
}

EXPORT int TM_TmlGetInt(int p0, int *p1)
{
	TmlField *t = tml_get(p0, TML_INT);
	if (!t) return ERR_INVALID;
	*p1 = t->i;
	return 0;
}

EXPORT int TM_TmlGetDbl(int p0, double *p1)
{
	TmlField *t = tml_get(p0, TML_DBL);
	if (!t) return ERR_INVALID;
	*p1 = t->d[0];
	return 0;
}

EXPORT int TM_TmlGet4Dbl(int p0, double *p1, double *p2, double *p3, double *p4)
{
	TmlField *t = tml_get(p0, TML_4DBL);
	if (!t) return ERR_INVALID;
	*p1 = t->d[0], *p2 = t->d[1], *p3 = t->d[2], *p4 = t->d[3];
	return 0;
}

EXPORT int TM_TmlGetXYZ(int p0, double *p1, double *p2, double *p3)
{
	TmlField *t = tml_get(p0, TML_XYZ);
	if (!t) return ERR_INVALID;
	*p1 = t->d[0], *p2 = t->d[1], *p3 = t->d[2];
	return 0;
}

// At most p1 bytes: the text, then a NUL when there is room for it.
EXPORT int TM_TmlGetString(int p0, int p1, signed char *p2)
{
	TmlField *t = tml_get(p0, TML_STRING);
	if (!t) return ERR_INVALID;
	size_t n = p1 > 0 ? (size_t)p1 : 0;
	memcpy(p2, t->s.c_str(), t->s.size() < n ? t->s.size() + 1 : n);
	return 0;
}

// ---- Polyline records ----

int new_record(int layer, int code, const std::vector<double> &xs, const std::vector<double> &ys)
{
	Record r;
	r.layer = layer;
	r.code = code;
	r.xs = xs;
	r.ys = ys;
	model.records.push_back(r);
	return (int)model.records.size() - 1;
}

static int heights_stored(const Record &r)
{
	int n = 0;
	for (double h : r.heights) n += h != MISSING;
	return n;
}

EXPORT int TM_NewPlineRec(int p0, int p1, int p2, const double *p3, int *p4)
{
	if (p2 < 1 || p0 < 0 || p0 >= (int)model.layers.size()) return ERR_INVALID;
	std::vector<double> xs, ys;
	for (int i = 0; i < p2; i++) {
		xs.push_back(p3[2 * i]);
		ys.push_back(p3[2 * i + 1]);
	}
	*p4 = new_record(p0, p1, xs, ys);
	return 0;
}

EXPORT int TM_GetRecInfo(int p0, int *p1, int *p2, int *p3, int *p4, int *p5, int *p6, int *p7, int *p8, int *p9)
{
	Record *r = live_rec(p0);
	if (!r) return ERR_INVALID;
	int live = 0, onLayer = 0;
	for (const Record &o : model.records) {
		live += o.live;
		onLayer += o.live && o.layer == r->layer;
	}
	*p1 = r->type;
	*p2 = r->layer;
	*p3 = r->code;
	*p4 = p0;
	*p5 = (int)r->xs.size();
	*p6 = r->closed;
	*p7 = live;
	*p8 = heights_stored(*r);
	*p9 = onLayer;
	return 0;
}

EXPORT int TM_ValidRec(int p0, int p1)
{
	Record *r = live_rec(p0);
	return r && p1 >= 0 && p1 < (int)r->xs.size() ? 0 : ERR_INVALID;
}

EXPORT int TM_PutRecName(int p0, int p1, const char *p2)
{
	Record *r = live_rec(p0);
	if (!r) return ERR_INVALID;
	r->name = name_of(p2);
	return 0;
}

EXPORT int TM_DeleteRecs(int p0)
{
	Record *r = live_rec(p0);
	if (!r) return ERR_INVALID;
	r->live = false;
	return 0;
}

EXPORT int TM_PlineCpCount(int p0, int *p1)
{
	Record *r = live_rec(p0);
	if (!r) return ERR_INVALID;
	*p1 = (int)r->xs.size();
	return 0;
}

EXPORT int TM_PlineGetCp(int p0, int p1, double *p2, double *p3)
{
	Record *r = live_rec(p0);
	if (!r || p1 < 0 || p1 >= (int)r->xs.size()) return ERR_INVALID;
	*p2 = r->xs[p1];
	*p3 = r->ys[p1];
	return 0;
}

EXPORT int TM_PlineAddCp(double p0, double p1, int p2, int p3)
{
	Record *r = live_rec(p2);
	if (!r || p3 < 0 || p3 > (int)r->xs.size()) return ERR_INVALID;
	r->xs.insert(r->xs.begin() + p3, p0);
	r->ys.insert(r->ys.begin() + p3, p1);
	if (!r->heights.empty()) r->heights.insert(r->heights.begin() + p3, MISSING);
	return 0;
}

EXPORT int TM_PlineMoveCp(double p0, double p1, int p2, int p3)
{
	Record *r = live_rec(p2);
	if (!r || p3 < 0 || p3 >= (int)r->xs.size()) return ERR_INVALID;
	r->xs[p3] = p0;
	r->ys[p3] = p1;
	return 0;
}

EXPORT int TM_PlineGetHeader(int p0, int *p1, double *p2, double *p3)
{
	Record *r = live_rec(p0);
	if (!r) return ERR_INVALID;
	*p1 = r->closed;
	*p2 = r->area;
	*p3 = r->direction;
	return 0;
}

EXPORT int TM_PlineSetHeader(int p0, int p1, double p2, double p3)
{
	Record *r = live_rec(p0);
	if (!r) return ERR_INVALID;
	r->closed = p1;
	r->area = p2;
	r->direction = p3;
	return 0;
}

// Heights are kept per CP (MISSING where none was stored); the Get gives the run stored from CP p1 on.
EXPORT int TM_PlineAddCurveCp(int p0, int p1, int p2, const double *p3)
{
	Record *r = live_rec(p0);
	if (!r || p1 < 0 || p2 < 0 || p1 + p2 > (int)r->xs.size()) return ERR_INVALID;
	r->heights.resize(r->xs.size(), MISSING);
	for (int i = 0; i < p2; i++) r->heights[p1 + i] = p3[i];
	return 0;
}

EXPORT int TM_PlineGetCurveCp(int p0, int p1, int *p2, double *p3)
{
	Record *r = live_rec(p0);
	if (!r || p1 < 0 || p1 > (int)r->xs.size() || *p2 < 0) return ERR_INVALID;
	int n = 0;
	while (n < *p2 && p1 + n < (int)r->heights.size() && r->heights[p1 + n] != MISSING) {
		p3[n] = r->heights[p1 + n];
		n++;
	}
	*p2 = n;
	return 0;
}

EXPORT int TM_SetCurrPoly(int p0, int p1)
{
	if (TM_ValidRec(p0, p1)) return ERR_INVALID;
	state.currPoly = p0;
	state.currCp = p1;
	return 0;
}

EXPORT int TM_GetDtmInfo(int p0, int *p1, int *p2, int *p3)
{
	Record *r = live_rec(p0);
	if (!r) return ERR_INVALID;
	int n = (int)r->xs.size();
	*p1 = n;
	*p2 = n > 2 ? n - 2 : 0;
	*p3 = 2 * n > 3 ? 2 * n - 3 : 0;
	return 0;
}

// ---- Cross lines ----

EXPORT int TM_CreateXlineAtStation(double p0, double p1, double p2, int p3, int p4, int p5, int *p6)
{
	Record *r = live_rec(p5);
	if (r) {
		r->xs = {p0, p2};
		r->ys = {p1, p1};
		r->heights.clear();
		*p6 = p5;
		return 0;
	}
	if (p3 < 0 || p3 >= (int)model.layers.size()) return ERR_INVALID;
	*p6 = new_record(p3, p4, {p0, p2}, {p1, p1});
	return 0;
}

EXPORT int TM_CreateXlinesAtHalPts(double p0, double p1, double p2, double p3, int p4, int p5, int p6)
{
	if (p4 < 0 || p4 >= (int)model.layers.size()) return ERR_INVALID;
	state.xs[0] = p0, state.xs[1] = p1, state.xs[2] = p2, state.xs[3] = p3;
	state.xn = p6;
	new_record(p4, p5, {p0, p2}, {p1, p3});
	return 0;
}

EXPORT int TM_GetXSettings(double *p0, double *p1, double *p2, double *p3, double *p4, int *p5)
{
	*p0 = state.xs[0], *p1 = state.xs[1], *p2 = state.xs[2], *p3 = state.xs[3];
	*p4 = hypot(state.xs[2] - state.xs[0], state.xs[3] - state.xs[1]);
	*p5 = state.xn;
	return 0;
}
