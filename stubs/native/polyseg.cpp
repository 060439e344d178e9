// Stand-in for the polyseg, alignment entries of p3engvc.dll and for PolySeg.dll.
#include "engine.h"
#include <cmath>
#include <cstring>

// Plan direction from a to b as a unit vector; false when they share a plan position.
static bool unit_dir(const POLYSEG_NODE *a, const POLYSEG_NODE *b, double &ux, double &uy)
{
	double dx = b->point.x - a->point.x, dy = b->point.y - a->point.y, len = hypot(dx, dy);
	if (len == 0) return false;
	ux = dx / len;
	uy = dy / len;
	return true;
}

static double azimuth(const DPT3D &a, const DPT3D &b)
{
	double az = atan2(b.x - a.x, b.y - a.y);
	return az < 0 ? az + 2 * M_PI : az;
}

static Hal *hal_at(int i) { return i >= 0 && i < (int)model.hals.size() ? &model.hals[i] : nullptr; }
static Val *val_at(int i) { return i >= 0 && i < (int)model.vals.size() ? &model.vals[i] : nullptr; }

// ---- Polysegs ----

EXPORT int TM_NewPolyseg(int *p0)
{
	*p0 = handle_of(ps_new());
	return 0;
}

EXPORT int TM_CopyPolyseg(int p0, int *p1)
{
	POLYSEG_HEADER *h = ps_get(p0);
	if (!h) return ERR_INVALID;
	*p1 = handle_of(ps_copy(h));
	return 0;
}

EXPORT int TM_DeletePolyseg(int p0)
{
	POLYSEG_HEADER *h = ps_get(p0);
	if (!h) return ERR_INVALID;
	ps_free(h);
	return 0;
}

EXPORT int TM_PolysegHead(int p0, int *p1, int *p2)
{
	POLYSEG_HEADER *h = ps_get(p0);
	if (!h) return ERR_INVALID;
	*p1 = h->first;
	*p2 = h->last;
	return 0;
}

EXPORT int TM_PolysegNode(int p0, int *p1, int *p2, int *p3, int *p4, int *p5, int *p6, int *p7, int *p8,
	double *p9, double *p10, double *p11, double *p12)
{
	if (!ps_owner(p0)) return ERR_INVALID;
	POLYSEG_NODE *n = node_at(p0);
	*p1 = seg_type(n);
	*p2 = seg_lr(n);
	*p3 = seg_visible(n);
	*p4 = n->index;
	*p5 = n->ptnum;
	*p6 = (n->status >> 7) & 1;
	*p7 = n->prev;
	*p8 = n->next;
	*p9 = n->point.x;
	*p10 = n->point.y;
	*p11 = n->point.z;
	*p12 = n->station;
	return 0;
}

EXPORT int TM_GetPointPolyseg(int p0, int p1, int p2, double *p3, double *p4, double *p5, int *p6, int *p7,
	int *p8, int *p9, int *p10, int *p11, char *p12)
{
	POLYSEG_HEADER *h = ps_get(p0);
	POLYSEG_NODE *n = ps_node(h, p1);
	if (!n) return ERR_INVALID;
	int pos = 0;
	for (POLYSEG_NODE *m = ps_first(h); m != n; m = ps_next(m)) pos++;
	*p3 = n->point.x;
	*p4 = n->point.y;
	*p5 = n->point.z;
	*p6 = seg_type(n);
	*p7 = seg_lr(n);
	*p8 = seg_visible(n);
	*p9 = n->index;
	*p10 = n->ptnum;
	*p11 = pos;
	put_name(p12, n->description ? n->description : "", 255);
	return 0;
}

