namespace NORTAVIO.Core.Utility
{
	/// <summary>
	///     Provides information about the linked libraries.
	/// </summary>
	public class LibInfo
	{
		/// <summary>
		///     Gets the versions of the dependent libraries of NORTAVIO.Core.
		/// </summary>
		/// <returns>Returns a string which contains the versions of the dependent libraries.</returns>
		public static string GetDependentLibVersions()
		{
			// Reports the versions of the libraries this code depends on, without checking them.
			return(Misc_MC.GetDependentLibVersions());
		}
	}
}
