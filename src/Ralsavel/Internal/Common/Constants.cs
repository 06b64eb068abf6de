/*
 * Holds one shared sixteen-byte array that starts zero-filled; readonly fixes only the reference,
 * not its elements.
 */
namespace Ralsavel.Internal.Common
{
	/// <summary>
	/// Internal common Constants
	/// </summary>
	public static class Constants
	{
		public readonly static byte[] lbytes = new byte[] { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };
	}

}