EXPORT int TM_GetHeaderPolyseg(int p0, double *p1, double *p2, double *p3, double *p4, double *p5, int *p6,
	int *p7, int *p8, int *p9, int *p10, int *p11)
{
	POLYSEG_HEADER *h = ps_get(p0);
	if (!h) return ERR_INVALID;
	int visible = 0, arcs = 0;
	for (POLYSEG_NODE *n = ps_first(h); n; n = ps_next(n)) {
		visible += seg_visible(n);
		arcs += seg_type(n) == SEGMENT_ARC;
	}
	if (h->first) {
		*p1 = ps_first(h)->station;
		*p2 = ps_last(h)->station;
		*p3 = *p2 - *p1;
		*p4 = *p5 = ps_first(h)->point.z;
		for (POLYSEG_NODE *n = ps_first(h); n; n = ps_next(n)) {
			*p4 = fmin(*p4, n->point.z);
			*p5 = fmax(*p5, n->point.z);
		}
	}
	*p6 = h->chord_def;
	*p7 = h->n;
	*p8 = visible;
	*p9 = arcs;
	return 0;
}

EXPORT int TM_InsertPointPolyseg(double p0, double p1, double p2, int p3, int p4, int p5, int p6, int p7,
	int p8, int p9, int p10, char *p11, int *p12, int *p13)
{
	POLYSEG_HEADER *h = ps_get(p3);
	POLYSEG_NODE *after = ps_node(h, p4);
	if (!h || (p4 && !after)) return ERR_INVALID;
	*p12 = handle_of(ps_insert(h, after, {p0, p1, p2}, SEGMENT_LINE, 0, true, 0, 0, nullptr));
	*p13 = 0;
	return 0;
}

EXPORT int TM_ComputePolysegRec(int p0, int p1, double p2, double *p3, double *p4, int *p5)
{
	POLYSEG_HEADER *h = ps_get(p0);
	if (!h) return ERR_INVALID;
	if (h->first) {
		// An alignment's polyseg answers in the alignment's stations.
		double start = 0;
		for (Hal &hal : model.hals)
			if (hal.ps == h) start = hal.start;
		*p3 = start + ps_first(h)->station;
		*p4 = start + ps_last(h)->station;
	}
	*p5 = handle_of(ps_copy(h));
	return 0;
}

EXPORT int TM_StationPolyseg(double p0, int p1, double *p2)
{
	POLYSEG_HEADER *h = ps_get(p1);
	if (!h) return ERR_INVALID;
	ps_restation(h, p0);
	if (h->last) *p2 = ps_last(h)->station;
	return 0;
}

EXPORT int TM_OffsetPolyseg(int p0, double p1, int *p2)
{
	POLYSEG_HEADER *h = ps_get(p0);
	if (!h) return ERR_INVALID;
	POLYSEG_HEADER *c = ps_copy(h);
	for (POLYSEG_NODE *n = ps_first(h), *m = ps_first(c); n; n = ps_next(n), m = ps_next(m)) {
		POLYSEG_NODE *prev = n->prev ? node_at(n->prev) : nullptr, *next = ps_next(n);
		double ux, uy;
		if (!(prev ? unit_dir(prev, n, ux, uy) : next && unit_dir(n, next, ux, uy))) continue;
		m->point.x += p1 * uy;
		m->point.y -= p1 * ux;
		m->minmax = {m->point.x, m->point.y, m->point.x, m->point.y};
	}
	if (c->first) ps_restation(c, ps_first(c)->station);
	*p2 = handle_of(c);
	return 0;
}

EXPORT int TM_LinearizePolyseg(int *p0, int p1, int p2)
{
	POLYSEG_HEADER *h = ps_get(p2);
	if (!h) return ERR_INVALID;
	for (POLYSEG_NODE *n = ps_first(h); n; n = ps_next(n))
		if (seg_type(n) == SEGMENT_ARC) n->status = (n->status & ~15u) | SEGMENT_LINE;
	return 0;
}

