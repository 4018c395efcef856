namespace Torribex.CTools.Brres.ObjModel
{
	/// <summary>
	/// Holds one line of a material-library file, split into a lowercased command name and its raw
	/// argument text, and checks that text against the rules for each command.
	/// </summary>
	public class MaterialMtlCommand
	{
		internal static char[] Comment = new char[] { '#' };

		internal static char[] WhiteSpace = new char[] { ' ', '\t' };

		internal static string[] NewLine = new string[] { "\n", "\r" };

		/// <summary>
		/// The order here must match the MaterialMtlInstruction enum shifted by one, because
		/// Instruction maps index i to enum value i + 1.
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
		/// The order here must match MaterialMtlTextureOptions shifted by one, the same way as
		/// Commands.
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

		internal static string[] Channels = new string[]
		{
			"r",
			"g",
			"b",
			"m",
			"l",
			"z"
		};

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
				// An unknown name gives IndexOf -1, which becomes enum value 0, so callers can
				// tell unknown commands apart from every listed one.
				return (MaterialMtlInstruction)(1 + System.Array.IndexOf<string>(MaterialMtlCommand.Commands, this.Name.ToLower()));
			}
			set
			{
				// The enum name can be mixed case (for example "Ka"), so the getter lowercases
				// Name before the lookup.
				this.Name = value.ToString();
			}
		}

		public string Name { get; set; }

		public System.Collections.ObjectModel.ReadOnlyCollection<string> Arguments
		{
			get
			{
				// The argument text is split again on every access, on spaces and tabs, with empty
				// pieces dropped; "1  0.5" gives two arguments.
				return new System.Collections.ObjectModel.ReadOnlyCollection<string>(this.ArgumentString.Split(MaterialMtlCommand.WhiteSpace, System.StringSplitOptions.RemoveEmptyEntries));
			}
		}

		public string ArgumentString { get; set; }

		public string Line
		{
			get
			{
				// An empty ArgumentString still adds the space, so a command with no arguments
				// renders as "newmtl ".
				return this.Name + " " + this.ArgumentString;
			}
			set
			{
				string name;
				string argumentString;
				MaterialMtlCommand.FromLine(value, out name, out argumentString);

				this.Name = name;
				this.ArgumentString = argumentString;
			}
		}

		public bool IsNameValid
		{
			get
			{
				return System.Array.IndexOf<string>(MaterialMtlCommand.Commands, this.Name.ToLower()) != -1;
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
			MaterialMtlCommand.FromLine(line, out name, out argumentString);

			this.Name = name;
			this.ArgumentString = argumentString;
		}
		/// <summary>
		/// Splits only at the first space or tab: "Kd 1 0.5 0 # red" gives name "kd" and arguments
		/// "1 0.5 0". A line with neither becomes all name and empty arguments.
		/// </summary>
		private static void FromLine(string line, out string Name, out string ArgumentString)
		{
			line = MaterialMtlCommand.CleanLine(line);
			int index = line.IndexOfAny(MaterialMtlCommand.WhiteSpace);
			if(index == -1)
			{
				index = line.Length;
			}
			Name = line.Substring(0, index).ToLower();
			if(line.Length > index)
			{
				ArgumentString = line.Substring(index + 1, line.Length - index - 1);
			}
			else
			{
				ArgumentString = "";
			}
		}
		private static string CleanLine(string line)
		{
			for(int i = 0; i < MaterialMtlCommand.NewLine.Length; i++)
			{
				line = line.Replace(MaterialMtlCommand.NewLine[i], "");
			}
			// Everything from the first '#' on is dropped; a line that starts with '#' becomes
			// empty.
			line = line.Split(MaterialMtlCommand.Comment)[0];
			line = line.Trim();
			return line;
		}
		/// <summary>
		/// Returns true for any command that has no case below, unknown names included, so check
		/// IsNameValid separately.
		/// </summary>
		public bool IsArgumentsValid()
		{
			System.Collections.ObjectModel.ReadOnlyCollection<string> arguments = this.Arguments;
			switch(this.Instruction)
			{
			case MaterialMtlInstruction.newmtl:
				return arguments.Count >= 1;
			case MaterialMtlInstruction.Ka:
			case MaterialMtlInstruction.Kd:
			case MaterialMtlInstruction.Ks:
			case MaterialMtlInstruction.Ke:
			case MaterialMtlInstruction.Tf:
				// Colour commands accept one gray value, three RGB values, "xyz" with one or three
				// values, or "spectral" with a file name and an optional float factor.
				if(arguments.Count < 1)
				{
					return false;
				}
				if(arguments[0] == "spectral")
				{
					return (arguments.Count == 2 || arguments.Count == 3) && (arguments.Count == 2 || MaterialMtlCommand.IsFloat(arguments[2]));
				}
				else
				{
					if(arguments[0] == "xyz")
					{
						return (arguments.Count == 2 || arguments.Count == 4) && MaterialMtlCommand.AllFloats(arguments, 1);
					}
					return (arguments.Count == 1 || arguments.Count == 3) && MaterialMtlCommand.AllFloats(arguments);
				}
			case MaterialMtlInstruction.illum:
				return arguments.Count == 1 && MaterialMtlCommand.IsInteger(arguments[0]);
			case MaterialMtlInstruction.d:
			case MaterialMtlInstruction.tr:
				// Accepts a single float, or "-halo" followed by a float; the last argument is
				// always the value.
				return (arguments.Count == 1 || arguments.Count == 2) && (arguments.Count != 2 || !(arguments[0] != "-halo")) && MaterialMtlCommand.IsFloat(arguments[arguments.Count - 1]);
			case MaterialMtlInstruction.Ns:
				return arguments.Count == 1 && MaterialMtlCommand.IsFloat(arguments[0]);
			case MaterialMtlInstruction.sharpness:
				return arguments.Count == 1 && MaterialMtlCommand.IsInteger(arguments[0]);
			case MaterialMtlInstruction.Ni:
				return arguments.Count == 1 && MaterialMtlCommand.IsFloat(arguments[0]);
			case MaterialMtlInstruction.map_Ka:
			case MaterialMtlInstruction.map_Kd:
			case MaterialMtlInstruction.map_Ks:
			{
				if(arguments.Count < 1)
				{
					return false;
				}
				int num;
				// The last argument is the texture file name, so option parsing stops before it.
				// Each option first checks that its values plus the file name are still present;
				// "-mm base gain file" needs Count - i >= 4.
				for(int i = 0; i < arguments.Count - 1; i = num + 1)
				{
					if(!arguments[i].StartsWith("-"))
					{
						break;
					}
					MaterialMtlTextureOptions materialMtlTextureOptions = (MaterialMtlTextureOptions)(1 + System.Array.IndexOf<string>(MaterialMtlCommand.TextureOptions, arguments[i]));
					switch(materialMtlTextureOptions)
					{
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
						// Setting num to the last value consumed lets the loop step of num + 1
						// land on the next option.
						num = i + 1;
						continue;
					case MaterialMtlTextureOptions.boost:
					case MaterialMtlTextureOptions.texres:
						if(arguments.Count - i < 3)
						{
							return false;
						}
						if(!MaterialMtlCommand.IsFloat(arguments[i + 1]))
						{
							return false;
						}
						num = i + 1;
						continue;
					case MaterialMtlTextureOptions.mm:
						if(arguments.Count - i < 4)
						{
							return false;
						}
						if(!MaterialMtlCommand.AllFloats(arguments, i + 1, 2))
						{
							return false;
						}
						num = i + 2;
						continue;
					case MaterialMtlTextureOptions.o:
					case MaterialMtlTextureOptions.s:
					case MaterialMtlTextureOptions.t:
						if(arguments.Count - i < 5)
						{
							return false;
						}
						if(!MaterialMtlCommand.AllFloats(arguments, i + 1, 3))
						{
							return false;
						}
						num = i + 3;
						continue;
					}
					// An option that is not accepted for this command makes the whole line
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
				// Same option scan as the colour maps, except that "-imfchan" is allowed and must
				// name one of the Channels.
				if(arguments.Count < 1)
				{
					return false;
				}
				int num;
				for(int i = 0; i < arguments.Count - 1; i = num + 1)
				{
					if(!arguments[i].StartsWith("-"))
					{
						break;
					}
					MaterialMtlTextureOptions materialMtlTextureOptions = (MaterialMtlTextureOptions)(1 + System.Array.IndexOf<string>(MaterialMtlCommand.TextureOptions, arguments[i]));
					switch(materialMtlTextureOptions)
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
						num = i + 1;
						continue;
					case MaterialMtlTextureOptions.imfchan:
						if(arguments.Count - i < 3)
						{
							return false;
						}
						if(System.Array.IndexOf<string>(MaterialMtlCommand.Channels, arguments[i + 1]) == -1)
						{
							return false;
						}
						num = i + 1;
						continue;
					case MaterialMtlTextureOptions.mm:
						if(arguments.Count - i < 4)
						{
							return false;
						}
						if(!MaterialMtlCommand.AllFloats(arguments, i + 1, 2))
						{
							return false;
						}
						num = i + 2;
						continue;
					case MaterialMtlTextureOptions.o:
					case MaterialMtlTextureOptions.s:
					case MaterialMtlTextureOptions.t:
						if(arguments.Count - i < 5)
						{
							return false;
						}
						if(!MaterialMtlCommand.AllFloats(arguments, i + 1, 3))
						{
							return false;
						}
						num = i + 3;
						continue;
					case MaterialMtlTextureOptions.texres:
						if(arguments.Count - i < 3)
						{
							return false;
						}
						if(!MaterialMtlCommand.IsFloat(arguments[i + 1]))
						{
							return false;
						}
						num = i + 1;
						continue;
					}
					return false;
				}
				return true;
			}
			case MaterialMtlInstruction.map_aat:
				return arguments.Count == 1 && arguments[0] == "on";
			// Bump maps also take "-bm" with one float multiplier.
			case MaterialMtlInstruction.bump:
			{
				if(arguments.Count < 1)
				{
					return false;
				}
				int num;
				for(int i = 0; i < arguments.Count - 1; i = num + 1)
				{
					if(!arguments[i].StartsWith("-"))
					{
						break;
					}
					MaterialMtlTextureOptions materialMtlTextureOptions = (MaterialMtlTextureOptions)(1 + System.Array.IndexOf<string>(MaterialMtlCommand.TextureOptions, arguments[i]));
					switch(materialMtlTextureOptions)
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
						num = i + 1;
						continue;
					case MaterialMtlTextureOptions.imfchan:
						if(arguments.Count - i < 3)
						{
							return false;
						}
						if(System.Array.IndexOf<string>(MaterialMtlCommand.Channels, arguments[i + 1]) == -1)
						{
							return false;
						}
						num = i + 1;
						continue;
					case MaterialMtlTextureOptions.mm:
						if(arguments.Count - i < 4)
						{
							return false;
						}
						if(!MaterialMtlCommand.AllFloats(arguments, i + 1, 2))
						{
							return false;
						}
						num = i + 2;
						continue;
					case MaterialMtlTextureOptions.o:
					case MaterialMtlTextureOptions.s:
					case MaterialMtlTextureOptions.t:
						if(arguments.Count - i < 5)
						{
							return false;
						}
						if(!MaterialMtlCommand.AllFloats(arguments, i + 1, 3))
						{
							return false;
						}
						num = i + 3;
						continue;
					case MaterialMtlTextureOptions.bm:
					case MaterialMtlTextureOptions.texres:
						if(arguments.Count - i < 3)
						{
							return false;
						}
						if(!MaterialMtlCommand.IsFloat(arguments[i + 1]))
						{
							return false;
						}
						num = i + 1;
						continue;
					}
					return false;
				}
				return true;
			}
			case MaterialMtlInstruction.refl:
			{
				// A reflection map must start with "-type" and a known ReflectionType, then any
				// options, then the file name; so it needs at least three arguments.
				if(arguments.Count < 3)
				{
					return false;
				}
				if(arguments[0] != "-type")
				{
					return false;
				}
				if(System.Array.IndexOf<string>(MaterialMtlCommand.ReflectionType, arguments[1]) == -1)
				{
					return false;
				}
				int num;
				// Option parsing starts after the two "-type" arguments.
				for(int i = 2; i < arguments.Count - 1; i = num + 1)
				{
					if(!arguments[i].StartsWith("-"))
					{
						break;
					}
					MaterialMtlTextureOptions materialMtlTextureOptions = (MaterialMtlTextureOptions)(1 + System.Array.IndexOf<string>(MaterialMtlCommand.TextureOptions, arguments[i]));
					switch(materialMtlTextureOptions)
					{
					case MaterialMtlTextureOptions.texres:
						if(arguments.Count - i < 3)
						{
							return false;
						}
						if(!MaterialMtlCommand.IsFloat(arguments[i + 1]))
						{
							return false;
						}
						num = i + 1;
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
						num = i + 1;
						continue;
					case MaterialMtlTextureOptions.mm:
						if(arguments.Count - i < 4)
						{
							return false;
						}
						if(!MaterialMtlCommand.AllFloats(arguments, i + 1, 2))
						{
							return false;
						}
						num = i + 2;
						continue;
					case MaterialMtlTextureOptions.o:
					case MaterialMtlTextureOptions.s:
					case MaterialMtlTextureOptions.t:
						if(arguments.Count - i < 5)
						{
							return false;
						}
						if(!MaterialMtlCommand.AllFloats(arguments, i + 1, 3))
						{
							return false;
						}
						num = i + 3;
						continue;
					}
					return false;
				}
				return true;
			}
			default:
				return true;
			}
		}
		private static bool IsInteger(string value)
		{
			int num;
			// Tries the invariant culture first, then the current culture, so "0,5" also passes
			// where the comma is the decimal separator.
			return int.TryParse(value, System.Globalization.NumberStyles.Number, System.Globalization.CultureInfo.InvariantCulture, out num) || int.TryParse(value, System.Globalization.NumberStyles.Number, System.Globalization.CultureInfo.CurrentCulture, out num);
		}
		private static bool AllIntegers(System.Collections.ObjectModel.ReadOnlyCollection<string> values)
		{
			return MaterialMtlCommand.AllIntegers(values, 0, values.Count);
		}
		private static bool AllIntegers(System.Collections.ObjectModel.ReadOnlyCollection<string> values, int offset)
		{
			return MaterialMtlCommand.AllIntegers(values, offset, values.Count);
		}
		private static bool AllIntegers(System.Collections.ObjectModel.ReadOnlyCollection<string> values, int offset, int count)
		{
			for(int i = offset; i < count; i++)
			{
				if(!MaterialMtlCommand.IsInteger(values[i]))
				{
					return false;
				}
			}
			return true;
		}
		private static bool IsFloat(string value)
		{
			float num;
			// Same two-culture rule as IsInteger.
			return float.TryParse(value, System.Globalization.NumberStyles.Number, System.Globalization.CultureInfo.InvariantCulture, out num) || float.TryParse(value, System.Globalization.NumberStyles.Number, System.Globalization.CultureInfo.CurrentCulture, out num);
		}
		private static bool AllFloats(System.Collections.ObjectModel.ReadOnlyCollection<string> values)
		{
			return MaterialMtlCommand.AllFloats(values, 0, values.Count);
		}
		private static bool AllFloats(System.Collections.ObjectModel.ReadOnlyCollection<string> values, int offset)
		{
			// Checks from offset to the end; the count is what is left after the offset.
			return MaterialMtlCommand.AllFloats(values, offset, values.Count - offset);
		}
		private static bool AllFloats(System.Collections.ObjectModel.ReadOnlyCollection<string> values, int offset, int count)
		{
			for(int i = offset; i < offset + count; i++)
			{
				if(!MaterialMtlCommand.IsFloat(values[i]))
				{
					return false;
				}
			}
			return true;
		}
		public static MaterialMtlCommand[] Dissasemble(string text)
		{
			// Splitting on "\n" and "\r" separately, with empty entries removed, handles CRLF and
			// drops blank lines. A line of only spaces or a comment still becomes a command with
			// an empty name.
			string[] array = text.Split(MaterialMtlCommand.NewLine, System.StringSplitOptions.RemoveEmptyEntries);
			System.Collections.ObjectModel.Collection<string> collection = new System.Collections.ObjectModel.Collection<string>();
			string[] array2 = array;
			for(int i = 0; i < array2.Length; i++)
			{
				string item = array2[i];
				collection.Add(item);
			}
			MaterialMtlCommand[] array3 = new MaterialMtlCommand[collection.Count];
			for(int j = 0; j < collection.Count; j++)
			{
				array3[j] = new MaterialMtlCommand(collection[j]);
			}
			return array3;
		}
		public override string ToString()
		{
			return this.Line;
		}
	}
}
