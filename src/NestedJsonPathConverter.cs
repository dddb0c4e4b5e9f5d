/*
 * Reads JSON into objects whose [JsonProperty] names may be dotted paths into nested objects.
 * CanConvert picks types with at least one such name; ReadJson loads the whole object, builds the
 * target and fills each writable property from its path or plain key.
 */
using System;
using System.Linq;
using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Serialization;

namespace ZenneLin
{
    // Leser egenskaper med [JsonProperty("a.b")] som nestede stier (f.eks. "_embedded.limeobjects" i Lime-svar)
    public class NestedJsonPathConverter : JsonConverter
    {
        public override bool CanConvert(Type objectType)
        {
            return objectType.GetProperties().Any(p => p.GetCustomAttribute<JsonPropertyAttribute>()?.PropertyName?.Contains(".") == true);
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            JObject jo = JObject.Load(reader);
            // The target type needs a public parameterless constructor.
            object target = Activator.CreateInstance(objectType);
            foreach (PropertyInfo prop in objectType.GetProperties().Where(p => p.CanWrite))
            {
                string sti = navn(prop, serializer);
                // Dotted names go through SelectToken, so "a.b" reads key b inside object a. Other
                // names are direct keys.
                JToken token = sti.Contains(".") ? jo.SelectToken(sti) : jo[sti];
                // Missing or JSON-null tokens leave the property at its default value.
                if (token != null && token.Type != JTokenType.Null)
                    prop.SetValue(target, token.ToObject(prop.PropertyType, serializer));
            }
            return target;
        }

        // Skriving går som vanlig (ingen skrevne typer har nestede stier)
        public override bool CanWrite => false;

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer) => throw new NotSupportedException();

        static string navn(PropertyInfo prop, JsonSerializer serializer)
        {
            string navn = prop.GetCustomAttribute<JsonPropertyAttribute>()?.PropertyName;
            if (navn != null) return navn;
            // Without the attribute, the resolver's naming (for example camel case) applies, else
            // the plain property name.
            return (serializer.ContractResolver as DefaultContractResolver)?.GetResolvedPropertyName(prop.Name) ?? prop.Name;
        }
    }
}
