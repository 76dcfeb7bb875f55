/*
 * Thin wrappers over Newtonsoft.Json for typed and untyped serialization, plus a converter that
 * reads properties from nested JSON paths.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Linq;
using System.Reflection;

namespace TreadReader.Helpers
{
    public static class JSON
    {
        public static T FromJson<T>(string json)
        {
            return JsonConvert.DeserializeObject<T>(json);
        }

        public static string ToJsonString<T>(this T json)
        {
            return JsonConvert.SerializeObject(json);
        }

        public static JObject ToJsonDynamic(this string json)
        {
            return JObject.Parse(json);
        }
    }
    
    /// <summary>
    /// A read-only converter that fills each readable and writable property from the token at a
    /// path. The path is the property's JsonProperty name, or the property name when there is no
    /// attribute. CanConvert returns false, so the converter takes effect only when attached with a
    /// JsonConverter attribute. CanWrite is false, so serialization falls back to the default.
    /// </summary>
    public class JsonPathConverter : JsonConverter
    {
        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            JObject jo = JObject.Load(reader);
            object targetObj = Activator.CreateInstance(objectType);
            
            foreach (PropertyInfo prop in objectType.GetProperties().Where(p => p.CanRead && p.CanWrite))
            {
                JsonPropertyAttribute att = prop.GetCustomAttributes(true).OfType<JsonPropertyAttribute>().FirstOrDefault();
                string jsonPath = (att != null ? att.PropertyName : prop.Name);
                // Example: [JsonProperty("a.b")] int X with {"a":{"b":5}} sets X to 5. A missing
                // or null token leaves the value set by the parameterless constructor.
                JToken token = jo.SelectToken(jsonPath);
                
                if (token != null && token.Type != JTokenType.Null)
                {
                    object value = token.ToObject(prop.PropertyType, serializer);
                    prop.SetValue(targetObj, value, null);
                }
            }
            return targetObj;
        }

        public override bool CanConvert(Type objectType)
        {
            return false;
        }

        public override bool CanWrite
        {
            get { return false; }
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            throw new NotSupportedException();
        }
    }
}
