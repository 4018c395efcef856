/*
 * Parses and checks lines of a Wavefront MTL material file. Dissasemble splits text into lines and
 * builds one command per line. Each line is stripped of line breaks and '#' comments, then split
 * at its first space or tab into a lowercased name and an argument string. Instruction maps the
 * name to MaterialMtlInstruction by its position in Commands. IsArgumentsValid checks the
 * whitespace-split argument tokens against a per-instruction rule, including the texture option
 * flags that may precede a file name. The static arrays are shared lookup tables; options,
 * channels and reflection types are matched exactly and case-sensitively.
 */
using System;
using System.Collections.ObjectModel;
using System.Globalization;

namespace Torribex.CTools.Brres.ObjModel
{
	public class MaterialMtlCommand
	{
		internal static char[] Comment = new char[] { '#' };

		internal static char[] WhiteSpace = new char[] { ' ', '\t' };

		/// <summary>
		/// "\r\n" splits into two breaks with an empty piece between them, which Dissasemble drops
		/// through RemoveEmptyEntries.
		/// </summary>
		internal static string[] NewLine = new string[] { "\n", "\r" };

		/// <summary>
		/// Order matters because Instruction is 1 + the index here. So "newmtl" maps to 1 and "tr"
		/// to 23, and the enum values must follow this order. Entries are lowercase because names
		/// are lowered before lookup.
		/// </summary>
		internal static string[] Commands = new string[]
		{
			"newmtl",
			"ka",
			"kd",
			"ks",
			"ke",
			"tf",
			"illum",
			"d",
			"ns",
			"sharpness",
			"ni",
			"map_ka",
			"map_kd",
			"map_ks",
			"map_ke",
			"map_ns",
			"map_d",
			"map_aat",
			"disp",
			"decal",
			"bump",
			"refl",
			"tr"
		};

		/// <summary>
		/// Mapped the same way, 1 + index, into MaterialMtlTextureOptions. Lookup is exact, so
		/// "-BM" is not found.
		/// </summary>
		internal static string[] TextureOptions = new string[]
		{
			"-bm",
			"-blendu",
			"-blendv",
			"-boost",
			"-cc",
			"-clamp",
			"-imfchan",
			"-mm",
			"-o",
			"-s",
			"-t",
			"-texres"
		};

		/// <summary>
		/// The only values accepted after -imfchan.
		/// </summary>
		internal static string[] Channels = new string[]
		{
			"r",
			"g",
			"b",
			"m",
			"l",
			"z"
		};

		/// <summary>
		/// The only values accepted after "-type" in a refl line.
		/// </summary>
		internal static string[] ReflectionType = new string[]
		{
			"sphere",
			"cube_top",
			"cube_bottom",
			"cube_front",
			"cube_back",
			"cube_left",
			"cube_right"
		};

		public MaterialMtlInstruction Instruction
		{
			get
			{
				// A name missing from Commands gives IndexOf -1, so the cast is of 0.
				return (MaterialMtlInstruction)(1 + Array.IndexOf<string>(Commands, this.Name.ToLower()));
			}
			set
			{
				// Stores the enum member's name, such as "Kd". The getter lowers it again, so the
				// round trip finds it in Commands.
				this.Name = value.ToString();
			}
		}

		public string Name { get; set; }

		public ReadOnlyCollection<string> Arguments
		{
			get
			{
				// Rebuilt on every access. Runs of spaces or tabs collapse, so "1  0.5" gives two
				// tokens.
				return new ReadOnlyCollection<string>(this.ArgumentString.Split(WhiteSpace, StringSplitOptions.RemoveEmptyEntries));
			}
		}

		public string ArgumentString { get; set; }

		public string Line
		{
			get
			{
				// With an empty ArgumentString the result ends in a trailing space.
				return this.Name + " " + this.ArgumentString;
			}
			set
			{
				string name;
				string argumentString;
				FromLine(value, out name, out argumentString);

				this.Name = name;
				this.ArgumentString = argumentString;
			}
		}