EXPORT int TM_PolysegToRec(int p0, int p1, int p2, int p3, int p4, int p5, int p6, int p7, int p8, int p9,
	int p10, int *p11)
{
	POLYSEG_HEADER *h = ps_get(p0);
	if (!h || !h->first || p4 < 0 || p4 >= (int)model.layers.size()) return ERR_INVALID;
	std::vector<double> xs, ys;
	for (POLYSEG_NODE *n = ps_first(h); n; n = ps_next(n)) {
		xs.push_back(n->point.x);
		ys.push_back(n->point.y);
	}
	*p11 = new_record(p4, 0, xs, ys);
	return 0;
}

EXPORT int TM_LocateStationOnPolyseg(int p0, double p1, int *p2, DPT3D *p3, double *p4, double *p5, double *p6)
{
	POLYSEG_HEADER *h = ps_get(p0);
	if (!h) return ERR_INVALID;
	int seg;
	POLYSEG_NODE *a, *b;
	double t, ux, uy;
	if (!ps_locate(h, p1, seg, a, b, t)) return ERR_STA_OFF_HAL;
	*p2 = seg;
	*p3 = ps_lerp(a, b, t);
	*p4 = p1;
	if (b && unit_dir(a, b, ux, uy)) {
		*p5 = ux;
		*p6 = uy;
	}
	return 0;
}

EXPORT int TM_ComputeGradeVal(int p0, double p1, int *p2, double *p3, double *p4)
{
	POLYSEG_HEADER *h = ps_get(p0);
	if (!h) return ERR_INVALID;
	int seg;
	POLYSEG_NODE *a, *b;
	double t;
	*p2 = ps_locate(h, p1, seg, a, b, t);
	if (!*p2) return 0;
	*p3 = ps_lerp(a, b, t).z;
	if (b && b->station > a->station) *p4 = (b->point.z - a->point.z) / (b->station - a->station);
	return 0;
}

// ---- Horizontal alignments ----

EXPORT int TM_SaveHal(double p0, int p1, char *p2, int *p3, int *p4)
{
	std::string name = name_of(p2);
	POLYSEG_HEADER *h = ps_get(*p3);
	if (name.empty() || hal_named(name) >= 0 || !h) return ERR_INVALID;
	Hal hal;
	hal.name = name;
	hal.layer = p1;
	hal.start = p0;
	hal.ps = ps_copy(h);
	ps_restation(hal.ps, 0);
	model.hals.push_back(hal);
	*p3 = (int)model.hals.size() - 1;
	*p4 = handle_of(hal.ps);
	return 0;
}

EXPORT int TM_EditHal(double p0, int p1, int p2, char *p3, int *p4)
{
	Hal *hal = hal_at(p2);
	std::string name = name_of(p3);
	int other = hal_named(name);
	if (!hal || name.empty() || (other >= 0 && other != p2)) return ERR_INVALID;
	hal->start = p0;
	hal->layer = p1;
	hal->name = name;
	*p4 = handle_of(hal->ps);
	return 0;
}

EXPORT int TM_GetHalIndex(char *p0, int *p1)
{
	int i = hal_named(name_of(p0));
	if (i < 0) return ERR_INVALID;
	*p1 = i;
	return 0;
}

EXPORT int TM_GetHal(int p0, double *p1, int *p2, int *p3, int *p4, char *p5)
{
	Hal *hal = hal_at(p0);
	if (!hal) return ERR_INVALID;
	*p1 = hal->start;
	*p2 = hal->layer;
	*p4 = handle_of(hal->ps);
	put_name(p5, hal->name);
	return 0;
}

EXPORT int TM_StationToLengthHal(double p0, int p1, int p2, double *p3)
{
	Hal *hal = hal_at(p2);
	if (!hal) return ERR_INVALID;
	double len = p0 - hal->start;
	if (!hal->ps->last || len < 0 || len > ps_last(hal->ps)->station) return ERR_STA_OFF_HAL;
	*p3 = len;
	return 0;
}

