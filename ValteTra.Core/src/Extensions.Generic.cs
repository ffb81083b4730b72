using System;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace ValteTra.Core
{
	public static partial class Extensions
	{
		/// <summary>Runs the action; an exception of type TException goes to onException (if any) and gives false.</summary>
		public static bool Catchable<TException>(Action funcToExecute, Action<Exception> onException) where TException : Exception
		{
			try
			{
				funcToExecute();
				return true;
			}
			catch (TException ex)
			{
				onException?.Invoke(ex);
				return false;
			}
		}

		/// <summary>Name of the field or property the expression selects (value types come wrapped in a Convert).</summary>
		public static string GetMemberName<T>(this T obj, Expression<Func<T, object>> expression)
		{
			var body = expression.Body is UnaryExpression unary ? unary.Operand : expression.Body;
			return ((MemberExpression)body).Member.Name;
		}
	}
}

namespace Messenger
{
	/// <summary>
	/// Collection helpers for the programs' code in the Messenger namespaces (found there before any imported
	/// namespace, so they never clash with a library's helpers of the same name).
	/// </summary>
	public static class CollectionExtensions
	{
		public static void ForEach<T>(this IEnumerable<T> items, Action<T> action)
		{
			foreach (var item in items)
				action(item);
		}

		public static void AddRange<T>(this ICollection<T> collection, IEnumerable<T> items)
		{
			foreach (var item in items)
				collection.Add(item);
		}
	}
}
