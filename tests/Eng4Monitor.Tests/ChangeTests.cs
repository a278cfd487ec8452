using PrinoRix;
using Xunit;
using static Eng4Monitor.Tests.HsmsPeer;

namespace Eng4Monitor.Tests
{
	// 装置情報の変化通知 (101..113, F21): poll_msg_proc から変化クラスを経て一覧の履歴へ
	public class ChangeTests : IClassFixture<ProgramFixture>
	{
		private readonly ProgramFixture p;

		public ChangeTests(ProgramFixture p)
		{
			this.p = p;
		}

		[Fact]
		public void variable_change_notice_is_kept_after_init_end_for_a_known_id_only()
		{
			class_hist h = new class_hist();
			byte[] body = L(L(U4(8193), U1(4)));
			int n = h.get_hist_count(1);

			p.peer.send(102, 21, false, body);				// 初期化終了前: 捨てる
			p.peer.send(100, 1, false, new byte[0]);
			Assert.True(ProgramFixture.wait(() => control_info.init_flag != 0));
			Assert.Equal(n, h.get_hist_count(1));

			p.peer.send(102, 21, false, body);
			Assert.True(ProgramFixture.wait(() => h.get_hist_count(1) == n + 1));
			string[] row = new string[4];
			h.get_hist_data(1, (h.get_direction() == 0) ? n : 0, 4, row);
			Assert.Equal(new[] { "8193", "CONTROL_STATE", "4" }, new[] { row[1], row[2], row[3] });

			int ec = h.get_hist_count(0);
			p.peer.send(101, 21, false, L(L(U4(999), U4(1))));		// 知らない EC: 捨てる
			p.peer.send(102, 21, false, body);
			Assert.True(ProgramFixture.wait(() => h.get_hist_count(1) == n + 2));
			Assert.Equal(ec, h.get_hist_count(0));
		}
	}
}
