/*
 * Gathers process-wide client settings: a shared random generator, a per-install identifier,
 * numeric forms of the client and data versions, server endpoint URLs, file helpers rooted in
 * Unity's persistent and cache folders, and the player and session ids. Endpoint and player id
 * settings live in PlayerPrefs. The last player id used on each server is kept under a SHA-1 of
 * that server's URL, so a host switch through ApiEndpointUrl can be bracketed by
 * saveCurrentHostSetting before and loadHostSetting after. Version strings are packed as
 * major*1000000 + minor*1000 + patch.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Text;

namespace pot {
	public static class Env {

		static System.Random	__random__			= new System.Random();
		public	static	System.Random	Random {
			get { return __random__; }
		}

		/// <summary>
		/// Guid.Empty marks an identifier not yet loaded in this process;
		/// clearDeviceUniqueIdentifier does not reset these cached values.
		/// </summary>
		static System.Guid	__identifier_1	= System.Guid.Empty;
		static System.Guid	__identifier_2	= System.Guid.Empty;
		
		/// <summary>
		/// Two-level storage: the PlayerPrefs entry under name holds a random 32-character hex key,
		/// and a file at &lt;first two chars of key&gt;/&lt;key&gt; under the persistent platform
		/// folder holds the real GUID. On first use both are created; if the file is later missing
		/// or empty, a fresh GUID is written there, so the returned value changes.
		/// </summary>
		static System.Guid getIdentifier(string name) {

			System.Guid	uuid;
			string		pref		= PlayerPrefs.GetString( name );

			if(	string.IsNullOrEmpty( pref ) ) {
				uuid			= System.Guid.NewGuid();

				System.Guid	uuid2	= System.Guid.NewGuid();
				pref			= uuid2.ToString("N");

				PlayerPrefs.SetString( name, pref );
				saveText( string.Format( "{0}/{1}", pref.Substring( 0, 2 ), pref), uuid.ToString("N") );
			}

			string	working = loadText(string.Format( "{0}/{1}", pref.Substring( 0, 2 ), pref) );

			if( string.IsNullOrEmpty( working ) ) {
				uuid			= System.Guid.NewGuid();
				saveText( string.Format( "{0}/{1}", pref.Substring( 0, 2 ), pref), uuid.ToString("N") );
			}
			else {
				uuid			= new System.Guid( working );
			}

			return uuid;
		}

		public static void	clearDeviceUniqueIdentifier() {
			PlayerPrefs.DeleteKey("__identifier_1");
			PlayerPrefs.DeleteKey("__identifier_2");
		}

		public static string deviceUniqueIdentifier {
			get {

				// Uses the stored identifiers only when the __identifier_1 preference is already
				// set; otherwise it falls back to Unity's device id. The result is the MD5 of both
				// GUIDs' 16 bytes each, 32 bytes in all, as 32 lowercase hex characters.
				string	pref		= PlayerPrefs.GetString( "__identifier_1", string.Empty );
				if( !string.IsNullOrEmpty( pref ) ) {

					if( __identifier_1 == System.Guid.Empty ) {
						__identifier_1	= getIdentifier( "__identifier_1" );
					}


					if( __identifier_2 == System.Guid.Empty ) {
						__identifier_2	= getIdentifier( "__identifier_2" );
					}

					List<byte>	array	= new List<byte>();
					array.AddRange( __identifier_1.ToByteArray() );
					array.AddRange( __identifier_2.ToByteArray() );
				
					hashMD5	h = new hashMD5( array.ToArray() );
						
					return h.ToHex();
				}
				return SystemInfo.deviceUniqueIdentifier;
			}
		}

		/**
		 * バージョンを数値化して返します。
		 * xx.yyy.zzz -> 0XXYYYZZZ を返します。
		 **/
		public	static	int clientVersion {
			// Packs the bundle version as major*1000000 + minor*1000 + patch, so 2.10.5 becomes
			// 2010005. Missing parts count as zero, each part must parse as an integer, and a part
			// of 1000 or more spills into the next field.
			get {

				string[]	argv		= BundleVersionString.Split( '.' );
				int			ret			= int.Parse( argv[ 0 ] ) * 1000 * 1000;
				if( argv.Length >= 2 ) {
					ret	+= int.Parse( argv[ 1 ] ) * 1000;
				}
				if( argv.Length >= 3 ) {
					ret += int.Parse( argv[ 2 ] );
				}
				return ret;
			}
		}

		public	static	string	clientVersionString {
			get {
				// Unpacks clientVersion, padding minor and patch to three digits: 2010005 gives
				// 2.010.005, so 2.10.5 does not come back as the same text.
				return string.Format( "{0}.{1}.{2}", (clientVersion / 1000000) % 1000, ((clientVersion / 1000) % 1000).ToString("000"), (clientVersion % 1000).ToString("000") );
			}
		}

		/**
		 * 試合バージョンを数値化して返します。
		 **/
		public	static	int dataVersion {
			get {
				return MstData.LibraryAsset.Version;
			}
		}

		public	static	string	dataVersionString {
			get {
				return string.Format( "{0}.{1}.{2}", (dataVersion / 1000000) % 1000, ((dataVersion / 1000) % 1000).ToString("000"), (dataVersion % 1000).ToString("000") );
			}
		}

		public	static	string networkVersionString {
			get {
				// Joins both versions padded to seven digits, plus a trailing 0: 2010005 and 7
				// give 201000500000070. Values above 9999999 make the string longer.
				return string.Format( "{0}{1}{2}", clientVersion.ToString("0000000"), dataVersion.ToString("0000000"), 0 );
			}
		}
	
		static	bool	m_isReviewMode	= true;
		
		public	static	bool	isReviewMode {
			get { return m_isReviewMode; }
			set { m_isReviewMode = value; }
		}

	
		/// <summary>
		/// Same packing as clientVersion for any dotted string, so results compare numerically:
		/// 1.9.0 (1009000) is less than 1.10.0 (1010000).
		/// </summary>
		public	static	int	versionToInt( string versionString ) {
	
			string[]	argv		= versionString.Split( '.' );
			int			ret			= int.Parse( argv[ 0 ] ) * 1000 * 1000;
			if( argv.Length >= 2 ) {
				ret	+= int.Parse( argv[ 1 ] ) * 1000;
			}
			if( argv.Length >= 3 ) {
				ret += int.Parse( argv[ 2 ] );
			}
			return ret;
		}

		public	static	bool	isAndroid {
			get {
				return Application.platform == RuntimePlatform.Android;
			}
		}
	
		public static string Platform {
			get {
				switch( Application.platform) {
					// Any platform not listed below, iOS included, reports iPhone.
					default: return "iPhone";
					case RuntimePlatform.Android: return "Android";
					case RuntimePlatform.WindowsPlayer:
					case RuntimePlatform.WindowsEditor: return "StandaloneWindows";
					case RuntimePlatform.OSXPlayer:
					case RuntimePlatform.OSXEditor: return "StandaloneOSXIntel";
			
				}
			}
		}

		static string apiEndpointUrl = "http://api-host.example/pot/api";
		static string webEndpointUrl = "http://api-host.example/pot/web";
		
		static void initUrl() {
			
		}


		public static string ApiEndpointUrl {
			set {
				apiEndpointUrl = value;

				PlayerPrefs.SetString( "api_endpoint", apiEndpointUrl );
				// Every /api in the URL becomes /web, so the web endpoint follows each change; the
				// new value is stored under api_endpoint.
				webEndpointUrl	= apiEndpointUrl.Replace( "/api", "/web" );
			}
		}
		public static string contentsUrl
		{
			get {return apiEndpointUrl;}
		}


		
		public static string wevBaseUrl
		{
			get { return webEndpointUrl;}
		}
		
		public static string versionsUrl
		{
			get {return contentsUrl + "/" + clientVersionString;}
		}
		public static string ContentsPath{
			get {return "file://" + Application.persistentDataPath + "/" + Platform;}
		}
		public static string StreamingAssetsPath{
			get {
				if(SystemInfo.operatingSystem.Contains("Android"))return Application.streamingAssetsPath;
				return "file://" + Application.streamingAssetsPath;
			}
		}
		public static string StoragePath{
			get {return Application.persistentDataPath;}
		}
		public static string CachePath{
			get {return Application.temporaryCachePath;}
		}
		public static void saveTextCache(string filename, string text){
			string path = string.Format("{0}/{1}", Application.temporaryCachePath, filename);
			// The parent folder is created first because File.WriteAllText does not create it; an
			// existing file is replaced whole.
			if(!System.IO.Directory.Exists(System.IO.Path.GetDirectoryName(path))){
				System.IO.Directory.CreateDirectory(System.IO.Path.GetDirectoryName(path));
			}
			System.IO.File.WriteAllText(path, text);
		}
		public static string loadTextCache(string filename){
			string path = string.Format("{0}/{1}", Application.temporaryCachePath, filename);
			// Returns null, not an empty string, when the file is absent.
			if(System.IO.File.Exists(path)) return System.IO.File.ReadAllText(path);
			return null;
		}
		
		public static void saveText(string filename, string text){
			// Files live in a per-platform subfolder of persistent data, the same root that
			// getIdentifier's files use.
			string path = string.Format("{0}/{1}/{2}", Application.persistentDataPath, Platform, filename);
			if(!System.IO.Directory.Exists(System.IO.Path.GetDirectoryName(path))){
				System.IO.Directory.CreateDirectory(System.IO.Path.GetDirectoryName(path));
			}
			System.IO.File.WriteAllText(path, text);
		}
		public static string loadText(string filename){
			string path = string.Format("{0}/{1}/{2}", Application.persistentDataPath, Platform, filename);
			if(System.IO.File.Exists(path)) return System.IO.File.ReadAllText(path);
			return null;
		}
		public static bool exists(string filename){
			string path = string.Format("{0}/{1}/{2}", Application.persistentDataPath, Platform, filename);
			return System.IO.File.Exists(path);
		}
		
		public static void apendLine(string filename, string text){
			string path = string.Format("{0}/{1}", Application.temporaryCachePath, filename);
			if(!System.IO.Directory.Exists(System.IO.Path.GetDirectoryName(path))){
				System.IO.Directory.CreateDirectory(System.IO.Path.GetDirectoryName(path));
			}

			// Append mode creates the file when it is absent and adds one line at its end.
			System.IO.StreamWriter sw = new System.IO.StreamWriter(System.IO.File.Open(path, System.IO.FileMode.Append, System.IO.FileAccess.Write));
			sw.WriteLine(text);
			sw.Close();

		}
		




		public static void log(object format){
			Logger.api.log(format);
		}
		
		public static void log(object format, params object[] args){
			// The format is turned to text and filled with args before going to the api logger.
			log(string.Format(format.ToString(), args));
		}

		public static string BundleVersionString {
			get { 
				return appBundleInfo.bundleVersion;
			}
		}
		

		public static long PlayerID {
			get {
				long	ret			= 0;
				string	id_str		= PlayerPrefs.GetString( "player_id");
				if( ! string.IsNullOrEmpty( id_str ) ) {
					// Absent or empty gives 0; stored text that is not a valid long makes
					// long.Parse throw.
					ret				= long.Parse( id_str );
				}

				return ret;
			}
			set {

				PlayerPrefs.SetString( "player_id", value.ToString() );
			}
		}

		static	string	sessionID		= string.Empty;

		public static string SessionID {
			get {return sessionID;}
			set {sessionID = value;}
		}

		public static	bool	devOffline {
			get { return false; } // 仕様がかわったようです
			// Assignments are ignored, so the getter keeps returning false.
			set {}
		}

		#region サーバー切り替え時のユーザID読み込み・格納

		/**
		 * 現在のサーバー設定を保存する
		 **/
		internal	static	void	saveCurrentHostSetting() {

			// Keys the stored player id by the 40-character SHA-1 hex of the current endpoint, so
			// each server keeps its own last player.
			hashSHA1	h	= new hashSHA1( System.Text.Encoding.UTF8.GetBytes(contentsUrl) );

			Logger.api.log( "saveCurrentHostSetting:{0}={1}", h.ToHex(), contentsUrl );

			PlayerPrefs.SetString( h.ToHex(), PlayerID.ToString() );
			// Save writes PlayerPrefs to disk now rather than at a normal quit.
			PlayerPrefs.Save();
		}

		/**
		 * 指定されたホストの最終ログインユーザ情報を取得する
		 **/
		internal	static	long	loadHostSetting( string url ) {
			Logger.api.log( "loadHostSetting:{0}", url );

			hashSHA1	h	= new hashSHA1( System.Text.Encoding.UTF8.GetBytes(url) );

			Logger.api.log( "loadHostSetting:{0}={1}", h.ToHex(), url );

			// The URL must match the saved one byte for byte, since any difference changes the
			// hash key; an unknown host gives 0.
			string	s	= PlayerPrefs.GetString( h.ToHex() );
			if( string.IsNullOrEmpty( s ) ) {
				return 0;
			}

			return long.Parse( s );
		}
		#endregion

		/**
		 * ハッシュの実装
		 **/
		internal class hashMD5
		{
			byte[]	hash;

			internal	hashMD5( byte[] data ) {
				System.Security.Cryptography.HashAlgorithm	h	= new System.Security.Cryptography.MD5CryptoServiceProvider();
				hash	= h.ComputeHash( data );
			}

			/// <summary>
			/// Lowercase, two hex digits per byte, 32 characters for MD5.
			/// </summary>
			public	string	ToHex() {
				System.Text.StringBuilder	str		= new System.Text.StringBuilder();
				foreach( byte b in hash )
				{
					str.Append(b.ToString("x2"));
				}
				return str.ToString();
			}

			public override string ToString()
			{
				// Base64 of the hex text's UTF-8 bytes, not of the raw hash, so 32 hex characters
				// become 44.
				return System.Convert.ToBase64String(Encoding.UTF8.GetBytes( ToHex() ) );
			}
		}

		internal class hashSHA1
		{
			byte[]	hash;

			internal hashSHA1( byte[] data ) {
				System.Security.Cryptography.HashAlgorithm	h	= new System.Security.Cryptography.SHA1CryptoServiceProvider();
				hash	= h.ComputeHash( data );
			}
			
			public	string	ToHex() {
				System.Text.StringBuilder	str		= new System.Text.StringBuilder();
				foreach( byte b in hash )
				{
					str.Append(b.ToString("x2"));
				}
				return str.ToString();
			}
			
			public override string ToString()
			{
				// Same encoding as hashMD5: 40 hex characters become 56 Base64 characters.
				return System.Convert.ToBase64String(Encoding.UTF8.GetBytes( ToHex() ) );
			}
		}

	};
}
