// Stand-in for ConstMapUnmanagedLib's template editor (CStringWrapper1, TemplateEditor): its own store.
#include "engine.h"
#include <algorithm>
#include <cmath>
#include <cstdio>
#include <memory>

struct CStringWrapper1 { std::u16string text; };
struct EdNode { double h, v; std::u16string name; };
struct EdTemplate {
	int project = 0, typical = 0; double station = 0; std::u16string name; bool finishedGrade = false;
	std::vector<EdNode> sides[2]; double cut = 0, fill = 0, coo = 0, fillCoo = 0;
};
struct TemplateEditor { std::shared_ptr<EdTemplate> t; EdTemplate saved; };

typedef void (*ExceptionCallback)(const char *);
static ExceptionCallback callbacks[6];
static std::vector<std::shared_ptr<EdTemplate>> store;
static int roadwayIndex, finishedGradeType;
static CStringWrapper1 fileExt{u".tpl"};

static std::u16string u16(const char16_t *s)
{
	return s ? std::u16string(s) : std::u16string();
}

static std::string to_utf8(const std::u16string &s)
{
	std::string r;
	for (size_t i = 0; i < s.size(); i++) {
		uint32_t c = s[i];
		if (c >= 0xd800 && c < 0xdc00 && i + 1 < s.size()) c = 0x10000 + ((c - 0xd800) << 10) + (s[++i] - 0xdc00);
		static const unsigned lead[] = {0, 0xc0, 0xe0, 0xf0};
		int more = c < 0x80 ? 0 : c < 0x800 ? 1 : c < 0x10000 ? 2 : 3;
		r += (char)(lead[more] | c >> 6 * more);
		while (more--) r += (char)(0x80 | (c >> 6 * more & 63));
	}
	return r;
}

static std::u16string from_utf8(const std::string &s)
{
	std::u16string r;
	for (size_t i = 0; i < s.size();) {
		unsigned char b = s[i];
		int more = b >= 0xf0 ? 3 : b >= 0xe0 ? 2 : b >= 0xc0 ? 1 : 0;
		uint32_t c = more ? b & (0x3f >> more) : b;
		for (i++; more-- && i < s.size(); i++) c = c << 6 | (s[i] & 63);
		if (c >= 0x10000) { r += (char16_t)(0xd800 + ((c - 0x10000) >> 10)); r += (char16_t)(0xdc00 + (c & 0x3ff)); }
		else r += (char16_t)c;
	}
	return r;
}

// The templates of (project, typical), by station; only finished-grade ones when fgOnly.
static std::vector<std::shared_ptr<EdTemplate>> templates_of(int project, int typical, bool fgOnly)
{
	std::vector<std::shared_ptr<EdTemplate>> r;
	for (auto &t : store)
		if (t->project == project && t->typical == typical && (!fgOnly || t->finishedGrade)) r.push_back(t);
	std::stable_sort(r.begin(), r.end(), [](auto &a, auto &b) { return a->station < b->station; });
	return r;
}

static std::shared_ptr<EdTemplate> add_template(int project, int typical, double station, std::u16string name, bool fg)
{
	std::shared_ptr<EdTemplate> t(new EdTemplate());
	t->project = project; t->typical = typical; t->station = station; t->name = name; t->finishedGrade = fg;
	store.push_back(t);
	return t;
}

static TemplateEditor *open_editor(std::shared_ptr<EdTemplate> t)
{
	return new TemplateEditor{t, *t};
}

static int found(const std::shared_ptr<EdTemplate> &t, double *station, CStringWrapper1 *name)
{
	if (!t) return 0;
	*station = t->station;
	if (name) name->text = t->name;
	return 1;
}

EXPORT void SWIGRegisterExceptionCallbacks_SCS900DxfUnmanagedLib(ExceptionCallback p0, ExceptionCallback p1,
	ExceptionCallback p2, ExceptionCallback p3, ExceptionCallback p4, ExceptionCallback p5)
{
	ExceptionCallback c[6] = {p0, p1, p2, p3, p4, p5};
	std::copy(c, c + 6, callbacks);
}

EXPORT CStringWrapper1 *CSharp_new_CStringWrapper1__SWIG_0() { return new CStringWrapper1(); }
EXPORT CStringWrapper1 *CSharp_new_CStringWrapper1__SWIG_1(const char16_t *p0) { return new CStringWrapper1{u16(p0)}; }
EXPORT void CSharp_delete_CStringWrapper1(CStringWrapper1 *p0) { delete p0; }
EXPORT const char16_t *CSharp_CStringWrapper1_GetText(CStringWrapper1 *p0) { return p0->text.c_str(); }
EXPORT void CSharp_CStringWrapper1_SetText(CStringWrapper1 *p0, const char16_t *p1) { p0->text = u16(p1); }

