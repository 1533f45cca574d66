// Stands in for the PelvoNia.JSON object model (JSONObject, JSONArray, JSONValue) of the SDK messages; parsing and printing are handed on to Newtonsoft.Json.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace PelvoNia.JSON
{
	// A string, a number (double), a bool, a JSONObject, a JSONArray or null.
	public class JSONValue
	{
		internal readonly object Value;

		private JSONValue(object value)
		{
			Value = value;
		}

		public JSONObject Obj => Value as JSONObject;

		public static implicit operator JSONValue(string str) => new JSONValue(str);
		public static implicit operator JSONValue(double number) => new JSONValue(number);
		public static implicit operator JSONValue(bool boolean) => new JSONValue(boolean);
		public static implicit operator JSONValue(JSONObject obj) => new JSONValue(obj);
		public static implicit operator JSONValue(JSONArray array) => new JSONValue(array);

		internal JToken ToToken()
		{
			switch (Value)
			{
				case JSONObject obj: return obj.ToToken();
				case JSONArray array: return array.ToToken();
				// Whole numbers print without a fraction, as "3" rather than "3.0".
				case double d when Math.Floor(d) == d && Math.Abs(d) < 9e15: return new JValue((long)d);
				default: return new JValue(Value);
			}
		}

		internal static JSONValue FromToken(JToken token)
		{
			switch (token.Type)
			{
				case JTokenType.Object: return JSONObject.FromToken((JObject)token);
				case JTokenType.Array: return JSONArray.FromToken((JArray)token);
				case JTokenType.Integer:
				case JTokenType.Float: return token.Value<double>();
				case JTokenType.Boolean: return token.Value<bool>();
				case JTokenType.String: return token.Value<string>();
				default: return new JSONValue(null);
			}
		}
	}

	// Enumerable only so that a collection initializer can fill it.
	public class JSONObject : IEnumerable
	{
		private readonly Dictionary<string, JSONValue> values = new Dictionary<string, JSONValue>();

		// Adding a key that is already there replaces its value.
		public void Add(string key, JSONValue value)
		{
			values[key] = value;
		}

		public bool ContainsKey(string key) => values.ContainsKey(key);

		// A missing key, or a value of another kind, reads as null (NaN for a number, false for a bool).
		private object Get(string key) => values.TryGetValue(key, out JSONValue value) ? value?.Value : null;
		public string GetString(string key) => Get(key) as string;
		public double GetNumber(string key) => Get(key) is double d ? d : double.NaN;
		public bool GetBoolean(string key) => Get(key) is bool b && b;
		public JSONObject GetObject(string key) => Get(key) as JSONObject;
		public JSONArray GetArray(string key) => Get(key) as JSONArray;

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

		public override string ToString() => ToToken().ToString(Formatting.None);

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

		IEnumerator IEnumerable.GetEnumerator() => values.GetEnumerator();
	}

	public class JSONArray : IEnumerable<JSONValue>
	{
		private readonly List<JSONValue> values = new List<JSONValue>();

		public void Add(JSONValue value)
		{
			values.Add(value);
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

		public IEnumerator<JSONValue> GetEnumerator() => values.GetEnumerator();
		IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
	}
}
