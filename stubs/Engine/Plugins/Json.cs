// Stand-in for the small JSON plug-in: JSONObject read through System.Text.Json.
using System.Globalization;
using System.Text.Json;

namespace Boomlagoon.JSON
{
    public class JSONObject
    {
        readonly JsonElement root;
        JSONObject(JsonElement root) { this.root = root; }

        /// <summary>The object in the text, or null (logged) when the text is not a JSON object.</summary>
        public static JSONObject Parse(string jsonString)
        {
            try
            {
                using var doc = JsonDocument.Parse(jsonString ?? "");
                if (doc.RootElement.ValueKind == JsonValueKind.Object) return new JSONObject(doc.RootElement.Clone());
            }
            catch (JsonException) { }
            UnityEngine.Debug.LogError("JSONObject: cannot parse " + jsonString);
            return null;
        }

        /// <summary>The number at key (a numeric string is read too); NaN when missing.</summary>
        public double GetNumber(string key)
        {
            if (root.TryGetProperty(key, out var v))
            {
                if (v.ValueKind == JsonValueKind.Number) return v.GetDouble();
                if (v.ValueKind == JsonValueKind.String && double.TryParse(v.GetString(), NumberStyles.Float, CultureInfo.InvariantCulture, out var d)) return d;
            }
            UnityEngine.Debug.LogError("JSONObject: no number " + key);
            return double.NaN;
        }
    }
}
