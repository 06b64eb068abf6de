/*
 * Keeps one replaceable instance of T for each type argument, built with T's parameterless
 * constructor, with reads and replacements serialized on one lock.
 */
using System;

namespace Ralsavel.Internal.Common
{
	public sealed class UniqueInstanceT< T >
	{
		private UniqueInstanceT()
		{
		}
		
		public static T Value
		{
			get
			{
				lock( Nested.sync_object )
				{
					return Nested.instance;
				}
			}
		}
			
		public static void New()
		{
			lock( Nested.sync_object )
			{
				// Swaps in a fresh instance; callers that read Value earlier keep their old
				// reference.
				Nested.instance = Activator.CreateInstance< T >();
			}
		}
			
		private class Nested
		{
			public static readonly object sync_object = new Object();
			/// <summary>
			/// Built when Nested is first touched, so reading Value before any New call still
			/// returns an instance.
			/// </summary>
			public static T instance = Activator.CreateInstance< T >();
		}
	}
}
