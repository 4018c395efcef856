using System.Collections.ObjectModel;
using System.Globalization;
using System;

namespace Torribex.CTools.Brres.ObjModel
{
	/// <summary>
	/// A single Command in the Wavefront MOD definition file format.
	/// </summary>
	public class ModelObjCommand
	{
		/// <summary>
		/// Identifier for comments.
		/// </summary>
		internal static char[] Comment = new char[]{ '#' };
		
		/// <summary>
		/// Identifiers for whitespace.
		/// </summary>
		internal static char[] WhiteSpace = new char[]{ ' ', '\t' };
		
		/// <summary>
		/// Identifier for slashes.
		/// </summary>
		internal static char[] Slash = new char[]{ '/' };
		
		/// <summary>
		/// Identifier for a slash determining a command continues on the same line as the next.
		/// </summary>
		internal static string SameLineSlash = "\\";
		
		/// <summary>
		/// Identifiers for newline.
		/// </summary>
		internal static string[] NewLine = new string[]{ "\n", "\r" };
		
		/// <summary>
		/// Identifiers for commands.
		/// </summary>
		internal static string[] Commands = new string[]{ "call", "scmp", "csh", "v", "vt", "vn", "vp", "cstype", "deg", "bmat", "step", "p", "l", "f", "curv", "curv2", "surf", "parm", "trim", "hole", "scrv", "sp", "end", "con", "g", "s", "mg", "o", "bevel", "c_interp", "d_interp", "lod", "maplib", "mtllib", "usemap", "usemtl", "shadow_obj", "trace_obj", "ctech", "stech", "bsp", "bzp", "cdc", "cdp", "res" };
		
		/// <summary>
		/// Identifiers for curve and surface types.
		/// </summary>
		internal static string[] CsTypes = new string[]{ "bmatrix", "basis matrix", "bezier", "Bezier", "bspline", "B-spline", "cardinal", "Cardinal", "taylor", "Taylor" };
		
		/// <summary>
		/// Gets the instruction of a command.
		/// </summary>
		public ModelObjInstruction Instruction
		{
			get
			{
				// An unknown name gives IndexOf -1, which becomes enum value 0. Enum values from 1
				// on must follow the order of Commands. For example, "v" sits at index 3 and so
				// maps to value 4.
				return ( ModelObjInstruction )( 1 + Array.IndexOf< string >( Commands, Name.ToLower() ) );
			}
			set
			{
				// The enum member's name is stored, so each enum name must spell its entry in
				// Commands.
				Name = value.ToString();
			}
		}
		
		/// <summary>
		/// Gets or sets the name of the instruction.
		/// </summary>
		public string Name
		{
			get;
			set;
		}
		
		/// <summary>
		/// Gets the parsed arguments of the command.
		/// </summary>
		public ReadOnlyCollection< string > Arguments
		{
			get
			{
				// The string is split afresh on every access, on spaces and tabs, with empty
				// entries dropped. A blank ArgumentString gives an empty collection.
				return new ReadOnlyCollection< string >( ArgumentString.Split( WhiteSpace, StringSplitOptions.RemoveEmptyEntries ) );
			}
		}
		
		/// <summary>
		/// Gets or sets the raw argument string.
		/// </summary>
		public string ArgumentString
		{
			get;
			set;
		}
		
		/// <summary>
		/// Gets or sets the <see cref="Name"/> and <see cref="ArgumentString"/> as they appear in a MOD file.
		/// </summary>
		public string Line
		{
			get
			{
				// A space is always added, so a command with no arguments ends with a trailing
				// space.
				return Name + ' ' + ArgumentString;
			}
			set
			{
				string name;
				string arguments;
				
				FromLine( value, out name, out arguments );
				
				Name = name;
				ArgumentString = arguments;
			}
		}
		
		/// <summary>
		/// Gets a value indicating whether the <see cref="Name"/> is valid.
		/// </summary>
		public bool IsNameValid
		{
			get
			{
				// The match is made on the lower-cased name, so it ignores case against the
				// lower-case entries in Commands.
				return Array.IndexOf< string >( Commands, Name.ToLower() ) != -1;
			}
		}
		
