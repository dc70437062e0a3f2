/*
 * Input validators for names, cities, phone numbers, usernames, serials, email addresses and grid
 * names, plus a check for word-separating characters. Most validators apply a length limit and
 * then a regular expression. The name, city, username and grid name checks accept any input when
 * DialogSpeechText.language is "ZH". IsValidMail first rewrites the domain to ASCII through
 * DomainMapper, which reports failure through the static invalid flag.
 */
using System;
using System.Globalization;
using System.Text.RegularExpressions;

namespace Base
{
	public static class RegularExpressionUtils
	{
		/// <summary>
		/// Set by DomainMapper and reset at the start of each IsValidMail call; being static, it is
		/// shared across all callers.
		/// </summary>
		static bool invalid;
		public static bool Invalid
		{
			get
			{
				return invalid;
			}

			set
			{
				invalid = value;
			}
		}
		/// <summary>
		/// Extension on char; any character not listed, including tab and '\r', counts as part of a
		/// word.
		/// </summary>
		public static bool IsSeparationChar(this char c)
		{
			switch (c)
			{
				case ' ':
				case '\'':
				case '°':
				case '/':
				case '.':
				case '"':
				case ',':
				case '!':
				case '?':
				case '_':
				case '\\':
				case '(':
				case ')':
				case '#':
				case '\n':
					return true;
				default:
					return false;
			}
		}
		
		/// <summary>
		/// Determines whether this instance is valid person name string the specified alphabeticalString.
		/// </summary>
		/// <returns><c>true</c> if this instance is valid person name string the specified alphabeticalString; otherwise, <c>false</c>.</returns>
		/// <param name="alphabeticalString">Alphabetical string.</param>
		public static bool IsValidPersonNameString(string alphabeticalString)
		{
			// The ZH bypass comes before the null check, so even a null or empty name is accepted
			// then.
			if (DialogSpeechText.language.ToUpper() == "ZH")
			{
				return true;
			}
			if (string.IsNullOrEmpty(alphabeticalString))
				return false;
			// Accepts 1 to 19 characters made of ASCII letters, spaces and apostrophes, so
			// accented letters fail.
			if (alphabeticalString.Length >= 20)
				return false;
			Regex regexAlphabetical = new Regex(@"^[a-zA-Z ']*$");
			try
			{
				return regexAlphabetical.IsMatch(alphabeticalString);
			}
			catch
			{
				return false;
			}
		}

		public static bool IsValidCity(string alphabeticalString)
		{
			if (DialogSpeechText.language.ToUpper() == "ZH")
			{
				return true;
			}
			if (string.IsNullOrEmpty(alphabeticalString))
				return false;
			// Same rule as names, but allows up to 29 characters.
			if (alphabeticalString.Length >= 30)
				return false;
			Regex regexAlphabetical = new Regex(@"^[a-zA-Z ']*$");
			try
			{
				return regexAlphabetical.IsMatch(alphabeticalString);
			}
			catch
			{
				return false;
			}
		}

		public static bool IsValidTelephone(string alphabeticalString)
		{
			// An empty value counts as a blank optional field and passes; any other value must be
			// 6 to 29 characters long.
			if (string.IsNullOrEmpty(alphabeticalString))
				return true;
			if (alphabeticalString.Length < 6 || alphabeticalString.Length >= 30)
				return false;
			// An optional country code comes first, then 3-3-4 digit groups with optional
			// separators and an optional x extension; for example, "+39 (555) 123-4567" matches
			// with groups 39, 555, 123 and 4567.
			Regex regexNum = new Regex(@"^\s*(?:\+?(\d{1,3}))?[-. (]*(\d{3})[-. )]*(\d{3})[-. ]*(\d{4})(?: *x(\d+))?\s*$");
			try
			{
				return regexNum.IsMatch(alphabeticalString);
			}
			catch
			{
				return false;
			}
		}

