using Android.Content;
using System;
using Environment = Android.OS.Environment;

namespace Base
{
	public class Settings
	{
		private readonly ISharedPreferences preferences;
		private ISharedPreferencesEditor editor;
		private readonly SettingsOb obfuscator;

		public Settings(ISharedPreferences sp, SettingsOb o)
		{
			preferences = sp;
			obfuscator = o;
			editor = null;
		}

		public Settings(Context ac, String type, SettingsOb o)
		{
			preferences = ac.GetSharedPreferences(type, FileCreationMode.Private);
			obfuscator = o;
			editor = null;
		}

		public void Commit()
		{
			// Commits and drops the editor so the next Put opens a fresh one; does nothing when
			// nothing was written.
			if (editor != null)
			{
				editor.Commit();
				editor = null;
			}
		}

		public String GetString(String key, String defValue)
		{
			var result = defValue;
			var str = preferences.GetString(key, null);
			if (str != null)
			{
				try
				{
					result = obfuscator.Unobfuscate(str, key);
				}
				catch
				{
					return "";
				}
			}

			return result;
		}

		public T GetValue<T>(String key, T defValue)
		{
			var type = typeof(T);
			var value = GetString(key, defValue?.ToString());

			if (type.IsEnum)
			{
				// Enum names parse ignoring case, so a stored "ready" becomes Ready.
				return (T)Enum.Parse(type, value, true);
			}

			// Nullable targets convert to their underlying type, so int? reads a stored "3" as 3.
			type = Nullable.GetUnderlyingType(type) ?? type;
			return (T)Convert.ChangeType(value, type);
		}

		public T GetValue<T>(String key)
		{
			return GetValue(key, default(T));
		}

		public void PutString(String key, String value)
		{
			if (editor == null)
			{
				editor = preferences.Edit();
			}
			editor.PutString(key, obfuscator.Obfuscate(value, key));
		}

		public void PutValue<T>(String key, T value)
		{
			PutString(key, value.ToString());
		}

	}
}
