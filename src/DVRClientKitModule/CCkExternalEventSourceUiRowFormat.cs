using System;
using System.Runtime.InteropServices;

namespace DVRClientKitModule
{
	/// <summary>
	/// One row format of the recorder client's UI, handed to ICkExternalEventSourceUiRowFormats.AddFormat.
	/// </summary>
	[ComVisible(true)]
	public interface CCkExternalEventSourceUiRowFormat
	{
	}
}
