extern alias p2;
using System.Windows.Forms;
using Xunit;

namespace OverLayPrintMacro.Tests
{
	public class SmokeTests
	{
		[Fact]
		public void Both_programs_start()
		{
			var f1 = UI.Start(() => new OverLayPrintMacro.Form1());
			Assert.NotNull(UI.Get<Control>(f1, "flex"));
			f1.Dispose();
			var f2 = UI.Start(() => new p2::OverLayPrintMacro1440.Form1());
			Assert.NotNull(UI.Get<Control>(f2, "flex"));
			f2.Dispose();
		}
	}
}
