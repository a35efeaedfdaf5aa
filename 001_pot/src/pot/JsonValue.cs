/*
 * Converts loosely typed values from a parsed JSON object (a Dictionary<string,object> whose
 * arrays are List<object>) into typed C# values, and writes values back out as JSON text. get<T>
 * picks a converter by the requested type, and the toXxx methods do the work: a boxed Int64 is
 * handled directly, and any other value is converted from its string form. The dictionary
 * overloads fall back to a caller default when a key is absent. encode builds "name":value
 * fragments and escapes strings through TextUtil.JsonText.
 */
using System;
using System.Collections.Generic;

namespace pot {
public class JsonValue
{
    public JsonValue() {}

    static Dictionary<string,int> vo;

    #region -- get<T>(value) / get<T>(json,name,value) --
    /// <summary>
    /// Dispatches on typeof(T), not on the value's runtime type, so get&lt;int&gt;("12.7") goes to
    /// toInt and yields 12. Enums go through toEnum. Types with no branch fall back to ToString, so
    /// the final cast needs T to accept a string.
    /// </summary>
    public static T get<T>(object value) {
        Type type = typeof(T);
        if(type==typeof(string)) {
            return (T)(object)(value.ToString());
        } else
        if(type==typeof(bool)) {
            return (T)(object)(toBool(value));
        } else
        if(type==typeof(Int32)) {
            return (T)(object)(toInt(value));
        } else
        if(type==typeof(UInt32)) {
            return (T)(object)(toUInt(value));
        } else
        if(type==typeof(Int64)) {
            return (T)(object)(toLong(value));
        } else
        if(type==typeof(UInt64)) {
            return (T)(object)(toULong(value));
        } else
        if(type==typeof(float)) {
            return (T)(object)(toFloat(value));
        } else
        if(type==typeof(double)) {
            return (T)(object)(toDouble(value));
        } else
        if(type==typeof(DateTime)) {
            return (T)(object)(toDateTime(value));
        } else
        if(type.IsEnum) {
            return (T)(object)(toEnum<T>(value));
        } else {
            return (T)(object)(value.ToString());
        }
    }

    /// <summary>
    /// Returns the default both for an absent key and for a key mapped to null, so get(json, "n",
    /// 5) gives 5 for {} and for {"n":null}.
    /// </summary>
    public static T get<T>(Dictionary<string,object> json,string name,T value) {
        if(json.ContainsKey(name)==false) {
            return value;
        }
        if(json[name]==null) {
            return value;
        }
        return get<T>(json[name]);
    }

    /// <summary>
    /// Returns null for an absent key; otherwise converts each list element with get&lt;T&gt; in
    /// order, so [1,2] read as int gives {1,2}.
    /// </summary>
    public static T[] getArray<T>(Dictionary<string,object> json,string name) {
        if(json.ContainsKey(name)==false) {
            return null;
        }
        List<object> list = json[name] as List<object>;
        T[] array = new T[list.Count];
        for(int i=0; i<list.Count; i++) {
            array[i] = get<T>(list[i]);
        }
        return array;
    }
    #endregion

    #region -- toXxxx(json,name,xxxx) --
    /// <summary>
    /// These overloads test only whether the key exists, so a key mapped to null still reaches the
    /// object overload, which for toInt, toUInt and toLong returns 0 rather than the default.
    /// </summary>
    public static string toString(Dictionary<string,object> json,string name,string value) {
        if(json.ContainsKey(name)) {
            return toString(json[name]);
        }
        return value;
    }

    public static Int32 toInt(Dictionary<string,object> json,string name,Int32 value) {
        if(json.ContainsKey(name)) {
            return toInt(json[name]);
        }
        return value;
    }

    public static UInt32 toUInt(Dictionary<string,object> json,string name,UInt32 value) {
        if(json.ContainsKey(name)) {
            return toUInt(json[name]);
        }
        return value;
    }

