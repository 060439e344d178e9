// Stand-in for the road-design engine (p3engvc.dll, PolySeg.dll, ConstMapUnmanagedLib).
// Not the real CAD engine: one small in-memory project and straight-segment geometry (see README).
// This header holds the state that the entries of every .cpp beside it share.
#pragma once
#include <cstdint>
#include <string>
#include <vector>
#include <map>

#define EXPORT extern "C" __attribute__((visibility("default")))

enum { ERR_NOFILE = 9, ERR_FCREATE = 14, ERR_NOLAYER = 22, ERR_INVALID = 74, ERR_STA_OFF_HAL = 148,
       ERR_BADFORMAT = 159, ERR_ROADS_NOTEMPLATE = 1107, ERR_ROADS_NOXLINES = 1109 };
enum { SEGMENT_LINE = 2, SEGMENT_ARC = 3, TM_PLINE = 3 };
const double MISSING = -9.99e27;

// The polyseg structures, field for field as PolysegAPIConstants (C#) reads them in place.
struct DPT3D { double x, y, z; };
struct RECT2D { double x1, y1, x2, y2; };
struct POLYSEG_NODE {
	int prev, next; DPT3D point; RECT2D minmax; uint32_t status; int index, ptnum;
	double station; void *xref, *curve; char *description;
};
struct POLYSEG_HEADER {
	int first, last, current; RECT2D minmax; int n;
	int16_t color, ltype, color_shade, chord_def; int32_t ivalue[7];
};
struct POLYSEG_SEGMENT {
	int chord_def, visible, segType, lr, hatype, dtype, vatype;
	int index_pt1, index_cp, index_pt2, ptnum_pt1, ptnum_cp, ptnum_pt2, ncps;
	DPT3D pt1, cp, pt2, cps1, cps2, cps3, cps4;
	double r1, r2, lc, sta1, sta2; int xref1, xref2; RECT2D minmax;
};

// The polyseg arena (polyseg_core.cpp): handles are the structs' addresses as int, below 2 GiB.
inline int handle_of(const void *p) { return (int)(intptr_t)p; }
inline POLYSEG_NODE *node_at(int h) { return (POLYSEG_NODE *)(intptr_t)h; }
POLYSEG_HEADER *ps_new();
void ps_free(POLYSEG_HEADER *h);
POLYSEG_HEADER *ps_get(int handle);                     // a live polyseg, or nullptr
POLYSEG_NODE *ps_node(POLYSEG_HEADER *h, int node);     // a node of h, or nullptr
POLYSEG_HEADER *ps_owner(int node);                     // the polyseg of a live node, or nullptr
// Inserts after `after` (nullptr: before the first node); the text is copied (nullptr: none).
POLYSEG_NODE *ps_insert(POLYSEG_HEADER *h, POLYSEG_NODE *after, DPT3D pt, int segType, int lr,
	bool visible, int index, int ptnum, const char *text);
POLYSEG_HEADER *ps_copy(POLYSEG_HEADER *h);
void ps_restation(POLYSEG_HEADER *h, double start);     // first node at start, the rest by plan length
inline POLYSEG_NODE *ps_first(POLYSEG_HEADER *h) { return h->first ? node_at(h->first) : nullptr; }
inline POLYSEG_NODE *ps_last(POLYSEG_HEADER *h) { return h->last ? node_at(h->last) : nullptr; }
inline POLYSEG_NODE *ps_next(POLYSEG_NODE *n) { return n->next ? node_at(n->next) : nullptr; }
// The segment a -> b (b null on a one-node polyseg) holding station s, its index and the fraction t;
// false when s is outside the polyseg's stations.
bool ps_locate(POLYSEG_HEADER *h, double s, int &seg, POLYSEG_NODE *&a, POLYSEG_NODE *&b, double &t);
DPT3D ps_lerp(const POLYSEG_NODE *a, const POLYSEG_NODE *b, double t);  // the point at fraction t of a -> b
inline int seg_type(const POLYSEG_NODE *n) { return n->status & 15; }
inline int seg_lr(const POLYSEG_NODE *n) { return (n->status >> 4) & 3; }
inline bool seg_visible(const POLYSEG_NODE *n) { return (n->status >> 6) & 1; }

// The project model that TM_ReadProject replaces and TM_WriteProject writes.
struct Record { int type = TM_PLINE, layer = 0, code = 0; std::string name; bool live = true;
	std::vector<double> xs, ys, heights; int closed = 0; double area = 0, direction = 0; };
struct Hal { std::string name; int layer = 0; double start = 0; POLYSEG_HEADER *ps = nullptr;
	std::vector<std::pair<double, double>> equations; };
struct Val { std::string name; int layer = 0; POLYSEG_HEADER *ps = nullptr; };
struct Road { std::string name; int hal = -1, val = -1, sbo = 0; };
struct Shape { double dx, dy; int type; };
struct Template { std::string name; double station = 0; std::vector<Shape> sides[2]; };
struct Roadway { int road = 0; std::string name; int layer = 0, site = 0; std::vector<Template> templates; };
struct Model {
	std::vector<std::string> layers{"0"}; int currentLayer = 0;
	std::map<std::string, int> intVars; std::map<std::string, std::string> stringVars;
	std::vector<Record> records;
	std::vector<Hal> hals; std::vector<Val> vals; std::vector<Road> roads;
	std::vector<Roadway> roadways;  // a roadway handle is its index here
};
extern Model model;
void model_clear(Model &m);  // frees its polysegs and leaves it empty of items (one layer "0")
// A name as the engine takes it: NUL-terminated, at most 16 characters (empty for a null pointer).
std::string name_of(const char *p);
// The first item of that name, or -1.
template <class T> int index_named(const std::vector<T> &items, const std::string &name)
{
	for (int i = 0; i < (int)items.size(); i++)
		if (items[i].name == name) return i;
	return -1;
}
inline int hal_named(const std::string &name) { return index_named(model.hals, name); }
inline int val_named(const std::string &name) { return index_named(model.vals, name); }
// Copies at most size - 1 bytes of s and a NUL into buf (nothing when buf is null or size < 1).
void put_name(char *buf, const std::string &s, int size = 17);
// project.cpp: a new polyline record through the points; its index.
int new_record(int layer, int code, const std::vector<double> &xs, const std::vector<double> &ys);
// roads.cpp: ends the open cross sections; TM_CloseProject calls it.
void roads_reset();
