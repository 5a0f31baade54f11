// Stand-in for the JSONObject library, handing the parsing on to System.Text.Json. ToString gives a
// value's JSON text as it stands in the source, quotes and \uXXXX escapes kept.
using System.Linq;
using System.Text.Json;

public class JSONObject
{
	readonly JsonElement element;

	public JSONObject (string text) { element = JsonDocument.Parse (text).RootElement; }

	JSONObject (JsonElement element) { this.element = element; }

	public int Count {
		get {
			return element.ValueKind == JsonValueKind.Array ? element.GetArrayLength ()
				: element.ValueKind == JsonValueKind.Object ? element.EnumerateObject ().Count () : 0;
		}
	}

	/// <summary>An array's item, or an object's n-th value.</summary>
	public JSONObject this [int index] {
		get { return new JSONObject (element.ValueKind == JsonValueKind.Array ? element [index] : element.EnumerateObject ().ElementAt (index).Value); }
	}

	public JSONObject this [string key] {
		get { JsonElement v; return element.ValueKind == JsonValueKind.Object && element.TryGetProperty (key, out v) ? new JSONObject (v) : null; }
	}

	public override string ToString () { return element.GetRawText (); }
}