    public static Int64 toLong(Dictionary<string,object> json,string name,Int64 value) {
        if(json.ContainsKey(name)) {
            return toLong(json[name]);
        }
        return value;
    }

    public static UInt64 toULong(Dictionary<string,object> json,string name,UInt64 value) {
        if(json.ContainsKey(name)) {
            return toULong(json[name]);
        }
        return value;
    }

    public static float toFloat(Dictionary<string,object> json,string name,float value) {
        if(json.ContainsKey(name)) {
            return toFloat(json[name]);
        }
        return value;
    }

    public static double toDouble(Dictionary<string,object> json,string name,double value) {
        if(json.ContainsKey(name)) {
            return toDouble(json[name]);
        }
        return value;
    }

    public static T toEnum<T>(Dictionary<string,object> json,string name,T value) {
        if(json.ContainsKey(name)) {
            return toEnum<T>(json[name]);
        }
        return value;
    }

    /// <summary>
    /// Here the default is a date string, and it is parsed only when the key is absent.
    /// </summary>
    public static DateTime toDateTime(Dictionary<string,object> json,string name,string value) {
        if(json.ContainsKey(name)) {
            return toDateTime(json[name]);
        }
        return DateTime.Parse(value);
    }
    #endregion

    #region -- toXxxx(value) --
    public static string toString(object value) {
        return value.ToString();
    }

    /// <summary>
    /// A boxed Int64 is true when nonzero. Other values compare by lowercased text: "1", "yes" and
    /// "true" are true; "0", "no" and "false" are false; any other text, such as "maybe", is true.
    /// </summary>
    public static bool toBool(object value) {
        if(value.GetType()==typeof(System.Int64)) {
            return (((Int64)value)==0)?false:true;
        }
        switch(value.ToString().ToLower()) {
        case "1":
        case "yes":
        case "true":
            return true;

        case "0":
        case "no":
        case "false":
            return false;

        default:
            return true;
        }
    }

    /// <summary>
    /// Cuts at the first dot so that integer Parse can read the text: "12.7" gives "12", ".5" gives
    /// "0", and "7" is returned unchanged. There is no rounding, so "-1.9" gives "-1".
    /// </summary>
    private static string floor_string(string value) {
        int i = value.IndexOf('.');
        if(i<0) {
            return value;
        }
        if(0<i) {
            return value.Substring(0,i);
        }
        return "0";
    }

    /// <summary>
    /// null gives 0, and a boxed Int64 is cast directly; other values are parsed from their text
    /// after floor_string, so the string "3.9" yields 3.
    /// </summary>
    public static Int32 toInt(object value) {
        if(value==null) {
            return 0;
        }
        if(value.GetType()==typeof(System.Int64)) {
            return (Int32)((Int64)value);
        }
        return System.Int32.Parse(floor_string(value.ToString()));
    }

    public static UInt32 toUInt(object value) {
        if(value==null) {
            return 0;
        }
        if(value.GetType()==typeof(System.Int64)) {
            return (UInt32)((Int64)value);
        }
        return System.UInt32.Parse(floor_string(value.ToString()));
    }

    public static Int64 toLong(object value) {
        if(value==null) {
            return 0;
        }
        if(value.GetType()==typeof(System.Int64)) {
            return (Int64)value;
        }
        return System.Int64.Parse(floor_string(value.ToString()));
    }

    public static UInt64 toULong(object value) {
        if(value.GetType()==typeof(System.Int64)) {
            return (UInt64)((Int64)value);
        }
        return System.UInt64.Parse(floor_string(value.ToString()));
    }

    /// <summary>
    /// A boxed Int64 is read as hundredths, so 150 becomes 1.5f. Any other value must be a string,
    /// because it is cast to string before parsing.
    /// </summary>
    public static float toFloat(object value) {
        if(value.GetType()==typeof(System.Int64)) {
            return ((Int64)value)/100f;
        }
        return System.Single.Parse((string)value);
    }