		/// <summary>
		/// Create an empty command.
		/// </summary>
		public ModelObjCommand()
		{
			Name = "";
			ArgumentString = "";
		}
		
		/// <summary>
		/// Creates a command from a line.
		/// </summary>
		/// <param name="line">"Name arguments".</param>
		public ModelObjCommand( string line )
		{
			string name;
			string arguments;
			
			FromLine( line, out name, out arguments );
			
			Name = name;
			ArgumentString = arguments;
		}
		
		/// <summary>
		/// Converts a "name arguments" command string to a name and argument string pair.
		/// </summary>
		/// <param name="line">"Name arguments".</param>
		/// <param name="Name">Parsed name.</param>
		/// <param name="ArgumentString">Parsed arguments.</param>
		private static void FromLine( string line, out string Name, out string ArgumentString )
		{
			// Comments are removed before the split, so a '#' can never become part of the name.
			line = CleanLine( line );
			
			// Only the first space or tab separates the name from the arguments.
			int argumentIndex = line.IndexOfAny( WhiteSpace );
			
			if ( argumentIndex == -1 )
			{
				// With no space or tab at all, the whole line is the name and the arguments are empty.
				argumentIndex = line.Length;
			}
			
			// For example, "V 1 2 3" gives the name "v" and the arguments "1 2 3".
			Name = line.Substring( 0, argumentIndex ).ToLower();
			
			if ( line.Length > argumentIndex )
			{
				ArgumentString = line.Substring( argumentIndex+1, line.Length-argumentIndex-1 );
			}
			else
			{
				ArgumentString = "";
			}
		}
		
		/// <summary>
		/// Removes comments and new lines.
		/// </summary>
		/// <param name="line">Raw command line.</param>
		/// <returns>Cleaned command line.</returns>
		private static string CleanLine( string line )
		{
			for ( int i = 0; i < NewLine.Length; i++ )
			{
				line = line.Replace( NewLine[ i ], "" );
			}
			
			// Everything from the first '#' onward is dropped. A line that starts with '#' becomes
			// empty.
			line = line.Split( Comment, StringSplitOptions.None )[ 0 ];
			
			line = line.Trim();
			
			return line;
		}
		
