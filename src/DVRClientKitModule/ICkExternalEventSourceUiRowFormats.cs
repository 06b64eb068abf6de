/*
 * Imports a dual COM interface by GUID, so managed code can hand a row-format object to native
 * code.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace DVRClientKitModule
{
	[ComImport, TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable), Guid("38270092-6C8A-402E-A762-D048770B1DBD")]
	[ComVisible(true)]
	public interface ICkExternalEventSourceUiRowFormats
	{
		/// <summary>
		/// The call runs through COM interop, and DispId 1 lets late-bound IDispatch callers reach
		/// it.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1)]
		void AddFormat([In] [MarshalAs(UnmanagedType.Interface)] CCkExternalEventSourceUiRowFormat pRowFormat);
	}
}