    /// <summary>
    /// Same hundredths rule in double precision: 250 gives 2.5.
    /// </summary>
    public static double toDouble(object value) {
        if(value.GetType()==typeof(System.Int64)) {
            return ((Int64)value)/100.0;
        }
        return System.Double.Parse((string)value);
    }

    /// <summary>
    /// null gives DateTime.MinValue; otherwise the value must be a string that DateTime.Parse
    /// accepts.
    /// </summary>
    public static DateTime toDateTime(object value) {
        if(value==null) {
            return System.DateTime.MinValue;
        }
        return DateTime.Parse((string)value);
    }

    /// <summary>
    /// A boxed Int64 is narrowed to int and cast to the enum. A string starting with a digit goes
    /// through toInt, so "2" gives the member with value 2. Any other string is looked up as a
    /// member name by Enum.Parse.
    /// </summary>
    public static T toEnum<T>(object value) {
        if(value.GetType()==typeof(System.Int64)) {
            return (T)(object)((int)(Int64)value);
        }
        string str = (string)value;
        if(is_num(str)) {
            return (T)(object)toInt(value);
        }
        return (T)Enum.Parse(typeof(T),str);
    }

    public static T[] toArray<T>(object array) {
        List<T> list = new List<T>();
        foreach(var i in (List<object>)array) {
            list.Add(get<T>(i));
        }
        return list.ToArray();
    }

    public static object to<T>(object value) {
        if(typeof(T)==typeof(int)) {
            return toInt(value);
        } else
        if(typeof(T)==typeof(long)) {
            return toLong(value);
        } else
        if(typeof(T)==typeof(float)) {
            return toFloat(value);
        }
        return (string)value;
    }
    #endregion -- toXxxx(value) --

    #region -- encode --
    /// <summary>
    /// Only Int16, UInt16, Int32 and UInt32 are written as bare numbers. DateTime is quoted in
    /// yyyy-MM-dd HH:mm:ss form. Everything else, including Int64, bool and floating types, becomes
    /// an escaped quoted string, so 5 gives 5 but 5L gives "5".
    /// </summary>
    public static string encode(object value) {
        Type type = value.GetType();
        if(type==typeof(Int16) 
        || type==typeof(UInt16) 
        || type==typeof(Int32) 
        || type==typeof(UInt32)) {
            return string.Format("{0}",value);
        }
        if(type==typeof(DateTime)) {
            return string.Format("\"{0}\"", ((DateTime)value).ToString("yyyy-MM-dd HH:mm:ss"));
        }
        return string.Format("\"{0}\"",TextUtil.JsonText(value.ToString()));
    }

    public static string encode(string name,object value) {
        return string.Format("\"{0}\":{1}",name,encode(value));
    }

    /// <summary>
    /// The flag keeps a comma off the first element, so name "ids" with {1,2} gives "ids":[1,2],
    /// and an empty array gives "ids":[].
    /// </summary>
    public static string encode<T>(string name,T[] array) {
        string s = string.Format("\"{0}\":[",name);
        bool flag = true;
        foreach(T i in array) {
            if(flag==false) {
                s += ',';
            }
            s += encode(i);
            flag = false;
        }
        s += "]";
        return s;
    }
    #endregion -- encode --

    /// <summary>
    /// Checks only the first character, so "3abc" counts as numeric; null or empty text does not.
    /// </summary>
    private static bool is_num(string str) {
        if(string.IsNullOrEmpty(str)) {
            return false;
        }
        if(str[0]<'0') {
            return false;
        }
        if('9'<str[0]) {
            return false;
        }
        return true;
    }
}

/// <summary>
/// json.get(name, value) as JsonValue.get(json, name, value) (CommandoLog); "…".F(args) as string.Format.
/// </summary>
public static class JsonValueExtension
{
    public static T get<T>(this Dictionary<string,object> json,string name,T value) { return JsonValue.get<T>(json, name, value); }
    public static string F(this string format, params object[] args) { return string.Format(format, args); }
}

}
