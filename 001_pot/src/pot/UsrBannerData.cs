/*
 * Holds one banner entry's banner_oder number and its image and func strings, read from JSON and
 * written back under the same three keys.
 */
using System.Collections.Generic;
namespace pot {
public class UsrBannerData
{
    private int banner_oder;
    private string banner_image;
    private string banner_func;

	public UsrBannerData(Dictionary<string,object> json)
	{
		loadJson (json,null);
	}

    public int oder
    { get { return banner_oder; } }

    public string image
    { get { return banner_image; } }

    public string func
    { get { return banner_func; } }

	/// <summary>
	/// A key that is absent or null keeps the field's current value, which for a new object is 0 or
	/// null.
	/// </summary>
	public void loadJson (Dictionary<string,object> json,List<UsrUnitData>unit_data)
	{
        banner_oder = JsonValue.get<int>(json, "banner_oder", banner_oder);
        banner_image = JsonValue.get<string>(json, "banner_image", banner_image);
        banner_func = JsonValue.get<string>(json, "banner_func", banner_func);
	}
	/// <summary>
	/// banner_oder is an int, so encode writes it as a bare number; the two strings are quoted and
	/// escaped.
	/// </summary>
	public string toJson ()
	{
		System.Text.StringBuilder builder = new System.Text.StringBuilder ();
		builder.Append("{");
		builder.Append(JsonValue.encode("banner_oder", banner_oder));
		builder.Append(",");
		builder.Append(JsonValue.encode("banner_image", banner_image));
		builder.Append(",");
		builder.Append(JsonValue.encode("banner_func", banner_func));
		builder.Append("}");
		
		return builder.ToString ();
	}
	public string Json
	{get{return toJson();}}
}

}
