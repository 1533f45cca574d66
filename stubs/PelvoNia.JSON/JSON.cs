// Stands in for the PelvoNia.JSON object model (JSONObject, JSONArray, JSONValue) of the SDK messages; parsing and printing are handed on to Newtonsoft.Json.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace PelvoNia.JSON
{
	public enum JSONValueType
	{
		String,
		Number,
		Object,
		Array,
		Boolean,
		Null,
	}

	public class JSONValue
	{
		public JSONValueType Type { get; private set; }
		public string Str { get; set; }
		public double Number { get; set; }
		public JSONObject Obj { get; set; }
		public JSONArray Array { get; set; }
		public bool Boolean { get; set; }

		public JSONValue(JSONValueType type)
		{
			Type = type;
		}

		public JSONValue(string str)
		{
			Type = str == null ? JSONValueType.Null : JSONValueType.String;
			Str = str;
		}

		public JSONValue(double number)
		{
			Type = JSONValueType.Number;
			Number = number;
		}

		public JSONValue(bool boolean)
		{
			Type = JSONValueType.Boolean;
			Boolean = boolean;
		}

		public JSONValue(JSONObject obj)
		{
			Type = obj == null ? JSONValueType.Null : JSONValueType.Object;
			Obj = obj;
		}

		public JSONValue(JSONArray array)
		{
			Type = array == null ? JSONValueType.Null : JSONValueType.Array;
			Array = array;
		}

		public static implicit operator JSONValue(string str) { return new JSONValue(str); }
		public static implicit operator JSONValue(double number) { return new JSONValue(number); }
		public static implicit operator JSONValue(bool boolean) { return new JSONValue(boolean); }
		public static implicit operator JSONValue(JSONObject obj) { return new JSONValue(obj); }
		public static implicit operator JSONValue(JSONArray array) { return new JSONValue(array); }

		public override string ToString()
		{
			return ToToken().ToString(Formatting.None);
		}

		internal JToken ToToken()
		{
			switch (Type)
			{
				case JSONValueType.String: return new JValue(Str);
				case JSONValueType.Number:
					// Whole numbers print without a fraction, as "3" rather than "3.0".
					if (Math.Floor(Number) == Number && Math.Abs(Number) < 9e15) return new JValue((long)Number);
					return new JValue(Number);
				case JSONValueType.Boolean: return new JValue(Boolean);
				case JSONValueType.Object: return Obj.ToToken();
				case JSONValueType.Array: return Array.ToToken();
				default: return JValue.CreateNull();
			}
		}

		internal static JSONValue FromToken(JToken token)
		{
			switch (token.Type)
			{
				case JTokenType.Object: return new JSONValue(JSONObject.FromToken((JObject)token));
				case JTokenType.Array: return new JSONValue(JSONArray.FromToken((JArray)token));
				case JTokenType.Integer:
				case JTokenType.Float: return new JSONValue(token.Value<double>());
				case JTokenType.Boolean: return new JSONValue(token.Value<bool>());
				case JTokenType.String: return new JSONValue(token.Value<string>());
				default: return new JSONValue(JSONValueType.Null);
			}
		}
	}

	public class JSONObject : IEnumerable<KeyValuePair<string, JSONValue>>
	{
		private readonly Dictionary<string, JSONValue> values = new Dictionary<string, JSONValue>();

		// Adding a key that is already there replaces its value.
		public void Add(string key, JSONValue value)
		{
			values[key] = value;
		}

		public JSONValue this[string key]
		{
			get { return GetValue(key); }
			set { values[key] = value; }
		}

		public int Count { get { return values.Count; } }

		public bool ContainsKey(string key)
		{
			return values.ContainsKey(key);
		}

		public void Remove(string key)
		{
			values.Remove(key);
		}

		public JSONValue GetValue(string key)
		{
			JSONValue value;
			values.TryGetValue(key, out value);
			return value;
		}

		// A missing key reads as null; a value of another type reads as its JSON text.
		public string GetString(string key)
		{
			JSONValue value = GetValue(key);
			if (value == null || value.Type == JSONValueType.Null) return null;
			return value.Type == JSONValueType.String ? value.Str : value.ToString();
		}

		// A missing key or a value that is no number reads as NaN.
		public double GetNumber(string key)
		{
			JSONValue value = GetValue(key);
			return value != null && value.Type == JSONValueType.Number ? value.Number : double.NaN;
		}

		public bool GetBoolean(string key)
		{
			JSONValue value = GetValue(key);
			return value != null && value.Type == JSONValueType.Boolean && value.Boolean;
		}

		public JSONObject GetObject(string key)
		{
			JSONValue value = GetValue(key);
			return value != null && value.Type == JSONValueType.Object ? value.Obj : null;
		}

		public JSONArray GetArray(string key)
		{
			JSONValue value = GetValue(key);
			return value != null && value.Type == JSONValueType.Array ? value.Array : null;
		}

		// Null when the text is not a JSON object.
		public static JSONObject Parse(string text)
		{
			if (text == null) return null;
			try
			{
				using (JsonTextReader reader = new JsonTextReader(new StringReader(text)))
				{
					// Date-like strings stay strings.
					reader.DateParseHandling = DateParseHandling.None;
					JObject obj = JToken.ReadFrom(reader) as JObject;
					return obj == null || reader.Read() ? null : FromToken(obj);
				}
			}
			catch (JsonException)
			{
				return null;
			}
		}

		public override string ToString()
		{
			return ToToken().ToString(Formatting.None);
		}

		internal JObject ToToken()
		{
			JObject obj = new JObject();
			foreach (KeyValuePair<string, JSONValue> pair in values)
			{
				obj[pair.Key] = pair.Value == null ? JValue.CreateNull() : pair.Value.ToToken();
			}
			return obj;
		}

		internal static JSONObject FromToken(JObject token)
		{
			JSONObject obj = new JSONObject();
			foreach (JProperty property in token.Properties())
			{
				obj.Add(property.Name, JSONValue.FromToken(property.Value));
			}
			return obj;
		}

		public IEnumerator<KeyValuePair<string, JSONValue>> GetEnumerator()
		{
			return values.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
	}

	public class JSONArray : IEnumerable<JSONValue>
	{
		private readonly List<JSONValue> values = new List<JSONValue>();

		public void Add(JSONValue value)
		{
			values.Add(value);
		}

		public JSONValue this[int index]
		{
			get { return values[index]; }
			set { values[index] = value; }
		}

		public int Length { get { return values.Count; } }

		public override string ToString()
		{
			return ToToken().ToString(Formatting.None);
		}

		internal JArray ToToken()
		{
			JArray array = new JArray();
			foreach (JSONValue value in values)
			{
				array.Add(value == null ? JValue.CreateNull() : value.ToToken());
			}
			return array;
		}

		internal static JSONArray FromToken(JArray token)
		{
			JSONArray array = new JSONArray();
			foreach (JToken item in token)
			{
				array.Add(JSONValue.FromToken(item));
			}
			return array;
		}

		public IEnumerator<JSONValue> GetEnumerator()
		{
			return values.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
	}
}
