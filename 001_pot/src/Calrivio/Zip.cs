using System;
using System.Collections;
using System.IO;
using System.IO.Compression;
using System.Xml;

namespace Calrivio {
	/// <summary>
	/// ZIP container: extracts a downloaded package into a folder (as a coroutine, with status
	/// callbacks), or reads entries of an archive held in memory.
	/// </summary>
	public class Zip {
		public const int STATUS_EXTRACT_START = 1;
		public const int STATUS_EXTRACTING = 2;
		public const int STATUS_EXTRACTED = 3;

		/// <summary>status, entry name, entries done, entry count</summary>
		public delegate void ExtractEvent( int status, string file, int num, int max );

		private ZipArchive archive;
		private string name;

		/// <summary>
		/// An archive in memory. Entries are looked up by path, else under the folder "name/".
		/// </summary>
		public Zip( byte[] data, string name ) {
			this.archive = new ZipArchive( new MemoryStream( data ), ZipArchiveMode.Read );
			this.name = name;
		}

		private ZipArchiveEntry entry( string path ) {
			ZipArchiveEntry e = archive.GetEntry( path );
			if ( e == null ) { e = archive.GetEntry( name + "/" + path ); }
			if ( e == null ) { throw new FileNotFoundException( string.Format( "{0}:{1}", name, path ) ); }
			return e;
		}

		public byte[] ReadBinary( string path ) {
			using ( Stream s = entry( path ).Open() )
			using ( MemoryStream m = new MemoryStream() ) {
				s.CopyTo( m );
				return m.ToArray();
			}
		}

		public XmlDocument ReadXml( string path ) {
			XmlDocument xml = new XmlDocument();
			using ( Stream s = entry( path ).Open() ) {
				xml.Load( s );
			}
			return xml;
		}

		/// <summary>
		/// Extracts every file of the archive zip under dir, keeping its folders and replacing
		/// files already there; one entry per frame. Reports EXTRACT_START (file = the archive),
		/// EXTRACTING after each entry, and EXTRACTED at the end.
		/// </summary>
		public static IEnumerator Extract( string zip, string dir, ExtractEvent callback ) {
			using ( ZipArchive archive = ZipFile.OpenRead( zip ) ) {
				int max = archive.Entries.Count;
				if ( callback != null ) { callback( STATUS_EXTRACT_START, zip, 0, max ); }
				string root = Path.GetFullPath( dir );
				int num = 0;
				foreach ( ZipArchiveEntry e in archive.Entries ) {
					string path = Path.GetFullPath( Path.Combine( root, e.FullName ) );
					if ( e.FullName.EndsWith( "/" ) ) {
						Directory.CreateDirectory( path );
					} else {
						Directory.CreateDirectory( Path.GetDirectoryName( path ) );
						e.ExtractToFile( path, true );
					}
					num++;
					if ( callback != null ) { callback( STATUS_EXTRACTING, e.FullName, num, max ); }
					yield return null;
				}
				if ( callback != null ) { callback( STATUS_EXTRACTED, zip, num, max ); }
			}
		}
	}
}
