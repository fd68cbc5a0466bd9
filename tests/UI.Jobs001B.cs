using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace OverLayPrintMacro.Tests
{
	// Helpers of Jobs001B: file dialogs and message boxes under Mono, the PDF print queue, a private method of Form1.
	static partial class UI
	{
		public const string PdfDir = "/root/PDF";

		// Answers Mono's PrintDialog: picks the PDF queue in its printer list and presses OK.
		public static Action<Form> PrintPdf = f =>
		{
			ComboBox printer = All(f).OfType<ComboBox>().First(c => c.Items.Contains("PDF"));
			printer.SelectedItem = "PDF";
			Press("OK")(f);
		};

		// Answers an Open/Save file dialog (File picks the file-type list when the dialog has a filter):
		// types the full path into the file name box and confirms.
		public static Action<Form> FileName(string path)
		{
			return f =>
			{
				All(f).OfType<ComboBox>().First(x => x.GetType() == typeof(ComboBox) && x.DropDownStyle != ComboBoxStyle.DropDownList).Text = path;
				Buttons(f).First(b => b.Text == "Open" || b.Text == "Save").PerformClick();
			};
		}

		// Answers a message box whose text contains the words (Says reads child controls; Mono's message box
		// keeps its text in a field), then presses the button.
		public static Action<Form> Msg(string words, string button)
		{
			return f =>
			{
				string text = (string)f.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(f);
				if (!text.Contains(words)) throw new InvalidOperationException("message without '" + words + "': " + text);
				Press(button)(f);
			};
		}

		public static int PdfCount()
		{
			return Directory.Exists(PdfDir) ? Directory.GetFiles(PdfDir, "*.pdf").Length : 0;
		}

		// Waits until the queue has written `count` more PDFs than `before`; returns the newest.
		public static FileInfo WaitPdf(int before, int count = 1)
		{
			for (int i = 0; i < 300 && PdfCount() < before + count; i++) Thread.Sleep(100);
			if (PdfCount() < before + count) throw new InvalidOperationException("no new PDF in " + PdfDir);
			Thread.Sleep(500);
			return new DirectoryInfo(PdfDir).GetFiles("*.pdf").OrderBy(x => x.LastWriteTimeUtc).Last();
		}

		public static object Call(object o, string name, params object[] args)
		{
			try { return o.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic, null, args.Select(a => a.GetType()).ToArray(), null).Invoke(o, args); }
			catch (TargetInvocationException e) { throw e.InnerException; }
		}
	}
}
