using System.IO;
using ProDataIPC;
using Xunit;
using static ProDataIPC.ProCommands;

namespace ProDataServer.Tests
{
	// The editor's store is global in the process: each test uses typicals of its own.
	public class TemplateEditorTests
	{
		readonly ProDataServerModel model = new ProDataServerModel();

		(int Code, IPCCommand Reply) Call(ProCommands command, params object[] members) => Wire.Call(model, command, members);
		int Code(ProCommands command, params object[] members) => Call(command, members).Code;
		string Name() => Call(TE_TemplateName).Reply.GetString(0);

		[Fact]
		public void EditsATemplate()
		{
			Assert.Equal(0, Code(TE_TemplateEditor1, 1, 22, 100.0, "T100", 1, 0));
			Assert.Equal(22, Code(TE_m_roadwayIndex));
			Assert.Equal(1, Code(TE_m_finishedGradeType));
			Assert.Equal(1, Code(TE_InsertNode, 0, 0, 3.0, -0.06, "EP"));
			Assert.Equal(1, Code(TE_GetNodeCountForSide, 0));
			Assert.Equal(0, Code(TE_GetNodeIndexOnSide, 0, 3.0, -0.06));
			Assert.Equal(-1, Code(TE_GetNodeIndexOnSide, 0, 9.0, 9.0));
			Assert.Equal(1, Code(TE_CopySide, 0));
			Assert.Equal(1, Code(TE_GetNodeCountForSide, 1));
			Code(TE_SaveCutTieSlopes, 100.0, 2.0, 3.0, 4.0);
			var r = Call(TE_GetCutFillSlopes, 0.0, 0.0, 0.0, 0.0).Reply;
			Assert.Equal(new[] { 2.0, 3.0, 4.0, 4.0 }, new[] { r.GetDouble(0), r.GetDouble(1), r.GetDouble(2), r.GetDouble(3) });
			Code(TE_UpdateName, "Main");
			Assert.Equal("Main", Name());
			Assert.Equal(0, Code(TE_Reset));
			Assert.Equal(0, Code(TE_GetNodeCountForSide, 0) + Code(TE_GetNodeCountForSide, 1));
			Assert.Equal("T100", Name());
			Code(TE_InsertNode, 0, 0, 1.0, 0.0, "A");
			Code(TE_InsertNode, 0, 1, 2.0, 0.0, "B");
			Assert.Equal(1, Code(TE_DeleteNode, 0, 0));
			Assert.Equal(0, Code(TE_GetNodeIndexOnSide, 0, 2.0, 0.0));
			Code(TE_InsertNode, 1, 0, 1.0, 0.0, "C");
			Assert.Equal(0, Code(TE_DeleteNodes));
			Assert.Equal(0, Code(TE_GetNodeCountForSide, 0) + Code(TE_GetNodeCountForSide, 1));
			Assert.Equal(0, Code(TE_Dispose));

			Assert.Equal(0, Code(TE_TemplateEditor2, 1, 22, 50, 0, 0));
			Assert.Equal("T100", Name());
			Assert.Equal(0, Code(TE_DeleteTemplate));
			Assert.Equal(0, Code(TE_Dispose));
			Assert.Equal(0, Code(TE_GetFirstTemplateStation, 1, 22, 0.0, "", 0, 0));
		}

		[Fact]
		public void FindsTemplateStations()
		{
			foreach (var (station, name, fg) in new[] { (100.0, "A", 1), (200.0, "B", 1), (300.0, "C", 0) }) {
				Code(TE_TemplateEditor1, 1, 23, station, name, fg, 0);
				Code(TE_Dispose);
			}
			Assert.Equal(2, Code(TE_GetNumberOfFinishedGradeTemplates, 23));
			var (code, r) = Call(TE_GetFinishedGradeTemplateStation, 1, 23, 0.0, "", 1, 0);
			Assert.Equal((1, 200.0, "B"), (code, r.GetDouble(2), r.GetString(3)));
			(code, r) = Call(TE_GetFirstTemplateStation, 1, 23, 0.0, "", 0, 0);
			Assert.Equal((1, 100.0, "A"), (code, r.GetDouble(2), r.GetString(3)));
			(code, r) = Call(TE_GetNextTemplateStation, 1, 23, 100.0, 0.0, "", 0, 0);
			Assert.Equal((1, 200.0, "B"), (code, r.GetDouble(3), r.GetString(4)));
			Assert.Equal(0, Code(TE_GetNextTemplateStation, 1, 23, 300.0, 0.0, "", 0, 0));
			(code, r) = Call(TE_GetPreviousTemplateStation, 1, 23, 300.0, 0.0, "", 0, 0);
			Assert.Equal((1, 200.0, "B"), (code, r.GetDouble(3), r.GetString(4)));
			Assert.Equal(1, Code(TE_FinishedGradeTemplateExists, 1, 23, 200.0, 0, 0, 0));
			Assert.Equal(0, Code(TE_FinishedGradeTemplateExists, 1, 23, 250.0, 0, 0, 0));
		}

