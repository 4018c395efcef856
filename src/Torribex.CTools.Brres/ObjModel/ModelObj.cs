/*
 * Parses .obj text into a list of commands and checks it in a single forward pass. The constructor
 * keeps every command from ModelObjCommand.Dissasemble except those whose name and argument string
 * are both empty. Validate keeps running counts of vertices, texture coordinates, normals,
 * parameter vertices, curv2 curves and surfaces, so an index can only refer to something declared
 * earlier in the data. It also tracks the current cstype and degrees for bmat checks, and whether
 * a curv, curv2 or surf block is open for the commands that must sit inside one. The first broken
 * rule ends the pass with a message from Program.GetString carrying the command's line.
 */
using System;
using System.Collections.ObjectModel;
using System.Globalization;

namespace Torribex.CTools.Brres.ObjModel {
  public class ModelObj {
    /// <summary>
    /// Contains a list of every command in the .obj data
    /// </summary>
    public Collection<ModelObjCommand> Data { get;  private set; }

    /// <summary>
    /// Initializes a new instance of the ModelObj class using the .obj data
    /// </summary>
    /// <param name="data">The .obj data</param>
    public ModelObj(string data) {
      this.Data = new Collection<ModelObjCommand>();
      foreach (var command in ModelObjCommand.Dissasemble(data)) {
        this.Data.Add(command);
      }
      // Decrementing index after RemoveAt rechecks the element that moved into the freed slot, so
      // consecutive empty commands are all removed.
      for (int index = 0; index < this.Data.Count; index++) {
        if (string.IsNullOrEmpty(this.Data[index].Name) && string.IsNullOrEmpty(this.Data[index].ArgumentString)) {
          this.Data.RemoveAt(index);
          index--;
        }
      }
    }

