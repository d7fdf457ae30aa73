/*
 * Declares reflection member metadata plus delegate types for converting values on import and
 * export and for creating IJsonWrapper objects.
 */
using System;
using System.Reflection;


namespace LitJson
{
	internal struct PropertyMetadata
	{
		public MemberInfo Info;
		public bool       IsField;
		public Type       Type;
	}

	public delegate TValue ImporterFunc<TJson, TValue>(TJson input);

	internal delegate object ImporterFunc(object input);

	public delegate void ExporterFunc<T>(T obj, JsonWriter writer);

	internal delegate void ExporterFunc(object obj, JsonWriter writer);

	public delegate IJsonWrapper WrapperFactory();

}
