using System.Collections.Generic;

namespace pot
{
	/// <summary>
	/// メールボックス (mail/list): the mails in "list", in the server's order.
	/// </summary>
	public class UsrLibraryMailData
	{
		private List<UsrMailData> data = new List<UsrMailData>();

		public UsrLibraryMailData(Dictionary<string, object> json)
		{
			loadJson(json);
		}

		public List<UsrMailData> Data { get { return data; } }

		public void loadJson(Dictionary<string, object> json)
		{
			data = new List<UsrMailData>();
			foreach (Dictionary<string, object> obj in (List<object>)json["list"])
			{
				data.Add(new UsrMailData(obj));
			}
		}
	}
}
