using System;

namespace Boomlagoon.JSON {
/// @enum JSONValueType
/// Types of value that a JSONValue can take. 
public enum JSONValueType {
	/// Type may be an array of characters
	String,
	/// Type may be a 64-bit floatingpoint number
	Number,
	/// Type is an objet (Boomlagoon.JSON.JSONObject) (ie. a hash table)
	Object,
	/// Type is an array (essentyaly an array of JSONValue)
	Array,
	/// Type is a boolean value
	Boolean,
	/// Type is a null value
	Null,
}
}
