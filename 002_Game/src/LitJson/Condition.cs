/*
 * Internal enum naming five states: array, object, property-related and value contexts.
 */
namespace LitJson
{
	internal enum Condition {
		InArray,
		InObject,
		NotAProperty,
		Property,
		Value
	}
}
