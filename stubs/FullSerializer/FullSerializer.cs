// Stands in for FullSerializer (fsSerializer, fsData, fsResult, fsJsonParser, fsJsonPrinter), handing the JSON work on to Newtonsoft.Json.
using System;
using System.IO;
using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Serialization;

namespace FullSerializer
{
	// A parsed or serialized JSON value.
	public sealed class fsData
	{
		internal readonly JToken Token;

		internal fsData(JToken token)
		{
			Token = token;
		}
	}

	// Success, or the failure's message.
	public struct fsResult
	{
		private readonly string error;

		internal fsResult(string error)
		{
			this.error = error;
		}

		public fsResult AssertSuccess()
		{
			if (error != null) throw new Exception(error);
			return this;
		}
	}

	public class fsSerializer
	{
		// Like FullSerializer's defaults: public fields and auto-properties, enums by name.
		private static readonly JsonSerializer json = JsonSerializer.Create(new JsonSerializerSettings {
			ContractResolver = new FieldsAndAutoPropertiesResolver(),
			ObjectCreationHandling = ObjectCreationHandling.Replace,
			DateParseHandling = DateParseHandling.None,
			Converters = { new StringEnumConverter() },
		});

		public fsResult TrySerialize(Type storageType, object instance, out fsData data)
		{
			data = null;
			try
			{
				// storageType only names the type in the error message; FullSerializer compares it
				// with the instance's type and writes a $type entry when they differ, which this
				// stub never does.
				data = new fsData(instance == null ? JValue.CreateNull() : JToken.FromObject(instance, json));
				return new fsResult(null);
			}
			catch (Exception e)
			{
				return new fsResult("serializing " + storageType + ": " + e.Message);
			}
		}

		public fsResult TryDeserialize(fsData data, Type storageType, ref object result)
		{
			try
			{
				// Any object already in result is ignored and replaced by a new one, whereas
				// FullSerializer deserializes into an instance passed in.
				result = data.Token.ToObject(storageType, json);
				return new fsResult(null);
			}
			catch (Exception e)
			{
				return new fsResult("deserializing " + storageType + ": " + e.Message);
			}
		}

		private class FieldsAndAutoPropertiesResolver : DefaultContractResolver
		{
			protected override JsonProperty CreateProperty(MemberInfo member, MemberSerialization memberSerialization)
			{
				JsonProperty property = base.CreateProperty(member, memberSerialization);
				PropertyInfo info = member as PropertyInfo;
				if (info != null)
				{
					bool auto = info.DeclaringType.GetField("<" + info.Name + ">k__BackingField", BindingFlags.Instance | BindingFlags.NonPublic) != null;
					if (!auto || info.GetSetMethod(true) == null || info.GetGetMethod() == null)
					{
						property.Ignored = true;
					}
					else
					{
						property.Writable = true;
					}
				}
				return property;
			}
		}
	}

	public static class fsJsonParser
	{
		// Throws on text that is not exactly one JSON value.
		public static fsData Parse(string input)
		{
			using (JsonTextReader reader = new JsonTextReader(new StringReader(input ?? string.Empty)))
			{
				reader.DateParseHandling = DateParseHandling.None;
				JToken token = JToken.ReadFrom(reader);
				if (reader.Read())
				{
					throw new JsonReaderException("unexpected text after the JSON value");
				}
				return new fsData(token);
			}
		}
	}

	public static class fsJsonPrinter
	{
		public static string CompressedJson(fsData data)
		{
			return data.Token.ToString(Formatting.None);
		}
	}
}
