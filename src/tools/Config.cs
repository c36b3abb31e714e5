using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace tools
{
	/// <summary>
	/// Reads "key value" files, one key a line with the rest of the line as its value. Every
	/// read names the file and key in a failed result when the key is missing or does not parse.
	/// </summary>
	public class Config
	{
		private Dictionary<string, string> m_Values;
		private string m_FileName;

		public Config()
		{
			m_Values = new Dictionary<string, string>();
			m_FileName = "";
		}

		public ToolsResult Open( string path )
		{
			m_Values.Clear();
			m_FileName = path;
			if ( !File.Exists( path ) )
			{
				return new ToolsResult( "Config file missing", "Could not open the file " + path );
			}

			foreach ( string line in File.ReadAllLines( path ) )
			{
				string text = line.Trim();
				if ( text.Length > 0 )
				{
					int split = text.IndexOf( ' ' );
					if ( split < 0 )
						m_Values[ text ] = "";
					else
						m_Values[ text.Substring( 0, split ) ] = text.Substring( split + 1 ).Trim();
				}
			}
			return new ToolsResult();
		}

		public ToolsResult GetString( string key, ref string value )
		{
			string text;
			if ( !m_Values.TryGetValue( key, out text ) )
				return Missing( key );
			value = text;
			return new ToolsResult();
		}

		public ToolsResult GetBool( string key, ref bool value )
		{
			string text = null;
			bool parsed;
			if ( GetString( key, ref text ).Failed || !bool.TryParse( text, out parsed ) )
				return Missing( key );
			value = parsed;
			return new ToolsResult();
		}

		public ToolsResult GetInt( string key, ref int value )
		{
			string text = null;
			int parsed;
			if ( GetString( key, ref text ).Failed ||
				 !int.TryParse( text, NumberStyles.Integer, CultureInfo.InvariantCulture, out parsed ) )
				return Missing( key );
			value = parsed;
			return new ToolsResult();
		}

		public ToolsResult GetFloat( string key, ref float value )
		{
			string text = null;
			float parsed;
			if ( GetString( key, ref text ).Failed ||
				 !float.TryParse( text, NumberStyles.Float, CultureInfo.InvariantCulture, out parsed ) )
				return Missing( key );
			value = parsed;
			return new ToolsResult();
		}

		/// <summary>
		/// Space separated whole numbers; append false empties the list first. Nothing is added
		/// unless every number parses.
		/// </summary>
		public ToolsResult GetIntList( string key, List<int> list, bool append )
		{
			string text = null;
			if ( GetString( key, ref text ).Failed )
				return Missing( key );

			List<int> values = new List<int>();
			foreach ( string part in text.Split( new char[] { ' ' }, System.StringSplitOptions.RemoveEmptyEntries ) )
			{
				int parsed;
				if ( !int.TryParse( part, NumberStyles.Integer, CultureInfo.InvariantCulture, out parsed ) )
					return Missing( key );
				values.Add( parsed );
			}

			if ( !append )
				list.Clear();
			list.AddRange( values );
			return new ToolsResult();
		}

		private ToolsResult Missing( string key )
		{
			return new ToolsResult( "Config read error", "The key \"" + key + "\" is missing or has a bad value in " + m_FileName );
		}
	}
}
