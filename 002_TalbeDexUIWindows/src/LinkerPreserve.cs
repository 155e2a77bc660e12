/*
 * Holds a reference to Akavache's SQLitePersistentBlobCache inside a class marked with the locally
 * declared Preserve attribute. Touching the class at run time throws an exception carrying that
 * type's full name.
 */
using Akavache.Sqlite3;
using System;
using System.Reflection;

namespace TalbeDex.UI.Windows
{
	[Preserve]
	public static class LinkerPreserve
	{
		static LinkerPreserve ()
		{
			throw new Exception (typeof(SQLitePersistentBlobCache).FullName);
		}
	}

	[AttributeUsage (AttributeTargets.Assembly | AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Enum | AttributeTargets.Constructor | AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Event | AttributeTargets.Interface | AttributeTargets.Delegate, Inherited = false)]
	public class PreserveAttribute : Attribute
	{

		public PreserveAttribute ()
		{
		}
	}
}