		/// <summary>
		/// Determines whether the <see cref="Arguments"/> is valid.
		/// </summary>
		/// <returns><c>true</c> if <see cref="Arguments"/> is valid; otherwise, <c>false</c>.</returns>
		public bool IsArgumentsValid()
		{
			ReadOnlyCollection< string > arguments = Arguments;
			
			string csType;
			
			switch ( Instruction )
			{
				case ModelObjInstruction.call:
					if ( arguments.Count < 1 )
					{
						return false;
					}
					
					return ( arguments[ 0 ].EndsWith( ".obj", StringComparison.OrdinalIgnoreCase ) || arguments[ 0 ].EndsWith( ".mod", StringComparison.OrdinalIgnoreCase ) );

				case ModelObjInstruction.scmp:
					return arguments.Count >= 1;

				case ModelObjInstruction.csh:
					return arguments.Count >= 1;

				case ModelObjInstruction.v:
					if ( arguments.Count != 3 && arguments.Count != 4 )
					{
						return false;
					}
					
					return AllFloats( arguments );
					
				case ModelObjInstruction.vp:
					if ( arguments.Count != 2 && arguments.Count != 3 )
					{
						return false;
					}
					
					return AllFloats( arguments );
					
				case ModelObjInstruction.vn:
					if ( arguments.Count != 3 )
					{
						return false;
					}
					
					return AllFloats( arguments );
					
				case ModelObjInstruction.vt:
					if ( arguments.Count < 1 || arguments.Count > 3 )
					{
						return false;
					}
					
					return AllFloats( arguments );
					
				case ModelObjInstruction.cstype:
					if ( arguments.Count < 1 || arguments.Count > 3 )
					{
						return false;
					}
					
					// The "rat" prefix is optional, and the remaining text is looked up without
					// it.
					if ( ArgumentString.StartsWith( "rat" ) )
					{
						csType = ArgumentString.Substring( 3 ).Trim();
					}
					else
					{
						csType = ArgumentString;
					}
					
					// The whole ArgumentString is compared, not just the first token, so two-word
					// types such as "basis matrix" can match. The match is case-sensitive.
					return Array.IndexOf< string >( CsTypes, csType ) != -1;

				case ModelObjInstruction.deg:
					if ( arguments.Count != 1 && arguments.Count != 2 )
					{
						return false;
					}
					
					return AllIntegers( arguments );
					
				case ModelObjInstruction.bmat:
					if ( arguments.Count < 1 )
					{
						return false;
					}
					
					// The first argument names the direction and must be "u" or "v". Every value
					// after it must be a float.
					if ( arguments[ 0 ] != "u" && arguments[ 0 ] != "v" )
					{
						return false;
					}
					
					return AllFloats( arguments, 1 );

				case ModelObjInstruction.step:
					if ( arguments.Count != 1 && arguments.Count != 2 )
					{
						return false;
					}
					
					return AllIntegers( arguments );

				case ModelObjInstruction.p:
					if ( arguments.Count < 1 )
					{
						return false;
					}
					
					return AllIntegers( arguments );
					
				case ModelObjInstruction.l:
					if ( arguments.Count < 2 )
					{
						return false;
					}
					
					// Each vertex reference has up to two slash-separated parts, for example
					// "3/7".
					return AllSplitIntegersOrEmpty( arguments, 2 );
					
				case ModelObjInstruction.f:
					if ( arguments.Count < 3 )
					{
						return false;
					}
					
					// Each vertex reference has up to three slash-separated parts, for example
					// "1/2/3" or "1//3".
					return AllSplitIntegersOrEmpty( arguments, 3 );

				case ModelObjInstruction.curv:
					if ( arguments.Count < 4 )
					{
						return false;
					}
					
					// The first two values are parameter floats. The rest are control point
					// integers.
					return AllFloats( arguments, 0, 2 ) && AllIntegers( arguments, 2 );

				case ModelObjInstruction.curv2:
					if ( arguments.Count < 2 )
					{
						return false;
					}
					
					return AllIntegers( arguments );

				case ModelObjInstruction.surf:
					if ( arguments.Count < 6 )
					{
						return false;
					}
					
					// The first four values are floats. The remaining tokens are slash-separated
					// references with up to three parts each.
					return AllFloats( arguments, 0, 4 ) && AllSplitIntegersOrEmpty( arguments, 4, 3 );

				case ModelObjInstruction.parm:
					if ( arguments.Count < 3 )
					{
						return false;
					}
					
					if ( arguments[ 0 ] != "u" && arguments[ 0 ] != "v" )
					{
						return false;
					}
					
					return AllFloats( arguments, 1 );

				case ModelObjInstruction.trim:
				case ModelObjInstruction.hole:
				case ModelObjInstruction.scrv:
					if ( arguments.Count < 3 || ( double )arguments.Count / 3 != arguments.Count / 3 )
					{
						return false;
					}
					
					for ( int i = 0; i < arguments.Count; i+=3 )
					{
						if ( !AllFloats( arguments, i, i+2 ) || !IsInteger( arguments[ i+2 ] ) )
						{
							return false;
						}
					}
					
					return true;
					
				case ModelObjInstruction.sp:
					if ( arguments.Count < 1 )
					{
						return false;
					}
					
					return AllIntegers( arguments );

				case ModelObjInstruction.end:
					return arguments.Count == 0;

				case ModelObjInstruction.con:
					if ( arguments.Count != 8 )
					{
						return false;
					}

					// The expected layout is integer, float, float, integer, integer, float,
					// float, integer.
					return IsInteger( arguments[ 0 ] ) && AllFloats( arguments, 1, 3 ) && AllIntegers( arguments, 3, 5 ) && AllFloats( arguments, 5, 7 ) && IsInteger( arguments[ 7 ] );

				case ModelObjInstruction.g:
					return arguments.Count != 0;

				case ModelObjInstruction.s:
					if ( arguments.Count != 1 )
					{
						return false;
					}
					
					// Only a lower-case "off" or an integer is accepted.
					return ( arguments[ 0 ] == "off" || IsInteger( arguments[ 0 ] ) );

				case ModelObjInstruction.mg:
					if ( arguments.Count != 2 )
					{
						return false;
					}
					
					// The first value is "off" or an integer, and the second must be a float.
					return ( arguments[ 0 ] == "off" || IsInteger( arguments[ 0 ] ) ) && IsFloat( arguments[ 1 ] );

				case ModelObjInstruction.o:
					return arguments.Count != 0;
					
				case ModelObjInstruction.bevel:
				case ModelObjInstruction.c_interp:
				case ModelObjInstruction.d_interp:
					if ( arguments.Count != 1 )
					{
						return false;
					}
					
					return arguments[ 0 ] == "off" || arguments[ 0 ] == "on";
					
				case ModelObjInstruction.lod:
					if ( arguments.Count != 1 )
					{
						return false;
					}
					
					return ( IsInteger( arguments[ 0 ] ) );
					
				case ModelObjInstruction.maplib:
				case ModelObjInstruction.mtllib:
					return arguments.Count > 0;
					
				case ModelObjInstruction.usemap:
				case ModelObjInstruction.usemtl:
				case ModelObjInstruction.shadow_obj:
				case ModelObjInstruction.trace_obj:
					return arguments.Count > 0;
					
				case ModelObjInstruction.ctech:
					if ( arguments.Count != 2 && arguments.Count != 3 )
					{
						return false;
					}
					
					if ( arguments[ 0 ] == "cparm" || arguments[ 0 ] == "cspace" )
					{
						if ( arguments.Count == 2 )
						{
							return AllFloats( arguments, 1 );
						}
					}
					
					return arguments[ 0 ] == "curv" && arguments.Count == 3 && AllFloats( arguments, 1 );
					
				case ModelObjInstruction.stech:
					if ( arguments.Count != 2 && arguments.Count != 3 )
					{
						return false;
					}
					
					if ( arguments[ 0 ] == "cparmb" || arguments[ 0 ] == "cspace" )
					{
						if ( arguments.Count == 2 )
						{
							return AllFloats( arguments, 1 );
						}
					}
					
					if ( arguments[ 0 ] == "cparma" || arguments[ 0 ] == "curv" )
					{
						if ( arguments.Count == 3 )
						{
							return AllFloats( arguments, 1 );
						}
					}
					
					return false;
					
				case ModelObjInstruction.bsp:
				case ModelObjInstruction.bzp:
				case ModelObjInstruction.cdp:
					if ( arguments.Count != 16 )
					{
						return false;
					}
					
					return AllIntegers( arguments );
					
				case ModelObjInstruction.cdc:
					if ( arguments.Count < 4 )
					{
						return false;
					}
					
					return AllIntegers( arguments );

				case ModelObjInstruction.res:
					if ( arguments.Count < 2 )
					{
						return false;
					}
					
					return AllIntegers( arguments );

				// This branch is also reached for value 0, which stands for a name not found in
				// Commands.
				default:
					return false;
			}
		}

