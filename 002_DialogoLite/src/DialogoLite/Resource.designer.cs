#pragma warning disable 1591

namespace DialogoLite
{
	/// <summary>
	/// Versione di Resource della versione Lite
	/// </summary>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Android.Build.Tasks", "1.0.0.0")]
	public partial class Resource
	{
		public partial class String
		{

			static String()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}

			private String()
			{
			}
		}
		public class Style
		{

			// aapt resource value: 0x7f090000
			public const int Theme_IAPTheme = 2131296256;

			static Style()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}

			private Style()
			{
			}
		}

		public class Xml
		{
			// aapt resource value: 0x7f040000
			public const int device_filter = 2130968576;

			// aapt resource value: 0x7f040001
			public const int preferences = 2130968577;

			// aapt resource value: 0x7f040002
			public const int searchable = 2130968578;

			// aapt resource value: 0x7f040003
			public const int widgetconf = 2130968579;
			
			static Xml()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}

			private Xml()
			{
			}
		}
		public class Styleable
		{
			public static int[] AdsAttrs = new int[] {
				2130771971,
				2130771972,
				2130771973};
			// aapt resource value: 0
			public const int AdsAttrs_adSize = 0;

			// aapt resource value: 1
			public const int AdsAttrs_adSizes = 1;

			// aapt resource value: 2
			public const int AdsAttrs_adUnitId = 2;
			public static int[] LoadingImageView = new int[] {
				2130771968,
				2130771969,
				2130771970};
			// aapt resource value: 2
			public const int LoadingImageView_circleCrop = 2;

			// aapt resource value: 1
			public const int LoadingImageView_imageAspectRatio = 1;

			// aapt resource value: 0
			public const int LoadingImageView_imageAspectRatioAdjust = 0;
			
			static Styleable()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}

			private Styleable()
			{
			}
		}
	}
}
#pragma warning restore 1591
