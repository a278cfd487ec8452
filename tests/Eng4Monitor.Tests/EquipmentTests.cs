using System;
using System.IO;
using System.Linq;
using PrinoRix;
using Xunit;
using static Eng4Monitor.Tests.HsmsPeer;

namespace Eng4Monitor.Tests
{
	// 装置情報のタブ (formCommon 0..12, formEngSys, formDshDr2): 変化通知 S101..S113 F21/F23/F25 と S99Fx
	public class EquipmentTests : IClassFixture<ProgramFixture>
	{
		private readonly ProgramFixture p;

		public EquipmentTests(ProgramFixture p)
		{
			this.p = p;
			if (control_info.init_flag == 0)
			{
				p.peer.send(100, 1, false, new byte[0]);
				Assert.True(ProgramFixture.wait(() => control_info.init_flag == 1));
			}
			class_control_constant.s100f1_flag = 0;
		}

		private static string[] hist(int hx)
		{
			class_hist h = new class_hist();
			int n = h.get_hist_count(hx);
			string[] r = new string[n];
			for (int i = 0; i < n; i++)
			{
				string[] b = new string[32];
				h.get_hist_data(hx, i, 32, b);
				r[i] = string.Join("\t", b.Skip(1).TakeWhile(x => !string.IsNullOrEmpty(x)));
			}
			return r;
		}

		// 変数 (EC/SV/DV): S10xF21 の ID と値がエンジンの変数に入り, 履歴の行になる; 知らない ID は捨てる
		[Fact]
		public void variable_notice_updates_the_engine_value_and_the_history()
		{
			p.peer.send(102, 21, false, L(L(U4(8193), U1(3))));
			p.peer.send(101, 21, false, L(L(U4(999), U4(1))));
			Assert.True(ProgramFixture.wait(() => hist(1).Contains("8193\tCONTROL_STATE\t3")));
			Assert.Empty(hist(0));
		}
	}
}