		/// <summary>
		/// Determines whether the specified value is integer.
		/// </summary>
		/// <param name="value">The string value.</param>
		/// <returns><c>true</c> if the specified value is integer; otherwise, <c>false</c>.</returns>
		private static bool IsInteger( string value )
		{
			int parsedInteger;
			
			// The invariant culture is tried first, then the current culture, so both "." and a
			// local decimal mark are accepted. NumberStyles.Number does not allow exponents.
			if ( int.TryParse( value, NumberStyles.Number, CultureInfo.InvariantCulture, out parsedInteger ) )
			{
				return true;
			}
			
			return int.TryParse( value, NumberStyles.Number, CultureInfo.CurrentCulture, out parsedInteger );
		}
		
		/// <summary>
		/// Determines whether all the specified values are integers.
		/// </summary>
		/// <param name="values">The string values.</param>
		/// <returns><c>true</c> if all the specified values are integers; otherwise, <c>false</c>.</returns>
		private static bool AllIntegers( ReadOnlyCollection< string > values )
		{
			return AllIntegers( values, 0, values.Count );
		}
		
		/// <summary>
		/// Determines whether all the specified values are integers.
		/// </summary>
		/// <param name="values">The string values.</param>
		/// <param name="offset">The starting offset, inclusive.</param>
		/// <returns><c>true</c> if all the specified values are integers; otherwise, <c>false</c>.</returns>
		private static bool AllIntegers( ReadOnlyCollection< string > values, int offset )
		{
			return AllIntegers( values, offset, values.Count );
		}
		
