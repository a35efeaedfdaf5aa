/*
 * Wraps one server reply. It holds either a raw response code and text, or a parsed JSON object
 * whose "header" supplies status, status_param and error_code and whose "data" holds the payload.
 */
using UnityEngine;
using System.Collections.Generic;

public class ServerResult
{
    public ServerResult (int code, string text)
    {
        _response_code	= code;
        _response_text	= text;
    }

    /// <summary>
    /// A parsed reply gets code 200 and no error text. Without a "header" entry the status fields
    /// stay 0, and without a "data" dictionary Data is null.
    /// </summary>
    public ServerResult (Dictionary<string,object> json)
    {
        _response_code	= 200;
        _response_text	= null;

        if (json.ContainsKey("header")) {
            var header				= json["header"] as Dictionary<string,object>;
            status				= pot.JsonValue.get(header, "status", status);
            status_param			= pot.JsonValue.get(header, "status_param", status_param);
            error_code	= pot.JsonValue.get(header, "error_code", error_code);
        }

        if (json.ContainsKey("data")) {
            data				= json["data"] as Dictionary<string,object>;
        }
    }

    public int	response_code { get { return _response_code; } }
    /// <summary>
    /// Text given to the first constructor; null for parsed replies.
    /// </summary>
    public string	error { get { return _response_text; } }

    //
    // "header":{"status":0,"status_param":0,"error_code":0}
    //

    public int	Status				{ get { return status; } }
    public int	StatusParam			{ get { return status_param; } }
    public int	ErrorCode			{ get { return error_code; } }

    public Dictionary<string,object>
                Data				{ get { return                                 data ; } }

    public override string ToString ()
    {
        return string.Format("{{status:{0},status_param:{1},error_code:{2}}}", status, status_param, error_code);
    }

    private int				_response_code;
    private string			_response_text;

    private int				status;
    private int				status_param;
    private int				error_code;
    private Dictionary<string,object>
                            data;
}
