// A plain stand-in for the Unity engine, not the engine: saved preferences kept in a plain text file,
// a line per key, read back on first use so progress lasts from one run to the next. The file is
// PLAYERPREFS_FILE, else playerprefs.txt in the working folder.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine {

	public class PlayerPrefs {
		static Dictionary<string, object> values;

		static string FilePath {
			get { return Environment.GetEnvironmentVariable( "PLAYERPREFS_FILE" ) ?? "playerprefs.txt"; }
		}

		static Dictionary<string, object> Values {
			get {
				if ( values == null ) {
					values = new Dictionary<string, object>();
					if ( File.Exists( FilePath ) ) {
						foreach ( string line in File.ReadAllLines( FilePath ) ) {
							string[] parts = line.Split( '\t', 3 );
							if ( parts[1] == "int" ) {
								values[parts[0]] = int.Parse( parts[2], CultureInfo.InvariantCulture );
							} else if ( parts[1] == "float" ) {
								values[parts[0]] = float.Parse( parts[2], CultureInfo.InvariantCulture );
							} else {
								values[parts[0]] = parts[2];
							}
						}
					}
				}
				return values;
			}
		}

		static T Get<T>( string key, T absent ) {
			object value;
			if ( Values.TryGetValue( key, out value ) && value is T ) {
				return (T)value;
			}
			return absent;
		}

		public static int GetInt( string key ) {
			return Get( key, 0 );
		}

		public static float GetFloat( string key ) {
			return Get( key, 0f );
		}

		public static string GetString( string key ) {
			return Get( key, "" );
		}

		public static void SetInt( string key, int value ) {
			Values[key] = value;
		}

		public static void SetFloat( string key, float value ) {
			Values[key] = value;
		}

		public static void SetString( string key, string value ) {
			Values[key] = value;
		}

		public static void DeleteAll() {
			Values.Clear();
		}

		public static void Save() {
			List<string> lines = new List<string>();
			foreach ( KeyValuePair<string, object> pair in Values ) {
				string kind = pair.Value is int ? "int" : pair.Value is float ? "float" : "string";
				lines.Add( pair.Key + "\t" + kind + "\t" + Convert.ToString( pair.Value, CultureInfo.InvariantCulture ) );
			}
			File.WriteAllLines( FilePath, lines );
		}
	}
}