		/// <summary>
		/// Determines whether all the specified values are integers.
		/// </summary>
		/// <param name="values">The string values.</param>
		/// <param name="offset">The starting offset, inclusive.</param>
		/// <param name="count">The ending offset, exclusive.</param>
		/// <returns><c>true</c> if all the specified values are integers; otherwise, <c>false</c>.</returns>
		private static bool AllIntegers( ReadOnlyCollection< string > values, int offset, int count )
		{
			for ( int i = offset; i < count; i++ )
			{
				if ( !IsInteger( values[ i ] ) )
				{
					return false;
				}
			}
			
			return true;
		}
		
		///<summary>
		///Determines whether all the specified values are delimited integers or empty.
		///</summary>
		///<param name="values">The delimited string values.</param>
		///<param name="elements">The number of delimited values expected.</param>
		///<returns><c>true</c> if all the specified values are delimited integers or empty; otherwise, <c>false</c>.</returns>
		private static bool AllSplitIntegersOrEmpty( ReadOnlyCollection< string > values, int elements )
		{
			return AllSplitIntegersOrEmpty( values, 0, elements, values.Count );
		}
		
		///<summary>
		///Determines whether all the specified values are delimited integers or empty.
		///</summary>
		///<param name="values">The delimited string values.</param>
		///<param name="offset">The starting offset, inclusive.</param>
		///<param name="elements">The number of delimited values expected.</param>
		///<returns><c>true</c> if all the specified values are delimited integers or empty; otherwise, <c>false</c>.</returns>
		private static bool AllSplitIntegersOrEmpty( ReadOnlyCollection< string > values, int offset, int elements )
		{
			return AllSplitIntegersOrEmpty( values, offset, elements, values.Count );
		}
		
		///<summary>
		///Determines whether all the specified values are delimited integers or empty.
		///</summary>
		///<param name="values">The delimited string values.</param>
		///<param name="offset">The starting offset, inclusive.</param>
		///<param name="elements">The number of delimited values expected.</param>
		///<param name="count">The ending offset, exclusive.</param>
		///<returns><c>true</c> if all the specified values are delimited integers or empty; otherwise, <c>false</c>.</returns>
		private static bool AllSplitIntegersOrEmpty( ReadOnlyCollection< string > values, int offset, int elements, int count )
		{
			// The first token fixes which parts are empty. Every later token must leave the same
			// parts empty.
			bool[] emptyValues = new bool[ elements ];
			
			for ( int i = offset; i < count; i++ )
			{
				string[] valuePair = values[ i ].Split( Slash, StringSplitOptions.None );
				
				// A token with more parts than elements is rejected, while one with fewer parts is
				// still checked.
				if ( valuePair.Length > emptyValues.Length )
				{
					return false;
				}
				
				for ( int n = 0; n < valuePair.Length; n++ )
				{
					if ( i == offset )
					{
						emptyValues[ n ] = string.IsNullOrEmpty( valuePair[ n ] );
						
						// The first part, the vertex index, may never be empty.
						if ( n == 0 && emptyValues[ n ] )
						{
							return false;
						}
					}
					else if ( emptyValues[ n ] != string.IsNullOrEmpty( valuePair[ n ] ) )
					{
						return false;
					}
				}
				
				// Empty parts are skipped here. Every part that is present must be an integer.
				if ( !AllIntegers( new ReadOnlyCollection< string >( values[ i ].Split( Slash, StringSplitOptions.RemoveEmptyEntries ) ), 0 ) )
				{
					return false;
				}
			}
			
			return true;
		}
		