EXPORT TemplateEditor *CSharp_new_TemplateEditor__SWIG_0(int p0, int p1, double p2, CStringWrapper1 *p3, int p4, int p5)
{
	std::shared_ptr<EdTemplate> t;
	for (auto &s : store)
		if (s->project == p0 && s->typical == p1 && fabs(s->station - p2) <= 0.001) { t = s; break; }
	if (!t) t = add_template(p0, p1, p2, p3 ? p3->text : std::u16string(), p4 != 0);
	roadwayIndex = p1;
	finishedGradeType = p4;
	return open_editor(t);
}

EXPORT TemplateEditor *CSharp_new_TemplateEditor__SWIG_1(int p0, int p1, int p2, int p3, int p4)
{
	auto list = templates_of(p0, p1, false);
	return open_editor(p3 >= 0 && p3 < (int)list.size() ? list[p3] : add_template(p0, p1, p2, u"", false));
}

EXPORT void CSharp_delete_TemplateEditor(TemplateEditor *p0) { delete p0; }

EXPORT int CSharp_TemplateEditor_GetNumberOfFinishedGradeTemplates(int p0)
{
	int n = 0;
	for (auto &t : store) n += t->typical == p0 && t->finishedGrade;
	return n;
}

EXPORT int32_t CSharp_TemplateEditor_GetFinishedGradeTemplateStation(int p0, int p1, double *p2, CStringWrapper1 *p3,
	int p4, int p5)
{
	auto list = templates_of(p0, p1, true);
	return found(p4 >= 0 && p4 < (int)list.size() ? list[p4] : nullptr, p2, p3);
}

EXPORT int32_t CSharp_TemplateEditor_GetFirstTemplateStation(int p0, int p1, double *p2, CStringWrapper1 *p3, int p4,
	int p5)
{
	auto list = templates_of(p0, p1, p5 != 0);
	return found(list.empty() ? nullptr : list.front(), p2, p3);
}

EXPORT int32_t CSharp_TemplateEditor_GetNextTemplateStation(int p0, int p1, double p2, double *p3, CStringWrapper1 *p4,
	int p5, int p6)
{
	for (auto &t : templates_of(p0, p1, p5 != 0))
		if (t->station > p2) return found(t, p3, p4);
	return 0;
}

EXPORT int32_t CSharp_TemplateEditor_GetPreviousTemplateStation(int p0, int p1, double p2, double *p3,
	CStringWrapper1 *p4, int p5, int p6)
{
	auto list = templates_of(p0, p1, p5 != 0);
	for (auto it = list.rbegin(); it != list.rend(); ++it)
		if ((*it)->station < p2) return found(*it, p3, p4);
	return 0;
}

EXPORT int CSharp_TemplateEditor_FinishedGradeTemplateExists(int p0, int p1, double p2, int p3, int p4, int p5)
{
	for (auto &t : templates_of(p0, p1, true))
		if (fabs(t->station - p2) <= 0.001) return 1;
	return 0;
}

EXPORT int32_t CSharp_TemplateEditor_InsertNode(TemplateEditor *p0, int p1, int p2, double p3, double p4,
	CStringWrapper1 *p5)
{
	if (p1 < 0 || p1 > 1 || p2 < 0 || p2 > (int)p0->t->sides[p1].size()) return 0;
	auto &side = p0->t->sides[p1];
	side.insert(side.begin() + p2, EdNode{p3, p4, p5 ? p5->text : std::u16string()});
	return 1;
}

EXPORT int32_t CSharp_TemplateEditor_DeleteNode(TemplateEditor *p0, int p1, int p2)
{
	if (p1 < 0 || p1 > 1 || p2 < 0 || p2 >= (int)p0->t->sides[p1].size()) return 0;
	p0->t->sides[p1].erase(p0->t->sides[p1].begin() + p2);
	return 1;
}

EXPORT void CSharp_TemplateEditor_DeleteTemplate(TemplateEditor *p0)
{
	store.erase(std::remove(store.begin(), store.end(), p0->t), store.end());
}

EXPORT void CSharp_TemplateEditor_DeleteNodes(TemplateEditor *p0)
{
	p0->t->sides[0].clear();
	p0->t->sides[1].clear();
}

EXPORT void CSharp_TemplateEditor_Reset(TemplateEditor *p0) { *p0->t = p0->saved; }

