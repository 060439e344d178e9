using System;
using System.IO.Pipes;
using System.Threading;
using Brimeto.SCS900.Data.ProData;
using Brimeto.SCS900.Data.ProData.TMFormatUnits;
using ProDataIPC;
using Xunit;

namespace ProDataServer.Tests
{
	public class IpcTests
	{
		static (int Code, IPCCommand Reply, int Length) Send(NamedPipeClientStream pipe, ProCommands command, params object[] members)
		{
			Program.WriteFrame(pipe, Wire.Request(command, members));
			byte[] reply = Program.ReadFrame(pipe);
			if (reply.Length == 0)
				return (0, null, 0);
			var (code, r) = Wire.Read(command, reply);
			return (code, r, reply.Length);
		}

		[Fact]
		public void ServerAnswersOverThePipeUntilExit()
		{
			string name = "ProDataTest" + Guid.NewGuid().ToString("N");
			Thread server = new Thread(() => Program.Main(new[] { name }));
			server.Start();

			using (var first = new NamedPipeClientStream(".", name, PipeDirection.InOut))
			{
				first.Connect(10000);
				Assert.Equal(1, Send(first, ProCommands.Initialize).Code);
				Assert.Equal(0, Send(first, (ProCommands)999, 5).Length);
				var created = Send(first, ProCommands.TM_ContextCreate, 0);
				Assert.Equal(0, created.Code);
				var second = Send(first, ProCommands.TM_ContextCreate, 0);
				Assert.Equal(created.Reply.GetInt(0) + 1, second.Reply.GetInt(0));
				Assert.Equal(0, Send(first, ProCommands.TM_ContextDestroy, second.Reply.GetInt(0)).Code);
				Assert.Equal(TMErrors.TCADD_ERR_INVALID_ENTRY, Send(first, ProCommands.TM_ContextDestroy, second.Reply.GetInt(0)).Code);
			}
			using (var next = new NamedPipeClientStream(".", name, PipeDirection.InOut))
			{
				next.Connect(10000);
				Assert.Equal(1, Send(next, ProCommands.Exit).Code);
				Assert.True(server.Join(10000));
			}
		}

		[Fact]
		public void EveryMemberKindRoundTrips()
		{
			var node = new PolysegAPIConstants.POLYSEG_NODE { next = 7, station = 12.5 };
			var header = new PolysegAPIConstants.POLYSEG_HEADER { n = 3, ivalue = new int[7] };
			var segment = new PolysegAPIConstants.POLYSEG_SEGMENT { segType = 2, sta2 = 4.5 };
			var point = new PRO_XSECTION_POINT(1, 2, 3, Wire.Name("EP"), 10, 1);
			var xsegments = new[] { new PRO_XSECTION_SEGMENT { Point1 = point, Point2 = point } };
			var polyline = new PRO_XSECTION_POLYLINE(new PRO_XSECTION_POLYLINE_INTERNAL(point, 4));
			var segments = new[] { new PRO_SEGMENT { Point2 = new PRO_POINT { Station = 9 } } };
			byte[] bytes = Wire.Request(ProCommands.Initialize, 5, 2.5, (sbyte)-3, true, "Straße", "", new byte[] { 1, 2 },
				new double[0], new[] { 4, 5 }, new[] { new PRO_LOCATION { X = 1, Z = 3 } }, segments, xsegments,
				new[] { polyline }, node, header, segment);

			var r = new IPCCommand((int)ProCommands.Initialize, bytes);
			Assert.Equal(5, r.GetInt(0));
			Assert.Equal(2.5, r.GetDouble(1));
			Assert.Equal(-3, r.GetSbyte(2));
			Assert.True(r.GetBool(3));
			Assert.Equal("Straße", r.GetString(4));
			Assert.Equal("", r.GetString(5));
			Assert.Equal(new byte[] { 1, 2 }, r.GetByteArray(6));
			Assert.Empty(r.GetDoubleArray(7));
			Assert.Equal(new[] { 4, 5 }, r.GetIntArray(8));
			Assert.Equal(3, r.GetLocationArray(9)[0].Z);
			Assert.Equal(12.5, r.GetPolysegNode(13).station);
			Assert.Equal(7, r.GetPolysegNode(13).next);
			Assert.Equal(3, r.GetPolysegHeader(14).n);
			Assert.Equal(bytes, r.OutputToClient((int)ProCommands.Initialize));
			var none = new[] { new ProMemberType(ProMemberTypes.ByteArray, typeof(byte[]), null) };
			Assert.Equal(Wire.Request(ProCommands.Initialize, new byte[0]), ProDataBase.OutputToBytes((int)ProCommands.Initialize, none));
		}

		[Fact]
		public void TruncatedRequestIsRefused()
		{
			byte[] bytes = Wire.Request(ProCommands.Initialize, new double[] { 1, 2 });
			Assert.Throws<ArgumentException>(() => new IPCCommand(0, bytes[..^1]));
			Assert.Throws<ArgumentException>(() => new IPCCommand(0, bytes[..6]));
		}

		[Fact]
		public void SetAtTheMemberCountAppends()
		{
			var cmd = new IPCCommand(0, Wire.Request(ProCommands.Initialize, 1));
			cmd.SetInt(0, 2);
			cmd.SetDouble(1, 3.5);
			cmd.SetPolysegNode(2, null);
			var r = new IPCCommand(0, cmd.OutputToClient(-1));
			Assert.Equal(2, r.GetInt(0));
			Assert.Equal(3.5, r.GetDouble(1));
			Assert.Equal(0, r.GetPolysegNode(2).next);
			Assert.Throws<ArgumentOutOfRangeException>(() => cmd.SetInt(5, 1));
		}

		[Fact]
		public void TpUnitsConvertAndKeepTheMissingValue()
		{
			Assert.Equal(10 / 0.3048, TpUnitsApi.MetersToTpUnits(10, LinearType.UNITS_INT_FEET), 9);
			Assert.Equal(3937.0 / 1200, TpUnitsApi.MetersToTpUnits(1, LinearType.UNITS_USSURVEY_FEET), 9);
			Assert.Equal(7, TpUnitsApi.MetersToTpUnits(7, LinearType.UNITS_METERS));
			Assert.Equal(0.3048, TpUnitsApi.TpUnitsToMeters(1, LinearType.UNITS_INT_FEET_INCHES), 12);
			Assert.Equal(1200.0 / 3937, TpUnitsApi.TpUnitsToMeters(1, LinearType.UNITS_US_FEET_INCHES), 12);
			Assert.Equal(-9.99e29, TpUnitsApi.MetersToTpUnits(-9.99e27, LinearType.UNITS_INT_FEET));
			Assert.Equal(-9.99e27, TpUnitsApi.TpUnitsToMeters(-9.99e29, LinearType.UNITS_INT_FEET));
		}
	}
}
