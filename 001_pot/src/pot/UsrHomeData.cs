/*
 * Parses the home screen's server JSON into banners, each with an ID, a caption, content, an
 * action and a display window, and into information texts that have a title, a message and dates.
 * UsrHomeData owns the banner list and adds one UsrHomeBanner for each element of the JSON banner
 * array. The banner and home data classes can write themselves back to JSON.
 */
namespace pot
{
    /// <summary>
    /// ホーム画面で必要なデータの集合体
    /// </summary>
    public class UsrHomeBanner
    {
        private int id;
        private string caption;
        private string content;
        private string action;

        /// <summary>
        /// The defaults run from MinValue to MaxValue, so a banner whose JSON has no dates keeps an
        /// unbounded window.
        /// </summary>
        private System.DateTime start_date = System.DateTime.MinValue;
        private System.DateTime end_data = System.DateTime.MaxValue;

        /// <summary>
        /// サーバから受け取ったJsonデータを読み込む
        /// </summary>
        /// <param name="json"></param>
        public UsrHomeBanner(System.Collections.Generic.Dictionary<string, object> json)
        {
            this.loadJson(json);
        }

        public int ID { get { return this.id; } }

        public string Caption { get { return this.caption; } }

        public string Content { get { return this.content; } }

        public string Action { get { return this.action; } }

        public System.DateTime StartDate { get { return this.start_date; } }

        public System.DateTime EndDate { get { return this.end_data; } }

        public void loadJson(System.Collections.Generic.Dictionary<string, object> json)
        {
            // Every key is optional and falls back to the current value, which on a new object is
            // id 0, null strings and the unbounded dates. The end date is read under the key
            // end_data, and toJson writes it under the same key.
            this.id = JsonValue.get<int>(json, "id", this.id);
            this.caption = JsonValue.get<string>(json, "caption", this.caption);
            this.content = JsonValue.get<string>(json, "content", this.content);
            this.action = JsonValue.get<string>(json, "action", this.action);
            this.start_date = JsonValue.get<System.DateTime>(json, "start_date", this.start_date);
            this.end_data = JsonValue.get<System.DateTime>(json, "end_data", this.end_data);
        }

        public string toJson()
        {
            System.Text.StringBuilder builder = new System.Text.StringBuilder();
            builder.Append("{");

            // Writes all six fields in a fixed order, separated by commas, each formatted by
            // JsonValue.encode with its key.
            builder.Append(JsonValue.encode("id", this.id));
            builder.Append(",");
            builder.Append(JsonValue.encode("caption", this.caption));
            builder.Append(",");
            builder.Append(JsonValue.encode("content", this.content));
            builder.Append(",");
            builder.Append(JsonValue.encode("action", this.action));
            builder.Append(",");
            builder.Append(JsonValue.encode("start_date", this.start_date));
            builder.Append(",");
            builder.Append(JsonValue.encode("end_data", this.end_data));

            builder.Append("}");

            return builder.ToString();
        }

        public string Json { get { return this.toJson(); } }
    }

    /// <summary>
    /// ホーム画面で必要なデータの集合体
    /// </summary>
    public class UsrHomeData
    {
        private System.Collections.Generic.List<UsrHomeBanner> banner = new System.Collections.Generic.List<UsrHomeBanner>();

        /// <summary>
        /// サーバから受け取ったJsonデータを読み込む
        /// </summary>
        /// <param name="json"></param>
        public UsrHomeData(System.Collections.Generic.Dictionary<string, object> json)
        {
            loadJson(json);
        }

        public System.Collections.Generic.List<UsrHomeBanner> Banner { get { return banner; } }

        public void loadJson(System.Collections.Generic.Dictionary<string, object> json)
        {
            // The banner key is required and must hold a list of dictionaries. A missing key
            // throws KeyNotFoundException, and an element of another type fails the foreach cast.
            // Banners are appended to the existing list, so loading twice into the same object
            // adds duplicates.
            System.Collections.Generic.List<object> home_unit_list = (System.Collections.Generic.List<object>)json["banner"];

            foreach (System.Collections.Generic.Dictionary<string, object> elm in home_unit_list)
            {
                this.banner.Add(new UsrHomeBanner(elm));
            }
        }

        public string toJson()
        {
            System.Text.StringBuilder builder = new System.Text.StringBuilder();
            builder.Append("{");

            builder.Append("\"banner\":[");

            // first suppresses the comma before the first element. AppendLine adds a newline after
            // each banner, which JSON treats as whitespace. An empty list gives {"banner":[]}.
            bool first = true;
            foreach (var elm in this.banner)
            {
                if (first == false)
                {
                    builder.Append(",");
                }

                builder.AppendLine(elm.toJson());
                first = false;
            }

            builder.Append("]");

            builder.Append("}");

            return builder.ToString();
        }

        public string Json { get { return toJson(); } }
    }

    /// <summary>
    /// ホーム画面で必要なデータの集合体
    /// </summary>
    public class UsrInfomationText
    {
        System.DateTime start_date;
        System.DateTime end_date;
        string title;
        string message;

        /// <summary>
        /// サーバから受け取ったJsonデータを読み込む
        /// </summary>
        /// <param name="json"></param>
        public UsrInfomationText(System.Collections.Generic.Dictionary<string, object> json)
        {
            loadJson(json);
        }

        public System.DateTime StartDate { get { return start_date; } }
        public System.DateTime EndDate { get { return end_date; } }
        public string Title { get { return this.title; } }
        public string Message { get { return this.message; } }

        public void loadJson(System.Collections.Generic.Dictionary<string, object> json)
        {
            // Unlike UsrHomeBanner, missing keys do not keep previous values. A missing title or
            // message becomes an empty string, and missing dates become an unbounded window from
            // MinValue to MaxValue.
            this.title = JsonValue.get<string>(json, "title", string.Empty);
            this.message = JsonValue.get<string>(json, "message", string.Empty);

            this.start_date = JsonValue.get<System.DateTime>(json, "start_date", System.DateTime.MinValue);
            this.end_date = JsonValue.get<System.DateTime>(json, "end_date", System.DateTime.MaxValue);
        }

        public string toJson()
        {
            System.Text.StringBuilder builder = new System.Text.StringBuilder();
            builder.Append("{");

            builder.Append("}");

            return builder.ToString();
        }

        public string Json { get { return toJson(); } }
    }
}