EXPORT int32_t CSharp_TemplateEditor_CopySide(TemplateEditor *p0, int p1)
{
	if (p1 < 0 || p1 > 1 || p0->t->sides[p1].empty()) return 0;
	p0->t->sides[1 - p1] = p0->t->sides[p1];
	return 1;
}

EXPORT void CSharp_TemplateEditor_GetCutFillSlopes(TemplateEditor *p0, double *p1, double *p2, double *p3, double *p4)
{
	*p1 = p0->t->cut; *p2 = p0->t->fill; *p3 = p0->t->coo; *p4 = p0->t->fillCoo;
}

EXPORT void CSharp_TemplateEditor_SaveCutTieSlopes(TemplateEditor *p0, double p1, double p2, double p3, double p4)
{
	p0->t->cut = p2; p0->t->fill = p3; p0->t->coo = p4; p0->t->fillCoo = p4;
}

EXPORT int CSharp_get_TemplateEditor_m_roadwayIndex() { return roadwayIndex; }
EXPORT int CSharp_get_TemplateEditor_m_finishedGradeType() { return finishedGradeType; }
EXPORT CStringWrapper1 *CSharp_get_TemplateEditor_m_templateFileExt() { return &fileExt; }

// The file: "name NAME", "slopes CUT FILL COO FILLCOO", then "node SIDE H V NAME" per node; UTF-8.
EXPORT int32_t CSharp_TemplateEditor_ExportTemplate(TemplateEditor *p0, const char16_t *p1, const char16_t *p2,
	double p3)
{
	std::string path = to_utf8(u16(p1));
	size_t base = path.find_last_of("/\\");
	if (path.find('.', base == std::string::npos ? 0 : base) == std::string::npos) path += to_utf8(fileExt.text);
	FILE *f = fopen(path.c_str(), "w");
	if (!f) return 0;
	const EdTemplate &t = *p0->t;
	fprintf(f, "name %s\nslopes %.17g %.17g %.17g %.17g\n", to_utf8(u16(p2)).c_str(), t.cut, t.fill, t.coo, t.fillCoo);
	for (int s = 0; s < 2; s++)
		for (const EdNode &n : t.sides[s]) fprintf(f, "node %d %.17g %.17g %s\n", s, n.h, n.v, to_utf8(n.name).c_str());
	return fclose(f) == 0;
}

EXPORT int32_t CSharp_TemplateEditor_ImportTemplate(TemplateEditor *p0, const char16_t *p1, const char16_t *p2)
{
	FILE *f = fopen(to_utf8(u16(p1)).c_str(), "r");
	if (!f) return 0;
	EdTemplate t = *p0->t;
	t.sides[0].clear();
	t.sides[1].clear();
	bool ok = true;
	char line[4096];
	while (ok && fgets(line, sizeof line, f)) {
		std::string s(line);
		s.erase(s.find_last_not_of("\r\n") + 1);
		int side, at = 0;
		double h, v;
		if (s.empty() || s.compare(0, 5, "name ") == 0) continue;
		if (sscanf(s.c_str(), "slopes %lf %lf %lf %lf", &t.cut, &t.fill, &t.coo, &t.fillCoo) == 4) continue;
		ok = sscanf(s.c_str(), "node %d %lf %lf%n", &side, &h, &v, &at) == 3 && at > 0 && side >= 0 && side <= 1;
		if (ok) t.sides[side].push_back(EdNode{h, v, from_utf8(s.substr(std::min(s.size(), (size_t)at + 1)))});
	}
	ok = ok && !ferror(f);
	fclose(f);
	if (!ok) return 0;
	t.name = u16(p2);
	*p0->t = t;
	return 1;
}

EXPORT void CSharp_TemplateEditor_UpdateName(TemplateEditor *p0, CStringWrapper1 *p1)
{
	p0->t->name = p1 ? p1->text : std::u16string();
}

EXPORT CStringWrapper1 *CSharp_TemplateEditor_TemplateName(TemplateEditor *p0) { return new CStringWrapper1{p0->t->name}; }

EXPORT int CSharp_TemplateEditor_GetNodeIndexOnSide(TemplateEditor *p0, int p1, double p2, double p3)
{
	if (p1 < 0 || p1 > 1) return -1;
	const auto &side = p0->t->sides[p1];
	for (size_t i = 0; i < side.size(); i++)
		if (fabs(side[i].h - p2) <= 0.001 && fabs(side[i].v - p3) <= 0.001) return (int)i;
	return -1;
}

EXPORT int CSharp_TemplateEditor_GetNodeCountForSide(TemplateEditor *p0, int p1)
{
	return p1 < 0 || p1 > 1 ? 0 : (int)p0->t->sides[p1].size();
}