EXPORT int TM_LengthToStationHal(double p0, int p1, double *p2, int *p3)
{
	Hal *hal = hal_at(p1);
	if (!hal) return ERR_INVALID;
	int seg;
	POLYSEG_NODE *a, *b;
	double t;
	if (!ps_locate(hal->ps, p0, seg, a, b, t)) return ERR_STA_OFF_HAL;
	*p2 = hal->start + p0;
	*p3 = seg;
	return 0;
}

EXPORT int TM_LocatePointPolysegHal(double p0, double p1, int p2, double *p3, double *p4, int *p5)
{
	POLYSEG_HEADER *h = ps_get(p2);
	if (!h) return ERR_INVALID;
	double best = -1, sta = 0, off = 0;
	int seg = 0, i = 0;
	for (POLYSEG_NODE *a = ps_first(h), *b; a && (b = ps_next(a)); a = b, i++) {
		double dx = b->point.x - a->point.x, dy = b->point.y - a->point.y, l2 = dx * dx + dy * dy;
		double u = l2 > 0 ? ((p0 - a->point.x) * dx + (p1 - a->point.y) * dy) / l2 : 0;
		u = fmin(fmax(u, 0), 1);
		double fx = a->point.x + u * dx, fy = a->point.y + u * dy, d = hypot(p0 - fx, p1 - fy);
		if (best >= 0 && d >= best) continue;
		best = d;
		sta = a->station + u * (b->station - a->station);
		off = (p0 - fx) * dy - (p1 - fy) * dx < 0 ? -d : d;
		seg = i;
	}
	if (best < 0) return ERR_INVALID;
	*p3 = sta;
	*p4 = off;
	*p5 = seg;
	return 0;
}

EXPORT int TM_GetNumberEquations(int p0, int *p1)
{
	Hal *hal = hal_at(p0);
	if (!hal) return ERR_INVALID;
	*p1 = (int)hal->equations.size();
	return 0;
}

EXPORT int TM_GetStationEquation(int p0, int p1, double *p2, double *p3, int *p4)
{
	Hal *hal = hal_at(p0);
	if (!hal || p1 < 0 || p1 >= (int)hal->equations.size()) return ERR_INVALID;
	*p2 = hal->equations[p1].first;
	*p3 = hal->equations[p1].second;
	return 0;
}

// ---- Vertical alignments ----

EXPORT int TM_SaveVal(int p0, char *p1, int *p2, int *p3)
{
	std::string name = name_of(p1);
	POLYSEG_HEADER *h = ps_get(*p2);
	if (name.empty() || val_named(name) >= 0 || !h) return ERR_INVALID;
	Val val;
	val.name = name;
	val.layer = p0;
	val.ps = ps_copy(h);
	model.vals.push_back(val);
	*p2 = (int)model.vals.size() - 1;
	*p3 = handle_of(val.ps);
	return 0;
}

EXPORT int TM_EditVal(int p0, int p1, char *p2, int *p3)
{
	Val *val = val_at(p0);
	std::string name = name_of(p2);
	int other = val_named(name);
	if (!val || name.empty() || (other >= 0 && other != p0)) return ERR_INVALID;
	val->layer = p1;
	val->name = name;
	*p3 = handle_of(val->ps);
	return 0;
}

EXPORT int TM_GetValIndex(char *p0, int *p1)
{
	int i = val_named(name_of(p0));
	if (i < 0) return ERR_INVALID;
	*p1 = i;
	return 0;
}

EXPORT int TM_GetVal(int p0, int *p1, int *p2, char *p3)
{
	Val *val = val_at(p0);
	if (!val) return ERR_INVALID;
	*p1 = val->layer;
	*p2 = handle_of(val->ps);
	put_name(p3, val->name);
	return 0;
}

// ---- PolySeg.dll ----

EXPORT void *PSEG_InsertPointPolyseg(int p0, int p1, DPT3D *p2, int p3, int p4, int p5, int p6, int p7,
	const char *p8, int *p9)
{
	POLYSEG_HEADER *h = ps_get(p0);
	if (!h) { *p9 = ERR_INVALID; return nullptr; }
	*p9 = 0;
	return ps_insert(h, ps_last(h), *p2, p3, p4, p1 != 0, p5, p7, p8);
}

