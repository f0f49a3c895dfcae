/*
 * Declares the two data blocks handed to the native helper DLL. Their sequential layout makes
 * field order part of the native contract, so no field may be reordered or inserted without a
 * matching change on the native side.
 */
using System;

namespace revit.integration
{
	#region data struct for marshalling

	[System.Runtime.InteropServices.BestFitMapping(false)]
	[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
	[Serializable]
	public class PickerData
	{
		public Int32 _initColorValid;
		public uint _initColor;
		public uint _resultColor;

		/// <summary>
		/// ByValTStr with SizeConst 256 marshals the text as an inline buffer of 256 characters,
		/// terminator included, so longer text is cut to 255 characters.
		/// </summary>
		[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValTStr, SizeConst = 256)]
		public String _resultColorname;

		public Int32 _overwrite;
	}

	[System.Runtime.InteropServices.BestFitMapping(false)]
	[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
	[Serializable]
	public class LocalizedStringData
	{
		[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValTStr, SizeConst = 256)]
		public String _key;
		[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValTStr, SizeConst = 256)]
		public String _result;
	}

	#endregion
}
