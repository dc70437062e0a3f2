using System;

namespace DialogoLite
{
	/// <summary>
	/// Classe per personalizzare e regolare le differenze tra versioni\licenze di DialogoBuilder
	/// </summary>
	public static class VersionSettingManager
	{
		/// <summary>
		/// Nome da far comparire per la versione
		/// </summary>
		public const string VERSIONNAME = "LiteWeb";
		public const long SIGNCONST = 2127346473;
		public const long CRCCONST = 1753879526;

		public static DateTime lastAd = DateTime.Now;
	}
}