EXPORT void *PSEG_InsertArcPolyseg(int p0, int p1, int p2, DPT3D *p3, DPT3D *p4, int p5, int p6, int p7,
	int p8, int p9, int p10, const char *p11, int *p12)
{
	POLYSEG_HEADER *h = ps_get(p0);
	if (!h) { *p12 = ERR_INVALID; return nullptr; }
	POLYSEG_NODE *last = ps_last(h);
	if (!last || memcmp(&last->point, p3, sizeof(DPT3D)))
		ps_insert(h, last, *p3, SEGMENT_LINE, 0, p1 != 0, p6, p8, p11);
	*p12 = 0;
	return ps_insert(h, ps_last(h), *p4, SEGMENT_ARC, p5, p1 != 0, p6, p10, p11);
}

EXPORT int PSEG_InsertNodePolyseg(int p0, int p1, int p2, DPT3D *p3, int *p4)
{
	POLYSEG_HEADER *h = ps_get(p0);
	POLYSEG_NODE *after = ps_node(h, p1);
	if (!h || (p1 && !after)) { *p4 = ERR_INVALID; return 0; }
	*p4 = 0;
	return handle_of(ps_insert(h, after, *p3, p2, 0, true, 0, 0, nullptr));
}

EXPORT void *PSEG_FormSegmentPolyseg(int p0, int p1, int p2, int p3, int p4, DPT3D *p5, double *p6,
	double *p7, double *p8, int *p9)
{
	POLYSEG_NODE *n = ps_node(ps_get(p0), p1);
	if (!n) { *p9 = ERR_INVALID; return nullptr; }
	*p9 = 0;
	POLYSEG_NODE *next = ps_next(n);
	if (!next) return nullptr;
	*p5 = next->point;
	*p6 = hypot(next->point.x - n->point.x, next->point.y - n->point.y);
	*p7 = azimuth(n->point, next->point);
	*p8 = next->station;
	return next;
}

EXPORT int PSEG_GetSegmentPolyseg(int p0, int p1, POLYSEG_SEGMENT *p2)
{
	POLYSEG_NODE *a = ps_node(ps_get(p0), p1), *b = a ? ps_next(a) : nullptr;
	if (!b || !p2) return ERR_INVALID;
	p2->segType = seg_type(b);
	p2->visible = seg_visible(b);
	p2->lr = seg_lr(b);
	p2->pt1 = a->point;
	p2->pt2 = b->point;
	p2->sta1 = a->station;
	p2->sta2 = b->station;
	p2->index_pt1 = a->index;
	p2->index_pt2 = b->index;
	p2->ptnum_pt1 = a->ptnum;
	p2->ptnum_pt2 = b->ptnum;
	p2->minmax = {fmin(a->point.x, b->point.x), fmin(a->point.y, b->point.y),
		fmax(a->point.x, b->point.x), fmax(a->point.y, b->point.y)};
	return 0;
}

EXPORT int PSEG_AzimuthRateOfPolyseg(int p0, int p1, int p2, double *p3, double *p4, double *p5)
{
	POLYSEG_NODE *n = ps_node(ps_get(p0), p1);
	POLYSEG_NODE *prev = n && n->prev ? node_at(n->prev) : nullptr, *next = n ? ps_next(n) : nullptr;
	if (!prev && !next) return ERR_INVALID;
	double in = prev ? azimuth(prev->point, n->point) : azimuth(n->point, next->point);
	double out = next ? azimuth(n->point, next->point) : in;
	double rate = out - in;
	if (rate > M_PI) rate -= 2 * M_PI;
	if (rate <= -M_PI) rate += 2 * M_PI;
	*p3 = in;
	*p4 = out;
	*p5 = rate;
	return 0;
}
