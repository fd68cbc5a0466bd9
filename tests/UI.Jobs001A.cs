using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace OverLayPrintMacro.Tests
{
	static partial class UI
	{
		// Answers: Mono's Open/Save file dialog; the file name box is the editable ComboBox (the type box is a drop-down list).
		public static Action<Form> FileName(string path)
		{
			return f =>
			{
				All(f).OfType<ComboBox>().First(x => x.GetType() == typeof(ComboBox) && x.DropDownStyle == ComboBoxStyle.DropDown).Text = path;
				Buttons(f).First(b => b.Text == "Open" || b.Text == "Save").PerformClick();
			};
		}

		// Answers: a Mono message box (its text is the field msgbox_text, not a control) must contain the words.
		public static Action<Form> Msg(string words, string button)
		{
			return f =>
			{
				FieldInfo t = f.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
				string s = t == null ? f.Text : (string)t.GetValue(f);
				if (!s.Contains(words)) throw new InvalidOperationException("message without '" + words + "': " + s);
				Press(button)(f);
			};
		}

		// A mouse press on a control, as Windows Forms raises it (Shift held when asked).
		public static void Mouse(Control c, MouseButtons b, Point p, bool shift)
		{
			Shift(shift);
			try { c.GetType().GetMethod("OnMouseDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(c, new object[] { new MouseEventArgs(b, 1, p.X, p.Y, 0) }); }
			finally { Shift(false); }
		}

		public static object Call(object o, string method, params object[] args)
		{
			return o.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(o, args);
		}
	}
}
