using System;
using System.Drawing.Printing;
using System.Reflection;
using System.Runtime.Serialization;

namespace OverLayPrintMacro
{
	// 印刷設定ファイルの復元で許可する型を限定
	internal sealed class PrinterSettingsBinder : SerializationBinder
	{
		/// <summary>
		/// Only types from the System.Drawing assembly in the System.Drawing.Printing
		/// namespace, plus TriState, are allowed. Anything else throws, and the load handler
		/// shows the error and rethrows it.
		/// </summary>
		public override Type BindToType(string assemblyName, string typeName)
		{
			Assembly drawing = typeof(PrinterSettings).Assembly;
			if (assemblyName != null && assemblyName.StartsWith("System.Drawing,")
				&& (typeName.StartsWith("System.Drawing.Printing.") || typeName == "System.Drawing.TriState")) {
				// Passing true makes an unknown name throw instead of returning null.
				return drawing.GetType(typeName, true);
			}
			throw new SerializationException("許可されていない型です: " + typeName);
		}
	}
}