		public bool IsNameValid
		{
			get
			{
				// A blank or comment-only line leaves Name empty, which is not in Commands, so
				// this is false.
				return Array.IndexOf<string>(Commands, this.Name.ToLower()) != -1;
			}
		}

		public MaterialMtlCommand()
		{
			this.Name = "";
			this.ArgumentString = "";
		}
		public MaterialMtlCommand(string line)
		{
			string name;
			string argumentString;
			FromLine(line, out name, out argumentString);

			this.Name = name;
			this.ArgumentString = argumentString;
		}
		/// <summary>
		/// Splits only at the first space or tab: "Kd 1 0.5 0 # red" gives name "kd" and arguments
		/// "1 0.5 0". A line with neither becomes all name and empty arguments.
		/// </summary>
		private static void FromLine(string line, out string Name, out string ArgumentString)
		{
			// Cleaning first means the split never sees comment text or leading whitespace.
			line = CleanLine(line);
			int index = line.IndexOfAny(WhiteSpace);
			if(index == -1)
			{
				index = line.Length;
			}
			Name = line.Substring(0, index).ToLower();
			if(line.Length > index)
			{
				// Skips only the one separator character. Any further whitespace stays in
				// ArgumentString, but Arguments drops it.
				ArgumentString = line.Substring(index + 1, line.Length - index - 1);
			}
			else
			{
				ArgumentString = "";
			}
		}
		private static string CleanLine(string line)
		{
			// Breaks are removed anywhere, joining the text on either side.
			for(int i = 0; i < NewLine.Length; i++)
			{
				line = line.Replace(NewLine[i], "");
			}
			// The comment is cut before trimming, so whitespace before '#' goes too. "Ns 10  # x"
			// becomes "Ns 10".
			line = line.Split(Comment)[0];
			line = line.Trim();
			return line;
		}
		public bool IsArgumentsValid()
		{
			// Captured once, because the property re-splits on every read.
			ReadOnlyCollection<string> arguments = this.Arguments;
			switch(this.Instruction)
			{
			case MaterialMtlInstruction.newmtl:
				return arguments.Count >= 1;
			case MaterialMtlInstruction.Ka:
			case MaterialMtlInstruction.Kd:
			case MaterialMtlInstruction.Ks:
			case MaterialMtlInstruction.Ke:
			case MaterialMtlInstruction.Tf:
				if(arguments.Count < 1)
				{
					return false;
				}
				// Form is "spectral file [factor]": 2 or 3 tokens, with the factor a float. The
				// file token is not checked.
				if(arguments[0] == "spectral")
				{
					return (arguments.Count == 2 || arguments.Count == 3) && (arguments.Count == 2 || IsFloat(arguments[2]));
				}
				else
				{
					if(arguments[0] == "xyz")
					{
						// Form is "xyz x" or "xyz x y z", with every token after the keyword a
						// float.
						return (arguments.Count == 2 || arguments.Count == 4) && AllFloats(arguments, 1);
					}
					// A plain colour is one value or three, all floats.
					return (arguments.Count == 1 || arguments.Count == 3) && AllFloats(arguments);
				}
			case MaterialMtlInstruction.illum:
				return arguments.Count == 1 && IsInteger(arguments[0]);
			case MaterialMtlInstruction.d:
			case MaterialMtlInstruction.tr:
				// Accepts "0.5" or "-halo 0.5": with two tokens the first must be "-halo", and the
				// last token must be a float.
				return (arguments.Count == 1 || arguments.Count == 2) && (arguments.Count != 2 || arguments[0] == "-halo") && IsFloat(arguments[arguments.Count - 1]);
			case MaterialMtlInstruction.Ns:
				return arguments.Count == 1 && IsFloat(arguments[0]);
			case MaterialMtlInstruction.sharpness:
				return arguments.Count == 1 && IsInteger(arguments[0]);
			case MaterialMtlInstruction.Ni:
				return arguments.Count == 1 && IsFloat(arguments[0]);
			case MaterialMtlInstruction.map_Ka:
			case MaterialMtlInstruction.map_Kd:
			case MaterialMtlInstruction.map_Ks:
			{
				if(arguments.Count < 1)
				{
					return false;
				}
				int lastValue;
				// The last token is the file name and is never checked, so the scan stops before
				// it. A token not starting with "-" ends the scan and the line is accepted. Trace
				// "-o 1 2 3 t.png": Count 5, i 0, floats at 1 to 3, lastValue 3, i 4, and 4 < 4
				// ends the loop with true.
				for(int i = 0; i < arguments.Count - 1; i = lastValue + 1)
				{
					if(!arguments[i].StartsWith("-"))
					{
						break;
					}
					MaterialMtlTextureOptions option = (MaterialMtlTextureOptions)(1 + Array.IndexOf<string>(TextureOptions, arguments[i]));
					switch(option)
					{
					case MaterialMtlTextureOptions.blendu:
					case MaterialMtlTextureOptions.blendv:
					case MaterialMtlTextureOptions.cc:
					case MaterialMtlTextureOptions.clamp:
						// Each size check needs room for the flag, its values and one more token
						// for the file name. "-clamp on" alone has Count 2 and fails.
						if(arguments.Count - i < 3)
						{
							return false;
						}
						if(arguments[i + 1] != "on" && arguments[i + 1] != "off")
						{
							return false;
						}
						// Setting lastValue to the last value consumed lets the loop step of lastValue + 1
						// land on the next option.
						lastValue = i + 1;
						continue;
					case MaterialMtlTextureOptions.boost:
					case MaterialMtlTextureOptions.texres:
						if(arguments.Count - i < 3)
						{
							return false;
						}
						if(!IsFloat(arguments[i + 1]))
						{
							return false;
						}
						lastValue = i + 1;
						continue;
					case MaterialMtlTextureOptions.mm:
						if(arguments.Count - i < 4)
						{
							return false;
						}
						if(!AllFloats(arguments, i + 1, 2))
						{
							return false;
						}
						lastValue = i + 2;
						continue;
					case MaterialMtlTextureOptions.o:
					case MaterialMtlTextureOptions.s:
					case MaterialMtlTextureOptions.t:
						if(arguments.Count - i < 5)
						{
							return false;
						}
						if(!AllFloats(arguments, i + 1, 3))
						{
							return false;
						}
						lastValue = i + 3;
						continue;
					}
					// Any flag without a case here, including an unknown one, makes the line
					// invalid.
					return false;
				}
				return true;
			}
			case MaterialMtlInstruction.map_Ns:
			case MaterialMtlInstruction.map_d:
			case MaterialMtlInstruction.disp:
			case MaterialMtlInstruction.decal:
			{
				if(arguments.Count < 1)
				{
					return false;
				}
				int lastValue;
				// Same scan as map_Ka, but this set allows -imfchan and has no -cc or -boost.
				for(int i = 0; i < arguments.Count - 1; i = lastValue + 1)
				{
					if(!arguments[i].StartsWith("-"))
					{
						break;
					}
					MaterialMtlTextureOptions option = (MaterialMtlTextureOptions)(1 + Array.IndexOf<string>(TextureOptions, arguments[i]));
					switch(option)
					{
					case MaterialMtlTextureOptions.blendu:
					case MaterialMtlTextureOptions.blendv:
					case MaterialMtlTextureOptions.clamp:
						if(arguments.Count - i < 3)
						{
							return false;
						}
						if(arguments[i + 1] != "on" && arguments[i + 1] != "off")
						{
							return false;
						}
						lastValue = i + 1;
						continue;
					case MaterialMtlTextureOptions.imfchan:
						if(arguments.Count - i < 3)
						{
							return false;
						}
						// The channel must match a Channels entry exactly, in lowercase.
						if(Array.IndexOf<string>(Channels, arguments[i + 1]) == -1)
						{
							return false;
						}
						lastValue = i + 1;
						continue;
					case MaterialMtlTextureOptions.mm:
						if(arguments.Count - i < 4)
						{
							return false;
						}
						if(!AllFloats(arguments, i + 1, 2))
						{
							return false;
						}
						lastValue = i + 2;
						continue;
					case MaterialMtlTextureOptions.o:
					case MaterialMtlTextureOptions.s:
					case MaterialMtlTextureOptions.t:
						if(arguments.Count - i < 5)
						{
							return false;
						}
						if(!AllFloats(arguments, i + 1, 3))
						{
							return false;
						}
						lastValue = i + 3;
						continue;
					case MaterialMtlTextureOptions.texres:
						if(arguments.Count - i < 3)
						{
							return false;
						}
						if(!IsFloat(arguments[i + 1]))
						{
							return false;
						}
						lastValue = i + 1;
						continue;
					}
					return false;
				}
				return true;
			}
			case MaterialMtlInstruction.map_aat:
				return arguments.Count == 1 && arguments[0] == "on";
			case MaterialMtlInstruction.bump:
			{
				if(arguments.Count < 1)
				{
					return false;
				}
				int lastValue;
				// Same scan again; bump alone also accepts -bm with a float value.
				for(int i = 0; i < arguments.Count - 1; i = lastValue + 1)
				{
					if(!arguments[i].StartsWith("-"))
					{
						break;
					}
					MaterialMtlTextureOptions option = (MaterialMtlTextureOptions)(1 + Array.IndexOf<string>(TextureOptions, arguments[i]));
					switch(option)
					{
					case MaterialMtlTextureOptions.blendu:
					case MaterialMtlTextureOptions.blendv:
					case MaterialMtlTextureOptions.clamp:
						if(arguments.Count - i < 3)
						{
							return false;
						}
						if(arguments[i + 1] != "on" && arguments[i + 1] != "off")
						{
							return false;
						}
						lastValue = i + 1;
						continue;
					case MaterialMtlTextureOptions.imfchan:
						if(arguments.Count - i < 3)
						{
							return false;
						}
						if(Array.IndexOf<string>(Channels, arguments[i + 1]) == -1)
						{
							return false;
						}
						lastValue = i + 1;
						continue;
					case MaterialMtlTextureOptions.mm:
						if(arguments.Count - i < 4)
						{
							return false;
						}
						if(!AllFloats(arguments, i + 1, 2))
						{
							return false;
						}
						lastValue = i + 2;
						continue;
					case MaterialMtlTextureOptions.o:
					case MaterialMtlTextureOptions.s:
					case MaterialMtlTextureOptions.t:
						if(arguments.Count - i < 5)
						{
							return false;
						}
						if(!AllFloats(arguments, i + 1, 3))
						{
							return false;
						}
						lastValue = i + 3;
						continue;
					case MaterialMtlTextureOptions.bm:
					case MaterialMtlTextureOptions.texres:
						if(arguments.Count - i < 3)
						{
							return false;
						}
						if(!IsFloat(arguments[i + 1]))
						{
							return false;
						}
						lastValue = i + 1;
						continue;
					}
					return false;
				}
				return true;
			}
			case MaterialMtlInstruction.refl:
			{
				// Needs at least "-type", a reflection kind and a file name.
				if(arguments.Count < 3)
				{
					return false;
				}
				if(arguments[0] != "-type")
				{
					return false;
				}
				if(Array.IndexOf<string>(ReflectionType, arguments[1]) == -1)
				{
					return false;
				}
				int lastValue;
				// Options begin after "-type <kind>", at index 2.
				for(int i = 2; i < arguments.Count - 1; i = lastValue + 1)
				{
					if(!arguments[i].StartsWith("-"))
					{
						break;
					}
					MaterialMtlTextureOptions option = (MaterialMtlTextureOptions)(1 + Array.IndexOf<string>(TextureOptions, arguments[i]));
					switch(option)
					{
					case MaterialMtlTextureOptions.texres:
						if(arguments.Count - i < 3)
						{
							return false;
						}
						if(!IsFloat(arguments[i + 1]))
						{
							return false;
						}
						lastValue = i + 1;
						continue;
					case MaterialMtlTextureOptions.blendu:
					case MaterialMtlTextureOptions.blendv:
					case MaterialMtlTextureOptions.cc:
					case MaterialMtlTextureOptions.clamp:
						if(arguments.Count - i < 3)
						{
							return false;
						}
						if(arguments[i + 1] != "on" && arguments[i + 1] != "off")
						{
							return false;
						}
						lastValue = i + 1;
						continue;
					case MaterialMtlTextureOptions.mm:
						if(arguments.Count - i < 4)
						{
							return false;
						}
						if(!AllFloats(arguments, i + 1, 2))
						{
							return false;
						}
						lastValue = i + 2;
						continue;
					case MaterialMtlTextureOptions.o:
					case MaterialMtlTextureOptions.s:
					case MaterialMtlTextureOptions.t:
						if(arguments.Count - i < 5)
						{
							return false;
						}
						if(!AllFloats(arguments, i + 1, 3))
						{
							return false;
						}
						lastValue = i + 3;
						continue;
					}
					return false;
				}
				return true;
			}
			default:
				// Any instruction without a case above, such as the one for map_ke, is accepted
				// with any arguments.
				return true;
			}
		}
		private static bool IsInteger(string value)
		{
			int parsedInteger;
			// Invariant culture is tried first, so "1.5" parses anywhere. Current culture is the
			// fallback for local separators.
			return int.TryParse(value, NumberStyles.Number, CultureInfo.InvariantCulture, out parsedInteger) || int.TryParse(value, NumberStyles.Number, CultureInfo.CurrentCulture, out parsedInteger);
		}
		private static bool AllIntegers(ReadOnlyCollection<string> values)
		{
			return AllIntegers(values, 0, values.Count);
		}
		private static bool AllIntegers(ReadOnlyCollection<string> values, int offset)
		{
			return AllIntegers(values, offset, values.Count);
		}
		private static bool AllIntegers(ReadOnlyCollection<string> values, int offset, int count)
		{
			for(int i = offset; i < count; i++)
			{
				if(!IsInteger(values[i]))
				{
					return false;
				}
			}
			return true;
		}
		private static bool IsFloat(string value)
		{
			float parsedFloat;
			// Same two-culture fallback as IsInteger, so "0,5" can pass under a culture using a
			// comma decimal.
			return float.TryParse(value, NumberStyles.Number, CultureInfo.InvariantCulture, out parsedFloat) || float.TryParse(value, NumberStyles.Number, CultureInfo.CurrentCulture, out parsedFloat);
		}
		private static bool AllFloats(ReadOnlyCollection<string> values)
		{
			return AllFloats(values, 0, values.Count);
		}
		private static bool AllFloats(ReadOnlyCollection<string> values, int offset)
		{
			// Count is derived so the range runs from offset to the last token.
			return AllFloats(values, offset, values.Count - offset);
		}
		/// <summary>
		/// Checks count tokens starting at offset. Callers' size checks keep offset + count within
		/// the collection; for -mm at i, Count - i &gt;= 4 covers i+1 and i+2.
		/// </summary>
		private static bool AllFloats(ReadOnlyCollection<string> values, int offset, int count)
		{
			for(int i = offset; i < offset + count; i++)
			{
				if(!IsFloat(values[i]))
				{
					return false;
				}
			}
			return true;
		}
		public static MaterialMtlCommand[] Dissasemble(string text)
		{
			// Empty pieces are dropped, but whitespace-only or comment-only lines still become
			// commands with an empty name.
			string[] rawLines = text.Split(NewLine, StringSplitOptions.RemoveEmptyEntries);
			Collection<string> lines = new Collection<string>();
			for(int i = 0; i < rawLines.Length; i++)
			{
				lines.Add(rawLines[i]);
			}
			MaterialMtlCommand[] commands = new MaterialMtlCommand[lines.Count];
			for(int j = 0; j < lines.Count; j++)
			{
				commands[j] = new MaterialMtlCommand(lines[j]);
			}
			return commands;
		}
		public override string ToString()
		{
			// Returns the normalized form: a lowercased name with the comment removed.
			return this.Line;
		}
	}
}
