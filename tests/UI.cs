using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace OverLayPrintMacro.Tests
{
	// Drives a program's main window as a user would: starts Form1 as Program.Main does, clicks by control name,
	// holds Shift, and answers each window the click opens (message boxes, dialogs, file dialogs) in order.
	static partial class UI
	{
		public static T Start<T>(Func<T> make) where T : Form
		{
			T f = make();
			f.Show();
			Pump();
			return f;
		}

		public static void Pump()
		{
			for (int i = 0; i < 10; i++) Application.DoEvents();
		}

		public static T Get<T>(Control root, string name) where T : Control
		{
			Control[] found = root.Controls.Find(name, true);
			if (found.Length == 0) throw new ArgumentException("no control " + name + " in " + root.Name);
			return (T)found[0];
		}

		public static object Field(object o, string name)
		{
			return o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(o);
		}

		public static void SetField(object o, string name, object value)
		{
			o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).SetValue(o, value);
		}

		public static object Call(object o, string name, params object[] args)
		{
			MethodInfo m = o.GetType().GetMethods(BindingFlags.Instance | BindingFlags.NonPublic).First(x => x.Name == name && x.GetParameters().Length == args.Length);
			try { return m.Invoke(o, args); }
			catch (TargetInvocationException e) { throw e.InnerException; }
		}

		// What a job produced: the document, its body objects and the listRender rows of a program's Form1.
		public static C1.C1Preview.C1PrintDocument Doc(Form f) { return (C1.C1Preview.C1PrintDocument)Field(f, "c1PrintDocument1"); }
		public static List<C1.C1Preview.RenderObject> Items(Form f) { return Doc(f).Body.Children; }
		public static List<string> Rows(Form f) { return (List<string>)Field(f, "listRender"); }

		// The box (mm) around what the preview pane shows between x1,y1 and x2,y2 (mm): its dark pixels, or the ones `ink` picks.
		public static double[] Ink(Form f, double x1, double y1, double x2, double y2, Func<System.Drawing.Color, bool> ink = null)
		{
			var pane = ((C1.Win.C1Preview.C1PrintPreviewControl)Field(f, "c1PrintPreviewControl1")).PreviewPane;
			Func<double, double, System.Drawing.Point> px = (x, y) => pane.DocumentToClient(0, new System.Drawing.PointF((float)(x * pane.DpiX / 25.4), (float)(y * pane.DpiY / 25.4)));
			System.Drawing.Point a = px(x1, y1), b = px(x2, y2);
			int[] r = { int.MaxValue, int.MaxValue, -1, -1 };
			using (var bmp = new System.Drawing.Bitmap(pane.Width, pane.Height))
			{
				pane.DrawToBitmap(bmp, new System.Drawing.Rectangle(0, 0, bmp.Width, bmp.Height));
				for (int y = a.Y; y < b.Y; y++)
					for (int x = a.X; x < b.X; x++)
						if ((ink ?? (c => c.GetBrightness() < 0.5f))(bmp.GetPixel(x, y))) r = new[] { Math.Min(r[0], x), Math.Min(r[1], y), Math.Max(r[2], x + 1), Math.Max(r[3], y + 1) };
			}
			if (r[2] < 0) return null;
			int page;
			System.Drawing.PointF p1, p2;
			pane.ClientToDocument(new System.Drawing.Point(r[0], r[1]), out page, out p1);
			pane.ClientToDocument(new System.Drawing.Point(r[2], r[3]), out page, out p2);
			return new[] { p1.X * 25.4 / pane.DpiX, p1.Y * 25.4 / pane.DpiY, p2.X * 25.4 / pane.DpiX, p2.Y * 25.4 / pane.DpiY };
		}

		// Where text drawn upright with the ink box `up` goes at an angle (counterclockwise): 90, 180 and 270 fill the
		// box x1,y1,x2,y2 from a corner, other angles turn about its centre.
		public static double[] Turned(double[] up, double[] box, double angle)
		{
			bool side = angle == 90 || angle == 270;
			double w = side ? box[3] - box[1] : box[2] - box[0], h = side ? box[2] - box[0] : box[3] - box[1];
			double c = Math.Cos(angle * Math.PI / 180), s = Math.Sin(angle * Math.PI / 180);
			var p = new[] { up[0], up[2] }.SelectMany(x => new[] { up[1], up[3] }, (x, y) => new { u = x - box[0] - w / 2, v = y - box[1] - h / 2 })
				.Select(q => new[] { (box[0] + box[2]) / 2 + q.u * c + q.v * s, (box[1] + box[3]) / 2 - q.u * s + q.v * c }).ToList();
			return new[] { p.Min(q => q[0]), p.Min(q => q[1]), p.Max(q => q[0]), p.Max(q => q[1]) };
		}

		// Two ink boxes (mm) agree to `mm`.
		public static void Near(double[] want, double[] got, double mm)
		{
			Xunit.Assert.True(got != null && want.Zip(got, (a, b) => Math.Abs(a - b)).Max() <= mm, string.Join(", ", want.Select(v => v.ToString("0.0"))) + " <> " + (got == null ? "nothing" : string.Join(", ", got.Select(v => v.ToString("0.0")))));
		}

		// Whether both red lines of the working box's start cross run through pointStart.
		public static bool StartCross(Form f)
		{
			System.Drawing.Point p = (System.Drawing.Point)Field(f, "pointStart");
			var b = (System.Drawing.Bitmap)Get<PictureBox>(f, "pictureBox1").Image;
			return b.GetPixel(p.X, 1).ToArgb() == System.Drawing.Color.Red.ToArgb() && b.GetPixel(1, p.Y).ToArgb() == System.Drawing.Color.Red.ToArgb();
		}

		// The working box, typed into the four spinners (X1, Y1, X2, Y2 in mm).
		public static void Box(Form f, decimal x1, decimal y1, decimal x2, decimal y2)
		{
			decimal[] v = { x1, y1, x2, y2 };
			for (int i = 0; i < 4; i++) Get<NumericUpDown>(f, "numericUpDown" + (i + 1)).Value = v[i];
		}

		// An object's X, Y, Width and Height in mm, to 0.01 mm.
		public static void At(C1.C1Preview.RenderObject o, double x, double y, double w, double h)
		{
			Xunit.Assert.Equal(new[] { x, y, w, h }, new[] { o.X.Value, o.Y.Value, o.Width.Value, o.Height.Value }.Select(v => Math.Round(v, 2)).ToArray());
		}

		// A mouse press on a control, as Windows Forms raises it (Shift held when asked).
		public static void Mouse(Control c, MouseButtons b, System.Drawing.Point p, bool shift)
		{
			Shift(shift);
			try { c.GetType().GetMethod("OnMouseDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(c, new object[] { new MouseEventArgs(b, 1, p.X, p.Y, 0) }); }
			finally { Shift(false); }
		}

		// Mono's X11 driver reads Control.ModifierKeys from its key state table.
		public static void Shift(bool down)
		{
			Assembly swf = typeof(Form).Assembly;
			object driver = swf.GetType("System.Windows.Forms.XplatUI").GetField("driver", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
			object keyboard = driver.GetType().GetField("Keyboard", BindingFlags.Static | BindingFlags.Instance | BindingFlags.NonPublic).GetValue(driver);
			byte[] table = (byte[])keyboard.GetType().GetField("key_state_table", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(keyboard);
			table[0x10] = (byte)(down ? 0x80 : 0);
		}

		// Clicks the named control (Shift held when asked); each answer gets the next window that opens, in order.
		public static void Click(Form main, string name, bool shift, params Action<Form>[] answers)
		{
			Control c = Get<Control>(main, name);
			Run(() =>
			{
				Shift(shift);
				try
				{
					if (c is Button) ((Button)c).PerformClick();
					else c.GetType().GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(c, new object[] { EventArgs.Empty });
				}
				finally { Shift(false); }
			}, answers);
		}

		public static void Run(Action act, params Action<Form>[] answers)
		{
			var queue = new Queue<Action<Form>>(answers);
			var seen = new HashSet<Form>(Application.OpenForms.Cast<Form>());
			string unexpected = null;
			var timer = new Timer { Interval = 50 };
			bool busy = false;
			timer.Tick += (s, e) =>
			{
				if (busy) return;
				Form next = Application.OpenForms.Cast<Form>().FirstOrDefault(x => !seen.Contains(x) && x.Visible);
				if (next == null) return;
				seen.Add(next);
				busy = true;
				try
				{
					if (queue.Count > 0) queue.Dequeue()(next);
					else
					{
						unexpected = unexpected ?? next.Text + ": " + string.Join(" / ", Texts(next));
						next.DialogResult = DialogResult.Cancel;
					}
				}
				finally { busy = false; }
			};
			timer.Start();
			try { act(); Pump(); }
			finally { timer.Stop(); timer.Dispose(); }
			if (unexpected != null) throw new InvalidOperationException("unexpected window: " + unexpected);
			if (queue.Count > 0) throw new InvalidOperationException(queue.Count + " answer(s) left unused");
		}

		static IEnumerable<string> Texts(Control c)
		{
			foreach (Control x in c.Controls)
			{
				if (x.Text != "") yield return x.Text;
				foreach (string t in Texts(x)) yield return t;
			}
		}

		// Answers: press a button by its text or name (message boxes: "Yes", "No", "OK", "Cancel").
		public static Action<Form> Press(string button)
		{
			return f => Buttons(f).First(b => b.Text == button || b.Name == button).PerformClick();
		}

		// Answers: a message box's text must contain the given words (Mono keeps it in a field); then the button is pressed.
		public static Action<Form> Says(string words, string button)
		{
			return f =>
			{
				string text = (string)f.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(f);
				if (!text.Contains(words)) throw new InvalidOperationException("message without '" + words + "': " + text);
				Press(button)(f);
			};
		}

		// Answers: an Open/Save file dialog gets the full path typed into its file name box (the editable one) and is confirmed.
		public static Action<Form> File(string path)
		{
			return f =>
			{
				ComboBox name = All(f).OfType<ComboBox>().First(x => x.GetType() == typeof(ComboBox) && x.DropDownStyle == ComboBoxStyle.DropDown);
				name.Text = path;
				Buttons(f).First(b => b.Text == "Open" || b.Text == "Save").PerformClick();
			};
		}

		// Answers: Mono's PrintDialog; picks the CUPS queue "PDF" and presses OK.
		public static readonly Action<Form> Pdf = f =>
		{
			All(f).OfType<ComboBox>().First(c => c.Items.Contains("PDF")).SelectedItem = "PDF";
			Press("OK")(f);
		};

		// The PDF files the queue has written since `before` (cups-pdf writes them to ~/PDF a moment later).
		public static string[] NewPdfs(string[] before, int count)
		{
			string[] now = null;
			for (int i = 0; i < 150; i++, System.Threading.Thread.Sleep(200))
				if ((now = Pdfs().Except(before).ToArray()).Length >= count) break;
			System.Threading.Thread.Sleep(500);
			return now;
		}

		// The PDF files in ~/PDF once the queue has no job left (so a late page of an earlier test is counted there).
		public static string[] Pdfs()
		{
			for (int i = 0; i < 150; i++, System.Threading.Thread.Sleep(200))
			{
				var lpstat = System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("lpstat", "-o") { UseShellExecute = false, RedirectStandardOutput = true });
				string jobs = lpstat.StandardOutput.ReadToEnd();
				lpstat.WaitForExit();
				if (jobs.Trim() == "") break;
			}
			string dir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "PDF");
			return Directory.Exists(dir) ? Directory.GetFiles(dir, "*.pdf") : new string[0];
		}

		// Answers: sets up a dialog of the program's own (find controls with Get), then presses its OK.
		public static Action<Form> Dialog(Action<Form> set, string button = "btnOK")
		{
			return f => { set(f); Press(button)(f); };
		}

		static IEnumerable<Control> All(Control c)
		{
			foreach (Control x in c.Controls)
			{
				yield return x;
				foreach (Control y in All(x)) yield return y;
			}
		}

		static IEnumerable<Button> Buttons(Form f)
		{
			return All(f).OfType<Button>();
		}

		public static string TempDir()
		{
			string d = Path.Combine(Path.GetTempPath(), "olpm-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(d);
			return d;
		}
	}
}
