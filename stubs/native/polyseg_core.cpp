// Stand-in for the engine's polyseg memory: an arena mapped below 2 GiB, so that the int handles
// that the C# code reads as addresses stay valid in a 64-bit process.
#include "engine.h"
#include <sys/mman.h>
#include <cmath>
#include <cstdlib>
#include <cstring>
#include <cstdio>
#include <set>
#include <unordered_map>

Model model;

static const size_t BLOCK = 128, ARENA = 256u << 20;
static char *arena, *arenaTop;
static std::vector<void *> freeBlocks;
static std::set<int> headers;
static std::unordered_map<int, POLYSEG_HEADER *> owner;  // node -> its polyseg

static void *alloc_block()
{
	static_assert(sizeof(POLYSEG_NODE) <= BLOCK && sizeof(POLYSEG_HEADER) <= BLOCK, "block size");
	if (!arena) {
		for (uintptr_t at = 0x10000000; at < 0x70000000 && !arena; at += 0x10000000) {
			void *p = mmap((void *)at, ARENA, PROT_READ | PROT_WRITE,
				MAP_PRIVATE | MAP_ANONYMOUS | MAP_FIXED_NOREPLACE, -1, 0);
			if (p == MAP_FAILED) continue;
			if ((uintptr_t)p + ARENA > 0x7fffffffu) { munmap(p, ARENA); continue; }
			arena = arenaTop = (char *)p;
		}
		if (!arena) { fprintf(stderr, "polyseg arena: no room below 2 GiB\n"); abort(); }
	}
	void *b;
	if (!freeBlocks.empty()) { b = freeBlocks.back(); freeBlocks.pop_back(); }
	else { if (arenaTop + BLOCK > arena + ARENA) abort(); b = arenaTop; arenaTop += BLOCK; }
	memset(b, 0, BLOCK);
	return b;
}

POLYSEG_HEADER *ps_new()
{
	POLYSEG_HEADER *h = (POLYSEG_HEADER *)alloc_block();
	headers.insert(handle_of(h));
	return h;
}

void ps_free(POLYSEG_HEADER *h)
{
	if (!h || !headers.erase(handle_of(h))) return;
	for (POLYSEG_NODE *n = ps_first(h), *next; n; n = next) {
		next = ps_next(n);
		owner.erase(handle_of(n));
		free(n->description);
		freeBlocks.push_back(n);
	}
	freeBlocks.push_back(h);
}

POLYSEG_HEADER *ps_get(int handle)
{
	return headers.count(handle) ? (POLYSEG_HEADER *)(intptr_t)handle : nullptr;
}

POLYSEG_NODE *ps_node(POLYSEG_HEADER *h, int node)
{
	auto it = owner.find(node);
	return h && it != owner.end() && it->second == h ? node_at(node) : nullptr;
}

POLYSEG_HEADER *ps_owner(int node)
{
	auto it = owner.find(node);
	return it == owner.end() ? nullptr : it->second;
}

POLYSEG_NODE *ps_insert(POLYSEG_HEADER *h, POLYSEG_NODE *after, DPT3D pt, int segType, int lr,
	bool visible, int index, int ptnum, const char *text)
{
	POLYSEG_NODE *n = (POLYSEG_NODE *)alloc_block();
	double start = h->first ? ps_first(h)->station : 0;
	n->point = pt;
	n->minmax = {pt.x, pt.y, pt.x, pt.y};
	n->status = (segType & 15) | ((lr & 3) << 4) | ((visible ? 1u : 0u) << 6);
	n->index = index;
	n->ptnum = ptnum;
	n->description = text ? strdup(text) : nullptr;
	n->prev = after ? handle_of(after) : 0;
	n->next = after ? after->next : h->first;
	if (n->next) node_at(n->next)->prev = handle_of(n); else h->last = handle_of(n);
	if (after) after->next = handle_of(n); else h->first = handle_of(n);
	h->n++;
	h->current = handle_of(n);
	owner[handle_of(n)] = h;
	ps_restation(h, start);
	return n;
}

POLYSEG_HEADER *ps_copy(POLYSEG_HEADER *h)
{
	POLYSEG_HEADER *c = ps_new();
	int16_t chord = h->chord_def;
	for (POLYSEG_NODE *n = ps_first(h); n; n = ps_next(n))
		ps_insert(c, ps_last(c), n->point, seg_type(n), seg_lr(n),
			seg_visible(n), n->index, n->ptnum, n->description)->status = n->status;
	c->chord_def = chord;
	if (h->first) ps_restation(c, ps_first(h)->station);
	return c;
}

void ps_restation(POLYSEG_HEADER *h, double start)
{
	double sta = start;
	POLYSEG_NODE *prev = nullptr;
	h->minmax = {0, 0, 0, 0};
	for (POLYSEG_NODE *n = ps_first(h); n; prev = n, n = ps_next(n)) {
		if (prev) sta += hypot(n->point.x - prev->point.x, n->point.y - prev->point.y);
		n->station = sta;
		RECT2D &m = h->minmax;
		if (!prev) m = {n->point.x, n->point.y, n->point.x, n->point.y};
		m = {fmin(m.x1, n->point.x), fmin(m.y1, n->point.y), fmax(m.x2, n->point.x), fmax(m.y2, n->point.y)};
	}
}

bool ps_locate(POLYSEG_HEADER *h, double s, int &seg, POLYSEG_NODE *&a, POLYSEG_NODE *&b, double &t)
{
	a = ps_first(h);
	if (!a || s < a->station || s > ps_last(h)->station) return false;
	seg = 0;
	b = ps_next(a);
	t = 0;
	while (b && s > b->station && b->next) { a = b; b = ps_next(b); seg++; }
	if (b && b->station > a->station) t = (s - a->station) / (b->station - a->station);
	return true;
}

DPT3D ps_lerp(const POLYSEG_NODE *a, const POLYSEG_NODE *b, double t)
{
	if (!b) return a->point;
	return {a->point.x + t * (b->point.x - a->point.x), a->point.y + t * (b->point.y - a->point.y),
		a->point.z + t * (b->point.z - a->point.z)};
}

void model_clear(Model &m)
{
	for (Hal &h : m.hals) ps_free(h.ps);
	for (Val &v : m.vals) ps_free(v.ps);
	m = Model();
}

std::string name_of(const char *p)
{
	return p ? std::string(p, strnlen(p, 16)) : std::string();
}

void put_name(char *buf, const std::string &s, int size)
{
	if (!buf || size < 1) return;
	size_t n = s.size() < (size_t)size - 1 ? s.size() : (size_t)size - 1;
	memcpy(buf, s.c_str(), n);
	buf[n] = 0;
}
