/*
 * Wrapper contracts over lists, collections and dictionaries, each exposing the object it wraps.
 * Also delegates for parameterless creation and for calling a method on a target with params
 * arguments.
 */
using System.Collections;

namespace Newtonsoft.Json.Utilities
{
	internal delegate T Creator<T>();

	public delegate object D1();

	internal interface IWrappedCollection : IList, IEnumerable, ICollection
	{
		object UnderlyingCollection { get; }
	}

	internal interface IWrappedDictionary : IDictionary, IEnumerable, ICollection
	{
		object UnderlyingDictionary { get; }
	}

	internal interface IWrappedList : IList, IEnumerable, ICollection
	{
		object UnderlyingList { get; }
	}

	internal delegate TResult MethodCall<T, TResult>(T target, params object[] args);
}
