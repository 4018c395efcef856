namespace Torribex.CTools.Brres.ObjModel {
  /// <summary>
  /// Holds the commands of an .mtl file in file order. Blank entries are removed the same way as in
  /// ModelObj.
  /// </summary>
  public class MaterialMtl {
    /// <summary>
    /// Contains a list of every command in the .mtl data
    /// </summary>
    public System.Collections.ObjectModel.Collection<MaterialMtlCommand> Data { get;  private set; }

    /// <summary>
    /// Initializes a new instance of the MaterialMtl class using the .mtl data
    /// </summary>
    /// <param name="data">The .mtl data</param>
    public MaterialMtl(string data) {
      this.Data = new System.Collections.ObjectModel.Collection<Torribex.CTools.Brres.ObjModel.MaterialMtlCommand>();
      foreach (var command in Torribex.CTools.Brres.ObjModel.MaterialMtlCommand.Dissasemble(data)) {
          this.Data.Add(command);
      }
      {
        var index = 0;
        for (index = 0; index < this.Data.Count; index++) {
      if (string.IsNullOrEmpty(this.Data[index].Name) && string.IsNullOrEmpty(this.Data[index].ArgumentString)) {
        this.Data.RemoveAt(index);
        // Steps back after RemoveAt so the entry shifted into this index is also checked.
        index--;
      }

        }
      }
    }

    /// <summary>
    /// Validates the .mtl
    /// </summary>
    /// <param name="error">An error message if validation fails</param>
    /// <returns>True if the validation sucessed</returns>
    public bool Validate(out string error) {
      // Stays false until the first newmtl and is never reset. Every property command must come
      // after at least one material declaration.
      bool inMaterial = false;
      System.Collections.ObjectModel.Collection<string> materialNames = new System.Collections.ObjectModel.Collection<string>();
      foreach (var command in this.Data) {
        // Unlike ModelObj, a command with an invalid name is skipped silently instead of failing
        // validation.
        if (!(command.IsNameValid)) {
          continue;
        }
        if (!(command.IsArgumentsValid())) {
          error = Torribex.CTools.Brres.Program.GetString("ObjErrorCommandArgument", command.Line);
          return false;
        }
        switch (command.Instruction) {
          // Commands whose name passes IsNameValid but maps to unknown are rejected.
          case Torribex.CTools.Brres.ObjModel.MaterialMtlInstruction.unknown:
            error = Torribex.CTools.Brres.Program.GetString("ObjErrorCommandName", command.Line);
            return false;
          case Torribex.CTools.Brres.ObjModel.MaterialMtlInstruction.newmtl:
            inMaterial = true;
            // Material names must be unique. Contains uses default string equality, so names that
            // differ only in case count as different.
            if (materialNames.Contains(command.Arguments[0])) {
              error = Torribex.CTools.Brres.Program.GetString("ObjErrorCommandArgument", command.Line);
              return false;
            }
            materialNames.Add(command.Arguments[0]);
            break;
          case Torribex.CTools.Brres.ObjModel.MaterialMtlInstruction.Ka: 
          case Torribex.CTools.Brres.ObjModel.MaterialMtlInstruction.Kd: 
          case Torribex.CTools.Brres.ObjModel.MaterialMtlInstruction.Ks: 
          case Torribex.CTools.Brres.ObjModel.MaterialMtlInstruction.Ke: 
          case Torribex.CTools.Brres.ObjModel.MaterialMtlInstruction.Tf: 
          case Torribex.CTools.Brres.ObjModel.MaterialMtlInstruction.Ns:
            // Colour and specular-exponent commands are only accepted after a newmtl.
            if (!(inMaterial)) {
              error = Torribex.CTools.Brres.Program.GetString("ObjErrorMaterialOnly", command.Line);
              return false;
            }
            break;
          case Torribex.CTools.Brres.ObjModel.MaterialMtlInstruction.illum:
            if (!(inMaterial)) {
              error = Torribex.CTools.Brres.Program.GetString("ObjErrorMaterialOnly", command.Line);
              return false;
            }
            break;
          case Torribex.CTools.Brres.ObjModel.MaterialMtlInstruction.d: 
          case Torribex.CTools.Brres.ObjModel.MaterialMtlInstruction.tr:
            if (!(inMaterial)) {
              error = Torribex.CTools.Brres.Program.GetString("ObjErrorMaterialOnly", command.Line);
              return false;
            }
            break;
          case Torribex.CTools.Brres.ObjModel.MaterialMtlInstruction.sharpness:
            if (!(inMaterial)) {
              error = Torribex.CTools.Brres.Program.GetString("ObjErrorMaterialOnly", command.Line);
              return false;
            }
            break;
          case Torribex.CTools.Brres.ObjModel.MaterialMtlInstruction.Ni:
            if (!(inMaterial)) {
              error = Torribex.CTools.Brres.Program.GetString("ObjErrorMaterialOnly", command.Line);
              return false;
            }
            break;
          case Torribex.CTools.Brres.ObjModel.MaterialMtlInstruction.map_Ka: 
          case Torribex.CTools.Brres.ObjModel.MaterialMtlInstruction.map_Kd: 
          case Torribex.CTools.Brres.ObjModel.MaterialMtlInstruction.map_Ks: 
          case Torribex.CTools.Brres.ObjModel.MaterialMtlInstruction.map_Ke: 
          case Torribex.CTools.Brres.ObjModel.MaterialMtlInstruction.map_Ns: 
          case Torribex.CTools.Brres.ObjModel.MaterialMtlInstruction.map_d: 
          case Torribex.CTools.Brres.ObjModel.MaterialMtlInstruction.map_aat: 
          // Texture and map commands must also follow a newmtl. Their file arguments are not
          // checked here.
          case Torribex.CTools.Brres.ObjModel.MaterialMtlInstruction.disp: 
          case Torribex.CTools.Brres.ObjModel.MaterialMtlInstruction.decal: 
          case Torribex.CTools.Brres.ObjModel.MaterialMtlInstruction.bump: 
          case Torribex.CTools.Brres.ObjModel.MaterialMtlInstruction.refl:
            if (!(inMaterial)) {
              error = Torribex.CTools.Brres.Program.GetString("ObjErrorMaterialOnly", command.Line);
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
      return this.Validate(out error);
    }
  }
}
