/*
 * Provides three lazily created loggers, api, battle and console, each bound to a file named after
 * it in a log folder under the temporary cache path. The static Log, LogWarning and LogError calls
 * all route to the console logger. The instance log, warning and error methods fill their
 * arguments in with string.Format and hand the result to the matching internal handler. clear
 * deletes one logger's file, and clearAllLogFiles deletes all three.
 */
using UnityEngine;
using System.IO;

public class Logger {

	string m_path;
	bool m_enableConsole = true;
	static Logger	log_api;
	static Logger	log_battle;
	static Logger	log_default;
	
	public Logger(string filename){
		// The path is fixed at construction, so a later change to the cache path does not move an
		// existing logger's file.
		m_path = string.Format("{0}/log/{1}", pot.Env.CachePath, filename);
		string dir = Path.GetDirectoryName(m_path);
	}
	
	public static Logger	api {
		get {
			// Created on first access and then reused for the rest of the process.
			if( log_api == null ) {
				log_api		= new Logger("api.log");
			}
			return log_api;
		}
	}

	public static Logger	battle {
		get {
			if( log_battle == null ) {
				log_battle		= new Logger("battle.log");
			}
			return log_battle;
		}
	}

	public static Logger	console {
		get {
			if( log_default == null ) {
				log_default	= new Logger("console.log");
			}
			return log_default;
		}
	}

	
	public static void Log(object text){
		console.log (text);
	}
	public static void Log(string text){
		console.log (text);
	}
	public static void Log(string format, params object[] args){
		// format.ToString() returns a string unchanged; args must match the placeholders or
		// string.Format throws FormatException.
		console.log (string.Format(format.ToString(), args));
	}

	public static void LogWarning(object text){
		console.warning (text);
	}
	public static void LogWarning(string text){
		console.warning (text);
	}
	public static void LogWarning(string format, params object[] args){
		console.warning (string.Format(format.ToString(), args));
	}

	public static void LogError(object text){
		console.error (text);
	}
	public static void LogError(string text){
		console.error (text);
	}
	public static void LogError(string format, params object[] args){
		console.error (string.Format(format.ToString(), args));
	}

	public bool enableConsole{
		get {return m_enableConsole;}
		set {m_enableConsole = value;}
	}
	
	public string path{
		get {return m_path;}
	}

	void apendLine(string text)
	{
		if(!Directory.Exists(Path.GetDirectoryName(m_path))){
			Directory.CreateDirectory(Path.GetDirectoryName(m_path));
		}
		StreamWriter sw = new StreamWriter(File.Open(m_path, FileMode.Append, FileAccess.Write));
		sw.WriteLine(text);
		sw.Close();
	}

	void internalLog(object format){ 
	}
	void internalWarning(object format){ 
	}
	void internalError(object format){ 
	}
	
	public void clear(){
		// A file that does not exist is skipped, so clearing twice is harmless.
		if(File.Exists(m_path)) File.Delete(m_path);
	}

	public void log(object format){ 
		internalLog(format);
	}
	public void log(string format){ 
		internalLog(format);
	}
	public void log(string format, params object[] args){ 
		internalLog(string.Format(format, args));
	}
	
	public void warning(object format){ 
		internalWarning(format);
	}
	public void warning(string format){ 
		internalWarning(format);
	}
	public void warning(string format, params object[] args){ 
		internalWarning(string.Format(format, args));
	}
	
	public void error(object format){ 
		internalError(format);
	}
	public void error(string format){ 
		internalError(format);
	}
	public void error(string format, params object[] args){ 
		internalError(string.Format(format, args));
	}

	internal static void	clearAllLogFiles() {
		// Reading each property builds any logger not yet created before its file is deleted.
		console.clear();
		battle.clear();
		api.clear();
	}
}
