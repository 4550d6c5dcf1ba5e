using System;
using System.Globalization;
using System.Reflection;
using System.Resources;
using System.Runtime.CompilerServices;

using SytaDor.Localization;


namespace XRC9000WpfLib.Localization
{
	public sealed class ProjResourceMgrFact
	{
		#region constructor

		private ProjResourceMgrFact()
		{
			/* Only static calls should be made to this class */
		}

		#endregion

		#region static methods

		/// <summary>
		/// Kept out of inlining so resource lookups run as their own call frame.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string GetString(string key)
		{
			return projResourceMgr.GetString(key);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string GetDotNetGeneratedString(string key)
		{
			string retVal = null;
			try
			{
				// On any failure the key itself is returned, so callers always get a string to
				// show.
				retVal = projResourceMgr.GetDotNetGeneratedString(key);
			}
			catch(Exception)
			{
				retVal = key;
			}

			return retVal;
		}

		/// <summary>
		/// This method is used to set the default culture of the current thread.
		/// Used for setting ViewModel Text at runtime, since there is no point for a
		/// ViewModel Dependency Property, and Dynamic Resource has some performance
		/// and resource issues. It will not impact on Binding culture, which uses language.
		/// 
		/// This method does not throw
		/// </summary>
		public static void SetDefaultCulture(CultureInfo culture)
		{
			// Sets private static fields by name; the two field-name pairs cover different
			// framework field naming, and a missing field is ignored by the empty catch.
			Type ct = typeof(CultureInfo);
			try
			{
				ct.InvokeMember("s_userDefaultCulture",
								BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.SetField,
								null,
								culture,
								new object[] { culture });

				ct.InvokeMember("s_userDefaultUICulture",
								BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.SetField,
								null,
								culture,
								new object[] { culture });
			}
			catch
			{ }



			try
			{
				ct.InvokeMember("m_userDefaultCulture",
								BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.SetField,
								null,
								culture,
								new object[] { culture });

				ct.InvokeMember("m_userDefaultUICulture",
								BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.SetField,
								null,
								culture,
								new object[] { culture });
			}
			catch
			{ }
		}

		/// <summary>
		/// Reads resources from the assembly that holds this class.
		/// </summary>
		private static ProjResourceMgr projResourceMgr = new ProjResourceMgr(Assembly.GetAssembly(typeof(ProjResourceMgrFact)));
		private static readonly object SyncRoot = new Object();
		#endregion
	}
}