		[Fact]
		public void ExportsAndImportsATemplate()
		{
			DirectoryInfo dir = Directory.CreateTempSubdirectory();
			try {
				Assert.Equal(".tpl", Call(TE_m_templateFileExt).Reply.GetString(0));
				Code(TE_TemplateEditor1, 1, 24, 10.0, "T", 0, 0);
				Code(TE_InsertNode, 0, 0, 3.0, -0.06, "EP");
				Code(TE_InsertNode, 1, 0, 4.5, -0.08, "EP 2");
				Code(TE_SaveCutTieSlopes, 10.0, 2.0, 3.0, 0.1);
				Assert.Equal(1, Code(TE_ExportTemplate, Path.Combine(dir.FullName, "a"), "T", 10.0));
				Assert.True(File.Exists(Path.Combine(dir.FullName, "a.tpl")));
				Code(TE_Dispose);

				Code(TE_TemplateEditor1, 1, 24, 20.0, "X", 0, 0);
				Assert.Equal(1, Code(TE_ImportTemplate, Path.Combine(dir.FullName, "a.tpl"), "B"));
				Assert.Equal("B", Name());
				Assert.Equal((0, 0), (Code(TE_GetNodeIndexOnSide, 0, 3.0, -0.06), Code(TE_GetNodeIndexOnSide, 1, 4.5, -0.08)));
				Assert.Equal(2, Code(TE_GetNodeCountForSide, 0) + Code(TE_GetNodeCountForSide, 1));
				var r = Call(TE_GetCutFillSlopes, 0.0, 0.0, 0.0, 0.0).Reply;
				Assert.Equal(new[] { 2.0, 3.0, 0.1, 0.1 }, new[] { r.GetDouble(0), r.GetDouble(1), r.GetDouble(2), r.GetDouble(3) });
			}
			finally {
				dir.Delete(true);
			}
		}

		[Fact]
		public void WithNoEditorOpen_EditsFail()
		{
			Assert.Equal(-1, Code(TE_InsertNode, 0, 0, 3.0, -0.06, "EP"));
			Assert.Equal(-1, Code(TE_TemplateName));
			Assert.Equal(-1, Code(TE_GetCutFillSlopes, 0.0, 0.0, 0.0, 0.0));
			Assert.Equal(-1, Code(TE_Dispose));
		}

		[Fact]
		public void WithAnEditorOpen_NoSecondOpens()
		{
			Assert.Equal(0, Code(TE_TemplateEditor1, 1, 25, 100.0, "T100", 1, 0));
			Assert.Equal(-1, Code(TE_TemplateEditor1, 1, 25, 200.0, "T200", 1, 0));
			Assert.Equal(-1, Code(TE_TemplateEditor2, 1, 25, 50, 0, 0));
			Assert.Equal("T100", Name());
		}

		[Fact]
		public void IndicesOutOfRange_Fail()
		{
			Code(TE_TemplateEditor1, 1, 26, 100.0, "T", 1, 0);
			Assert.Equal(0, Code(TE_InsertNode, 0, 5, 3.0, -0.06, "EP"));
			Assert.Equal(0, Code(TE_DeleteNode, 0, 0));
			Assert.Equal(0, Code(TE_CopySide, 1));
			Assert.Equal(0, Code(TE_GetFinishedGradeTemplateStation, 1, 26, 0.0, "", 1, 0));
			Assert.Equal(0, Code(TE_GetNodeCountForSide, 0));
		}

		[Fact]
		public void AMissingFile_IsNotImported()
		{
			Code(TE_TemplateEditor1, 1, 27, 100.0, "T", 1, 0);
			Assert.Equal(0, Code(TE_ImportTemplate, Path.Combine(Path.GetTempPath(), "no-such-dir", "a.tpl"), "B"));
			Assert.Equal(0, Code(TE_ExportTemplate, Path.Combine(Path.GetTempPath(), "no-such-dir", "a"), "T", 10.0));
			Assert.Equal("T", Name());
		}
	}
}
