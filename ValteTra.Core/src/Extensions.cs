/*
 * Small shared helpers for the rest of the code. It has two Catchable overloads that forward to a
 * generic Catchable with Exception as the type, suffix-based pluralizing that can feed
 * string.Format, and casting shortcuts for a control's Tag or any object.
 */
using System;
using System.Windows.Forms;

namespace ValteTra.Core
{
	public static partial class Extensions
	{
		/// <summary>
		/// Passes null as the handler and returns whatever bool the generic overload gives back.
		/// </summary>
		public static bool Catchable(Action funcToExecute)
		{
			return Catchable<Exception>(funcToExecute, null);
		}

		public static bool Catchable(Action funcToExecute, Action<Exception> onException)
		{
			return Catchable<Exception>(funcToExecute, onException);
		}

		#region "string"

		public static string ExpandEnvironmentVariables(this string content)
		{
			return Environment.ExpandEnvironmentVariables(content);
		}

		/// <summary>
		/// The suffix is appended for any count other than 1, zero included. For example,
		/// "file".Pluralize("s", 0) gives "files".
		/// </summary>
		public static string Pluralize(this string content, string plural, int count)
		{
			return content + (count != 1 ? plural : "");
		}

		public static string Pluralize(this string content, string singular, string plural, int count)
		{
			return content + (count != 1 ? plural : singular);
		}

		/// <summary>
		/// The count is inserted at {0} after pluralizing. For example, "{0}
		/// item".PluralizeFormat("s", 3) gives "3 items", and with count 1 it gives "1 item".
		/// </summary>
		public static string PluralizeFormat(this string content, string plural, int count)
		{
			return string.Format(content.Pluralize(plural, count), count);
		}

		public static string PluralizeFormat(this string content, string singular, string plural, int count)
		{
			return string.Format(content.Pluralize(singular, plural, count), count);
		}

		#endregion

		#region "control"

		/// <summary>
		/// This is a direct cast. A Tag of another type throws InvalidCastException, and a null Tag
		/// cast to a value type throws NullReferenceException.
		/// </summary>
		public static T GetTagAs<T>(this Control control)
		{
			return (T)control.Tag;
		}

		#endregion

		#region "object"

		/// <summary>
		/// Same direct cast, with the same exceptions, for any object.
		/// </summary>
		public static T GetAs<T>(this object obj)
		{
			return (T)obj;
		}

		#endregion
	}
}