    /// <summary>
    /// Validates the .obj
    /// </summary>
    /// <param name="error">An error message if validation fails</param>
    /// <returns>True if the validation sucessed</returns>
    public bool Validate(out string error) {
      string cstypeName = null;
      int value = 0;
      int limit = 0;
      int position = 0;
      int component = 0;
      // Holds the type set by the most recent cstype; bmat and step fail unless it is bmatrix.
      ModelObjCstype cstype = ModelObjCstype.none;
      float previous = 0.0F;
      float current = 0.0F;
      // These counts grow as definitions are met, so they describe only what precedes the current
      // command, and index checks against them reject forward references.
      int vertexCount = 0;
      int normalCount = 0;
      int uvCount = 0;
      int paramVertexCount = 0;
      int curvCount = 0;
      int surfCount = 0;
      // Both stay -1 until a deg command is seen.
      int degU = -1;
      int degV = -1;
      // Set by curv, curv2 or surf and cleared by end; parm, trim, hole, scrv, sp and end fail
      // while it is false.
      bool curveOrSurface = false;
      foreach (var command in this.Data) {
        // Unlike the .mtl check, an invalid command name is an error here rather than being
        // skipped.
        if (!command.IsNameValid) {
          error = Program.GetString("ObjErrorCommandName", command.Line);
          return false;
        }
        if (!command.IsArgumentsValid()) {
          error = Program.GetString("ObjErrorCommandArgument", command.Line);
          return false;
        }
        switch (command.Instruction) {
          case ModelObjInstruction.v:
            vertexCount += 1;
            break;
          case ModelObjInstruction.vt:
            uvCount += 1;
            break;
          case ModelObjInstruction.vn:
            normalCount += 1;
            break;
          case ModelObjInstruction.vp:
            paramVertexCount += 1;
            break;
          case ModelObjInstruction.cstype:
            cstypeName = command.ArgumentString;
            // A leading "rat" is stripped case-insensitively and the rest trimmed, so "rat
            // bspline" is looked up as "bspline".
            if (cstypeName.StartsWith("rat", StringComparison.OrdinalIgnoreCase)) {
              cstypeName = cstypeName.Substring(3).Trim();
            }
            // Integer division halves the index, so each consecutive pair of CsTypes entries maps
            // to one enum value counted from 1: index 0 or 1 gives 1, index 2 or 3 gives 2.
            cstype = (ModelObjCstype)(1 + Array.IndexOf(ModelObjCommand.CsTypes, cstypeName) / 2);
            break;
          case ModelObjInstruction.deg:
            // For cardinal the arguments are ignored and both degrees become 3; otherwise deg sets
            // degU and sets degV only when a second argument is present.
            if (cstype != ModelObjCstype.cardinal) {
              degU = int.Parse(command.Arguments[0]);
              if (command.Arguments.Count > 1) {
                degV = int.Parse(command.Arguments[1]);
              }
            } else {
              degU = 3;
              degV = 3;
            }
            break;
          case ModelObjInstruction.bmat:
            if (cstype != ModelObjCstype.bmatrix) {
              error = Program.GetString("ObjErrorCstype", command.Line, "bmatrix");
              return false;
            }
            // The first argument picks the direction, and anything other than "u" uses degV. A
            // degree-n matrix needs (n+1)*(n+1) entries plus that direction argument, so after deg
            // 3 a bmat must have 17 arguments.
            if (command.Arguments[0] == "u") {
              value = degU;
            } else {
              value = degV;
            }
            if (command.Arguments.Count != (value + 1) * (value + 1) + 1) {
              error = Program.GetString("ObjErrormatrixDimensions", command.Line);
              return false;
            }
            break;
          case ModelObjInstruction.step:
            if (cstype != ModelObjCstype.bmatrix) {
              error = Program.GetString("ObjErrorCstype", command.Line, "bmatrix");
              return false;
            }
            break;
          case ModelObjInstruction.p:
            // Every index check in this method follows one rule: zero is invalid, a positive index
            // counts from the first element and may not exceed the count so far, and a negative
            // index counts back from the latest one. With 5 vertices, 5 and -5 pass while 6 and -6
            // fail.
            foreach (var argument in command.Arguments) {
              value = int.Parse(argument);
              if (value == 0) {
                error = Program.GetString("ObjErrorCommandArgument", command.Line);
                return false;
              }
              if (value >= 1 && value > vertexCount) {
                error = Program.GetString("ObjErrorCommandArgument", command.Line);
                return false;
              }
              if (value <= -1 && -value > vertexCount) {
                error = Program.GetString("ObjErrorCommandArgument", command.Line);
                return false;
              }
            }
            break;
          case ModelObjInstruction.l:
            foreach (var argument in command.Arguments) {
              position = 0;
              // Splitting keeps empty parts so slot positions hold; the first part is checked
              // against vertices and every later part against texture coordinates.
              foreach (var part in argument.Split(ModelObjCommand.Slash, StringSplitOptions.None)) {
                if (position == 0) {
                  limit = vertexCount;
                } else {
                  limit = uvCount;
                }
                if (!string.IsNullOrEmpty(part)) {
                  value = int.Parse(part);
                  if (value == 0) {
                    error = Program.GetString("ObjErrorCommandArgument", command.Line);
                    return false;
                  }
                  if (value >= 1 && value > limit) {
                    error = Program.GetString("ObjErrorCommandArgument", command.Line);
                    return false;
                  }
                  if (value <= -1 && -value > limit) {
                    error = Program.GetString("ObjErrorCommandArgument", command.Line);
                    return false;
                  }
                }
                position += 1;
              }
            }
            break;
          case ModelObjInstruction.f:
            foreach (var argument in command.Arguments) {
              position = 0;
              // Parts are checked by position as vertex, texture and normal indices, and any part
              // after the third is also checked against normals. An empty part is skipped, so
              // "3//2" checks vertex 3 and normal 2.
              foreach (var part in argument.Split(ModelObjCommand.Slash, StringSplitOptions.None)) {
                if (position == 0) {
                  limit = vertexCount;
                } else if (position == 1) {
                  limit = uvCount;
                } else {
                  limit = normalCount;
                }
                if (!string.IsNullOrEmpty(part)) {
                  value = int.Parse(part);
                  if (value == 0) {
                    error = Program.GetString("ObjErrorCommandArgument", command.Line);
                    return false;
                  }
                  if (value >= 1 && value > limit) {
                    error = Program.GetString("ObjErrorCommandArgument", command.Line);
                    return false;
                  }
                  if (value <= -1 && -value > limit) {
                    error = Program.GetString("ObjErrorCommandArgument", command.Line);
                    return false;
                  }
                }
                position += 1;
              }
            }
            break;
          case ModelObjInstruction.curv:
            position = 0;
            // The first two arguments are not treated as indices; from the third on each must be a
            // valid vertex index.
            foreach (var argument in command.Arguments) {
              if (position > 1) {
                value = int.Parse(argument);
                if (value == 0) {
                  error = Program.GetString("ObjErrorCommandArgument", command.Line);
                  return false;
                }
                if (value >= 1 && value > vertexCount) {
                  error = Program.GetString("ObjErrorCommandArgument", command.Line);
                  return false;
                }
                if (value <= -1 && -value > vertexCount) {
                  error = Program.GetString("ObjErrorCommandArgument", command.Line);
                  return false;
                }
              }
              position += 1;
            }
            curveOrSurface = true;
            break;
          case ModelObjInstruction.curv2:
            // curv2 indices refer to parameter vertices, and curvCount counts only curv2 commands,
            // which trim, hole, scrv and con refer to.
            foreach (var argument in command.Arguments) {
              value = int.Parse(argument);
              if (value == 0) {
                error = Program.GetString("ObjErrorCommandArgument", command.Line);
                return false;
              }
              if (value >= 1 && value > paramVertexCount) {
                error = Program.GetString("ObjErrorCommandArgument", command.Line);
                return false;
              }
              if (value <= -1 && -value > paramVertexCount) {
                error = Program.GetString("ObjErrorCommandArgument", command.Line);
                return false;
              }
            }
            curvCount += 1;
            curveOrSurface = true;
            break;
          case ModelObjInstruction.surf:
            position = 0;
            foreach (var argument in command.Arguments) {
              // The first four arguments are skipped; each later one is a slash-separated
              // vertex/texture/normal reference checked like a face corner.
              if (position > 3) {
                component = 0;
                foreach (var part in argument.Split(ModelObjCommand.Slash, StringSplitOptions.None)) {
                  if (component == 0) {
                    limit = vertexCount;
                  } else if (component == 1) {
                    limit = uvCount;
                  } else {
                    limit = normalCount;
                  }
                  if (!string.IsNullOrEmpty(part)) {
                    value = int.Parse(part);
                    if (value == 0) {
                      error = Program.GetString("ObjErrorCommandArgument", command.Line);
                      return false;
                    }
                    if (value >= 1 && value > limit) {
                      error = Program.GetString("ObjErrorCommandArgument", command.Line);
                      return false;
                    }
                    if (value <= -1 && -value > limit) {
                      error = Program.GetString("ObjErrorCommandArgument", command.Line);
                      return false;
                    }
                  }
                  component += 1;
                }
              }
              position += 1;
            }
            surfCount += 1;
            curveOrSurface = true;
            break;
          case ModelObjInstruction.parm:
            if (!curveOrSurface) {
              error = Program.GetString("ObjErrorCurvOnly", command.Line);
              return false;
            }
            // Values from the second argument on must be non-decreasing, parsed with the invariant
            // culture so "." is the decimal separator; the first argument is not checked here. The
            // values 0 0.5 0.5 1 pass, while 0 1 0.5 fails.
            previous = float.Parse(command.Arguments[1], CultureInfo.InvariantCulture);
            for (position = 2; position < command.Arguments.Count; position++) {
              current = float.Parse(command.Arguments[position], CultureInfo.InvariantCulture);
              if (current < previous) {
                error = Program.GetString("ObjErrorCommandArgument", command.Line);
                return false;
              }
              previous = current;
            }
            break;
          case ModelObjInstruction.trim:
          case ModelObjInstruction.hole:
          case ModelObjInstruction.scrv:
            if (!curveOrSurface) {
              error = Program.GetString("ObjErrorCurvOnly", command.Line);
              return false;
            }
            // Arguments are read as triples whose third entry is a curv2 index; integer division
            // ignores a trailing partial triple, so 7 arguments check positions 2 and 5 only.
            for (position = 0; position < (command.Arguments.Count / 3); position++) {
              value = int.Parse(command.Arguments[position * 3 + 2]);
              if (value == 0) {
                error = Program.GetString("ObjErrorCommandArgument", command.Line);
                return false;
              }
              if (value >= 1 && value > curvCount) {
                error = Program.GetString("ObjErrorCommandArgument", command.Line);
                return false;
              }
              if (value <= -1 && -value > curvCount) {
                error = Program.GetString("ObjErrorCommandArgument", command.Line);
                return false;
              }
            }
            break;
          case ModelObjInstruction.sp:
            if (!curveOrSurface) {
              error = Program.GetString("ObjErrorCurvOnly", command.Line);
              return false;
            }
            foreach (var argument in command.Arguments) {
              value = int.Parse(argument);
              if (value == 0) {
                error = Program.GetString("ObjErrorCommandArgument", command.Line);
                return false;
              }
              if (value >= 1 && value > paramVertexCount) {
                error = Program.GetString("ObjErrorCommandArgument", command.Line);
                return false;
              }
              if (value <= -1 && -value > paramVertexCount) {
                error = Program.GetString("ObjErrorCommandArgument", command.Line);
                return false;
              }
            }
            break;
          case ModelObjInstruction.end:
            if (!curveOrSurface) {
              error = Program.GetString("ObjErrorCurvOnly", command.Line);
              return false;
            }
            // Closing the block means a second end without a new curv, curv2 or surf fails.
            curveOrSurface = false;
            break;
          case ModelObjInstruction.con:
            // Positions 0 and 4 must be valid surface indices and positions 3 and 7 valid curv2
            // indices; the remaining positions are not checked here.
            value = int.Parse(command.Arguments[0]);
            if (value == 0) {
              error = Program.GetString("ObjErrorCommandArgument", command.Line);
              return false;
            }
            if (value >= 1 && value > surfCount) {
              error = Program.GetString("ObjErrorCommandArgument", command.Line);
              return false;
            }
            if (value <= -1 && -value > surfCount) {
              error = Program.GetString("ObjErrorCommandArgument", command.Line);
              return false;
            }
            value = int.Parse(command.Arguments[4]);
            if (value == 0) {
              error = Program.GetString("ObjErrorCommandArgument", command.Line);
              return false;
            }
            if (value >= 1 && value > surfCount) {
              error = Program.GetString("ObjErrorCommandArgument", command.Line);
              return false;
            }
            if (value <= -1 && -value > surfCount) {
              error = Program.GetString("ObjErrorCommandArgument", command.Line);
              return false;
            }
            value = int.Parse(command.Arguments[3]);
            if (value == 0) {
              error = Program.GetString("ObjErrorCommandArgument", command.Line);
              return false;
            }
            if (value >= 1 && value > curvCount) {
              error = Program.GetString("ObjErrorCommandArgument", command.Line);
              return false;
            }
            if (value <= -1 && -value > curvCount) {
              error = Program.GetString("ObjErrorCommandArgument", command.Line);
              return false;
            }
            value = int.Parse(command.Arguments[7]);
            if (value == 0) {
              error = Program.GetString("ObjErrorCommandArgument", command.Line);
              return false;
            }
            if (value >= 1 && value > curvCount) {
              error = Program.GetString("ObjErrorCommandArgument", command.Line);
              return false;
            }
            if (value <= -1 && -value > curvCount) {
              error = Program.GetString("ObjErrorCommandArgument", command.Line);
              return false;
            }
            break;
          case ModelObjInstruction.lod:
            value = int.Parse(command.Arguments[0]);
            // The level of detail must lie between 0 and 100 inclusive.
            if (value < 0 || value > 100) {
              error = Program.GetString("ObjErrorCommandArgument", command.Line);
              return false;
            }
            break;
          case ModelObjInstruction.bsp:
          case ModelObjInstruction.bzp:
          case ModelObjInstruction.cdc:
          case ModelObjInstruction.cdp:
            // Each argument of these four commands must be a valid vertex index.
            foreach (var argument in command.Arguments) {
              value = int.Parse(argument);
              if (value == 0) {
                error = Program.GetString("ObjErrorCommandArgument", command.Line);
                return false;
              }
              if (value >= 1 && value > vertexCount) {
                error = Program.GetString("ObjErrorCommandArgument", command.Line);
                return false;
              }
              if (value <= -1 && -value > vertexCount) {
                error = Program.GetString("ObjErrorCommandArgument", command.Line);
                return false;
              }
            }
            break;
          case ModelObjInstruction.res:
            foreach (var argument in command.Arguments) {
              value = int.Parse(argument);
              // Every argument must lie between 3 and 120 inclusive.
              if (value < 3 || value > 120) {
                error = Program.GetString("ObjErrorCommandArgument", command.Line);
                return false;
              }
            }
            break;
        }
      }
      // Reaching here means every command passed; error is null on success.
      error = null;
      return true;
    }

    /// <summary>
    /// Validates the .obj
    /// </summary>
    /// <returns>True if the validation sucessed</returns>
    public bool Validate() {
      string error;
      // Runs the full check and discards the message, for callers that only need the result.
      return this.Validate(out error);
    }
  }
}
