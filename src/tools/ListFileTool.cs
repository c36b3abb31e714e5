using System;
using System.Collections.Generic;
using System.IO;

namespace tools
{
	/// <summary>
	/// Writes lists of lines to files and finds files in the program's folder.
	/// </summary>
	public class ListFileTool
	{
		/// <summary>
		/// Writes one line per entry; overwrite false appends to what the file holds.
		/// </summary>
		public void SaveListToFile( string path, List<string> lines, bool overwrite )
		{
			using ( StreamWriter writer = new StreamWriter( path, !overwrite ) )
			{
				foreach ( string line in lines )
				{
					writer.WriteLine( line );
				}
			}
		}

		/// <summary>
		/// The full path of name in the folder the program was started from.
		/// </summary>
		public string GetDirectoryOfFile( string name )
		{
			return Path.Combine( AppDomain.CurrentDomain.BaseDirectory, name );
		}
	}
}