		/// <summary>
		/// Determines whether the specified value is a float.
		/// </summary>
		/// <param name="value">The string value.</param>
		/// <returns><c>true</c> if the specified value is a float; otherwise, <c>false</c>.</returns>
		private static bool IsFloat( string value )
		{
			float parsedFloat;
			
			// The same culture fallback as IsInteger applies, so an exponent form such as "1e5" is
			// rejected.
			if ( float.TryParse( value, NumberStyles.Number, CultureInfo.InvariantCulture, out parsedFloat ) )
			{
				return true;
			}
			
			return float.TryParse( value, NumberStyles.Number, CultureInfo.CurrentCulture, out parsedFloat );
		}
		
		/// <summary>
		/// Determines whether all the specified values are floats.
		/// </summary>
		/// <param name="values">The string values.</param>
		/// <returns><c>true</c> if all the specified values are floats; otherwise, <c>false</c>.</returns>
		private static bool AllFloats( ReadOnlyCollection< string > values )
		{
			return AllFloats( values, 0, values.Count );
		}
		
		/// <summary>
		/// Determines whether all the specified values are floats.
		/// </summary>
		/// <param name="values">The string values.</param>
		/// <param name="offset">The starting offset, inclusive.</param>
		/// <returns><c>true</c> if all the specified values are floats; otherwise, <c>false</c>.</returns>
		private static bool AllFloats( ReadOnlyCollection< string > values, int offset )
		{
			return AllFloats( values, offset, values.Count );
		}
		
		/// <summary>
		/// Determines whether all the specified values are floats.
		/// </summary>
		/// <param name="values">The string values.</param>
		/// <param name="offset">The starting offset, inclusive.</param>
		/// <param name="count">The ending offset, exclusive.</param>
		/// <returns><c>true</c> if all the specified values are floats; otherwise, <c>false</c>.</returns>
		private static bool AllFloats( ReadOnlyCollection< string > values, int offset, int count )
		{
			for ( int i = offset; i < count; i++ )
			{
				if ( !IsFloat( values[ i ] ) )
				{
					return false;
				}
			}
			
			return true;
		}
		
		/// <summary>
		/// Converts raw MOD data into a <see cref="ModelObjCommand"/> collection.
		/// </summary>
		/// <param name="text">The contents of a MOD file as a string.</param>
		/// <returns>Commands by line.</returns>
		public static ModelObjCommand[] Dissasemble( string text )
		{
			Collection< string > lines = new Collection< string >();
			
			// Both "\r" and "\n" are separators and empty pieces are dropped, so "\r\n" endings
			// and blank lines leave no entries.
			string[] rawLines = text.Split( NewLine, StringSplitOptions.RemoveEmptyEntries );
			
			for ( int i = 0; i < rawLines.Length; i++ )
			{
				string rawLine = rawLines[ i ];
				
				// A line whose raw text ends in a backslash is joined to the next one. A backslash
				// on the last line has nothing after it to join, so that line is kept as it is.
				while ( rawLines[ i ].EndsWith( SameLineSlash, StringComparison.Ordinal ) && i < rawLines.Length - 1 )
				{
					i++;
					
					// Every backslash in the text joined so far is removed, not only the trailing
					// one.
					rawLine = rawLine.Replace( SameLineSlash, "" ) + rawLines[ i ];
				}
				
				lines.Add( rawLine );
			}
			
			// Each entry becomes one command, including lines that are empty after comment
			// removal, which produce an empty name.
			ModelObjCommand[] commands = new ModelObjCommand[ lines.Count ];
			
			for ( int i = 0; i < lines.Count; i++ )
			{
				commands[ i ] = new ModelObjCommand( lines[ i ] );
			}
			
			return commands;
		}
		
		/// <summary>
		/// Converts the <see cref="ModelObjCommand"/> to a string.
		/// </summary>
		/// <returns>A string in a "NAME arguments" format.</returns>
		public override string ToString()
		{
			return Line;
		}
	}
}
