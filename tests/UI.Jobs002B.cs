using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace OverLayPrintMacro.Tests
{
	static partial class UI
	{
		// Answers: Mono's Open/Save dialog; its first ComboBox is "Files of type", the file name box is the editable one.
		public static Action<Form> FileAt(string path)
		{
			return f =>
			{
				All(f).OfType<ComboBox>().First(x => x.GetType() == typeof(ComboBox) && x.DropDownStyle == ComboBoxStyle.DropDown).Text = path;
				Buttons(f).First(b => b.Text == "Open" || b.Text == "Save").PerformClick();
			};
		}

		// Answers: a message box whose text holds the words (Mono paints the text, so it is read from the form's field).
		public static Action<Form> Msg(string words, string button)
		{
			return f =>
			{
				string t = (string)f.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(f);
				if (!t.Contains(words)) throw new InvalidOperationException("message without '" + words + "': " + t);
				Press(button)(f);
			};
		}

		// Answers: Mono's PrintDialog; picks the CUPS queue "PDF" and presses OK.
		public static readonly Action<Form> Pdf = f =>
		{
			All(f).OfType<ComboBox>().First().SelectedItem = "PDF";
			Press("OK")(f);
		};

		// The PDF files printed since `before` (cups-pdf writes them to /root/PDF a moment later).
		public static string[] NewPdfs(string[] before, int count)
		{
			string[] now = null;
			for (int i = 0; i < 150; i++, Thread.Sleep(200))
				if ((now = Directory.GetFiles("/root/PDF", "*.pdf").Except(before).ToArray()).Length >= count) break;
			return now;
		}
	}
}