		public static bool IsValidUsername(string alphabeticalString)
		{
			if (DialogSpeechText.language.ToUpper() == "ZH")
			{
				return true;
			}
			if (string.IsNullOrEmpty(alphabeticalString))
				return false;
			// Must be 6 to 19 characters, start with a letter, then continue with letters, digits
			// or spaces.
			if (alphabeticalString.Length < 6 || alphabeticalString.Length >= 20)
				return false;
			Regex regexNum = new Regex(@"^[a-zA-Z]+[a-zA-Z0-9 ]*$");
			try
			{
				return regexNum.IsMatch(alphabeticalString);
			}
			catch
			{
				return false;
			}
		}
		 
		/// <summary>
		/// Serial format : 27 characters, letters, digits and '-'
		/// </summary>
		/// <returns><c>true</c>, if valid serial was ised, <c>false</c> otherwise.</returns>
		/// <param name="serialString">Serial string.</param>
		public static bool IsValidSerial(string serialString)
		{
			// The length must be exactly 27 before the character class is checked.
			if (string.IsNullOrEmpty(serialString) || serialString.Length != 27)
				return false;
			Regex regexNum = new Regex(@"^[a-zA-z0-9-]*$");
			try
			{
				return regexNum.IsMatch(serialString);
			}
			catch
			{
				return false;
			}
		}

		public static bool IsValidMail(string email)
		{
			if (string.IsNullOrEmpty(email))
				return false;
			if (email.Length >= 50)
				return false;
			// Cleared before the replace because DomainMapper only ever sets the flag.
			invalid = false;
			try
			{
				email = Regex.Replace(email, @"(@)(.+)$", DomainMapper,
									  RegexOptions.None, TimeSpan.FromMilliseconds(200));
			}
			catch (RegexMatchTimeoutException)
			{
				return false;
			}
			if (invalid)
				return false;
			// The local part is either quoted or starts and ends with a letter or digit with no
			// consecutive dots. The domain is either a bracketed IPv4 literal or dot-separated
			// labels ending in a 2 to 24 character top-level label.
			try
			{
				// true if email is valid
				return Regex.IsMatch(email, @"^(?(\"")(\"".+?(?<!\\)\""@)|(([0-9a-z]((\.(?!\.))|[-!#\$%&'\*\+/=\?\^`\{\}\|~\w])*)(?<=[0-9a-z])@))" +
					@"(?(\[)(\[(\d{1,3}\.){3}\d{1,3}\])|(([0-9a-z][-\w]*[0-9a-z]*\.)+[a-z0-9][\-a-z0-9]{0,22}[a-z0-9]))$",
									  RegexOptions.IgnoreCase, TimeSpan.FromMilliseconds(250));
			}
			catch (RegexMatchTimeoutException)
			{
				return false;
			}
		}

		public static bool IsValidGridNameString(string alphabeticalString)
		{
			if (DialogSpeechText.language.ToUpper() == "ZH")
			{
				return true;
			}
			if (string.IsNullOrEmpty(alphabeticalString))
				return false;
			// The first character must come from the class shown, followed by that class plus
			// spaces and underscores; there is no length limit.
			Regex regexAlphabetical = new Regex(@"^[a-zA-z0-9]{1}[a-zA-z0-9 _]*$");
			try
			{
				return regexAlphabetical.IsMatch(alphabeticalString);
			}
			catch
			{
				return false;
			}
		}

		private static string DomainMapper(Match match)
		{
			// IdnMapping class with default property values.  
			IdnMapping idn = new IdnMapping();
			// Group 2 is everything after the first '@', and group 1 is the '@' itself.
			string domainName = match.Groups[2].Value;
			try
			{
				domainName = idn.GetAscii(domainName);
			}
			catch (ArgumentException)
			{
				// Sets the shared flag instead of throwing, and the unconverted domain is still
				// returned.
				invalid = true;
			}
			return match.Groups[1].Value + domainName;
		}
	}
}
