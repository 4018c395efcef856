/*
 * Parses .mtl text into a list of commands and checks it. The constructor keeps every command from
 * MaterialMtlCommand.Dissasemble except those whose name and argument string are both empty.
 * Validate walks the list in order, keeping a flag that turns on at the first newmtl and a list of
 * the material names seen so far. It stops at the first broken rule and reports it with a message
 * from Program.GetString carrying the command's line.
 */
using System.Collections.ObjectModel;

namespace Torribex.CTools.Brres.ObjModel {
  public class MaterialMtl {
    /// <summary>
    /// Contains a list of every command in the .mtl data
    /// </summary>
    public Collection<MaterialMtlCommand> Data { get;  private set; }

    /// <summary>
    /// Initializes a new instance of the MaterialMtl class using the .mtl data
    /// </summary>
    /// <param name="data">The .mtl data</param>
    public MaterialMtl(string data) {
      this.Data = new Collection<MaterialMtlCommand>();
      foreach (var command in MaterialMtlCommand.Dissasemble(data)) {
        this.Data.Add(command);
      }
      // Stepping index back after RemoveAt rechecks the element that moved into the freed slot, so
      // with entries [empty, empty, x] both empty entries are removed rather than the second being
      // skipped.
      for (int index = 0; index < this.Data.Count; index++) {
        if (string.IsNullOrEmpty(this.Data[index].Name) && string.IsNullOrEmpty(this.Data[index].ArgumentString)) {
          this.Data.RemoveAt(index);
          index--;
        }
      }
    }

    /// <summary>
    /// Validates the .mtl
    /// </summary>
    /// <param name="error">An error message if validation fails</param>
    /// <returns>True if the validation sucessed</returns>
    public bool Validate(out string error) {
      // Turns on at the first newmtl and is never turned off, so every later command passes the
      // material check.
      bool inMaterial = false;
      Collection<string> materialNames = new Collection<string>();
      foreach (var command in this.Data) {
        // Commands whose name fails IsNameValid are skipped without an error, unlike in the .obj
        // check, so their arguments are never validated.
        if (!command.IsNameValid) {
          continue;
        }
        if (!command.IsArgumentsValid()) {
          error = Program.GetString("ObjErrorCommandArgument", command.Line);
          return false;
        }
        switch (command.Instruction) {
          case MaterialMtlInstruction.unknown:
            error = Program.GetString("ObjErrorCommandName", command.Line);
            return false;
          case MaterialMtlInstruction.newmtl:
            inMaterial = true;
            // Material names must be unique by exact string comparison; a repeated name is
            // reported as an argument error.
            if (materialNames.Contains(command.Arguments[0])) {
              error = Program.GetString("ObjErrorCommandArgument", command.Line);
              return false;
            }
            materialNames.Add(command.Arguments[0]);
            break;
          // This case and every case below it allow the command only after some newmtl has
          // appeared, each returning the same material-only error otherwise.
          case MaterialMtlInstruction.Ka:
          case MaterialMtlInstruction.Kd:
          case MaterialMtlInstruction.Ks:
          case MaterialMtlInstruction.Ke:
          case MaterialMtlInstruction.Tf:
          case MaterialMtlInstruction.Ns:
            if (!inMaterial) {
              error = Program.GetString("ObjErrorMaterialOnly", command.Line);
              return false;
            }
            break;
          case MaterialMtlInstruction.illum:
            if (!inMaterial) {
              error = Program.GetString("ObjErrorMaterialOnly", command.Line);
              return false;
            }
            break;
          case MaterialMtlInstruction.d:
          case MaterialMtlInstruction.tr:
            if (!inMaterial) {
              error = Program.GetString("ObjErrorMaterialOnly", command.Line);
              return false;
            }
            break;
          case MaterialMtlInstruction.sharpness:
            if (!inMaterial) {
              error = Program.GetString("ObjErrorMaterialOnly", command.Line);
              return false;
            }
            break;
          case MaterialMtlInstruction.Ni:
            if (!inMaterial) {
              error = Program.GetString("ObjErrorMaterialOnly", command.Line);
              return false;
            }
            break;
          case MaterialMtlInstruction.map_Ka:
          case MaterialMtlInstruction.map_Kd:
          case MaterialMtlInstruction.map_Ks:
          case MaterialMtlInstruction.map_Ke:
          case MaterialMtlInstruction.map_Ns:
          case MaterialMtlInstruction.map_d:
          case MaterialMtlInstruction.map_aat:
          case MaterialMtlInstruction.disp:
          case MaterialMtlInstruction.decal:
          case MaterialMtlInstruction.bump:
          case MaterialMtlInstruction.refl:
            if (!inMaterial) {
              error = Program.GetString("ObjErrorMaterialOnly", command.Line);
              return false;
            }
            break;
        }
      }
      error = null;
      return true;
    }

    /// <summary>
    /// Validates the .mtl file
    /// </summary>
    /// <returns>True if the validation sucessed</returns>
    public bool Validate() {
      string error;
      // Runs the full check and discards the message, for callers that only need the result.
      return this.Validate(out error);
    }
  }
}
