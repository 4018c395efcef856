namespace Torribex.CTools.Brres.ObjModel
{
	/// <summary>
	/// Finds the capabilities required to represent a single MTL Material.
	/// </summary>
	public class MaterialMtlCaps
	{
		/// <summary>
		/// Gets a value indicating whether <see cref="RequiresKa"/> or <see cref="RequiresMap_Ka"/> are true.
		/// </summary>
		public bool RequiresAmbient
		{
			// Derived on every read from the command flags; it has no stored state of its own.
			get
			{
				return ( RequiresKa || RequiresMap_Ka );
			}
		}
		
		/// <summary>
		/// Gets a value indicating whether <see cref="RequiresKd"/> or <see cref="RequiresMap_Kd"/> are true.
		/// </summary>
		public bool RequiresDiffuse
		{
			get
			{
				return ( RequiresKd || RequiresMap_Kd );
			}
		}
		
		/// <summary>
		/// Gets a value indicating whether <see cref="RequiresKs"/> or <see cref="RequiresMap_Ks"/> are true.
		/// </summary>
		public bool RequiresSpecular
		{
			get
			{
				return ( RequiresKs || RequiresMap_Ks );
			}
		}
		
		/// <summary>
		/// Gets a value indicating whether RequiresMap_aat, RequiresMap_d, RequiresMap_Ka, RequiresMap_Kd, RequiresMap_Ks or RequiresMap_Ns are true.
		/// </summary>
		public bool RequiresMaps
		{
			// Only the six map_ commands count here. disp, decal, bump and refl do not make this
			// true.
			get
			{
				return ( RequiresMap_aat || RequiresMap_d || RequiresMap_Ka || RequiresMap_Kd || RequiresMap_Ks || RequiresMap_Ns );
			}
		}
		
		/// <summary>
		/// Gets a value indicating whether <see cref="RequiresKa"/>, <see cref="RequiresKd"/> or <see cref="RequiresKs"/> are true.
		/// </summary>
		public bool RequiresColouring
		{
			// Only the Ka, Kd and Ks commands count here. Their map_ forms are left out.
			get
			{
				return ( RequiresKa || RequiresKd || RequiresKs );
			}
		}
		
		/// <summary>
		/// Gets a value indicating whether the <see cref="MaterialMtl.Data"/> requires a newmtl command.
		/// </summary>
		public bool RequiresNewmtl
		{
			get;
			private set;
		}
		
		/// <summary>
		/// Gets a value indicating whether the <see cref="MaterialMtl.Data"/> requires a Ka command.
		/// </summary>
		public bool RequiresKa
		{
			get;
			private set;
		}
		
		/// <summary>
		/// Gets a value indicating whether the <see cref="MaterialMtl.Data"/> requires a Kd command.
		/// </summary>
		public bool RequiresKd
		{
			get;
			private set;
		}
		
		/// <summary>
		/// Gets a value indicating whether the <see cref="MaterialMtl.Data"/> requires a Ks command.
		/// </summary>
		public bool RequiresKs
		{
			get;
			private set;
		}
		
		/// <summary>
		/// Gets a value indicating whether the <see cref="MaterialMtl.Data"/> requires a Tf command.
		/// </summary>
		public bool RequiresTf
		{
			get;
			private set;
		}
		
		/// <summary>
		/// Gets a value indicating whether the <see cref="MaterialMtl.Data"/> requires a illum command.
		/// </summary>
		public bool RequiresIllum
		{
			get;
			private set;
		}
		
		/// <summary>
		/// Gets a value indicating whether the <see cref="MaterialMtl.Data"/> requires a d command.
		/// </summary>
		public bool RequiresD
		{
			get;
			private set;
		}
		
		/// <summary>
		/// Gets a value indicating whether the <see cref="MaterialMtl.Data"/> requires a Ns command.
		/// </summary>
		public bool RequiresNs
		{
			get;
			private set;
		}
		
		/// <summary>
		/// Gets a value indicating whether the <see cref="MaterialMtl.Data"/> requires a sharpness command.
		/// </summary>
		public bool RequiresSharpness
		{
			get;
			private set;
		}
		
		/// <summary>
		/// Gets a value indicating whether the <see cref="MaterialMtl.Data"/> requires a Ni command.
		/// </summary>
		public bool RequiresNi
		{
			get;
			private set;
		}
		
		/// <summary>
		/// Gets a value indicating whether the <see cref="MaterialMtl.Data"/> requires a map_Ka command.
		/// </summary>
		public bool RequiresMap_Ka
		{
			get;
			private set;
		}
		
		/// <summary>
		/// Gets a value indicating whether the <see cref="MaterialMtl.Data"/> requires a map_Kd command.
		/// </summary>
		public bool RequiresMap_Kd
		{
			get;
			private set;
		}
		
		/// <summary>
		/// Gets a value indicating whether the <see cref="MaterialMtl.Data"/> requires a map_Ks command.
		/// </summary>
		public bool RequiresMap_Ks
		{
			get;
			private set;
		}
		
		/// <summary>
		/// Gets a value indicating whether the <see cref="MaterialMtl.Data"/> requires a map_Ns command.
		/// </summary>
		public bool RequiresMap_Ns
		{
			get;
			private set;
		}
		
		/// <summary>
		/// Gets a value indicating whether the <see cref="MaterialMtl.Data"/> requires a map_d command.
		/// </summary>
		public bool RequiresMap_d
		{
			get;
			private set;
		}
		
		/// <summary>
		/// Gets a value indicating whether the <see cref="MaterialMtl.Data"/> requires a map_aat command.
		/// </summary>
		public bool RequiresMap_aat
		{
			get;
			private set;
		}
		
		/// <summary>
		/// Gets a value indicating whether the <see cref="MaterialMtl.Data"/> requires a disp command.
		/// </summary>
		public bool RequiresDisp
		{
			get;
			private set;
		}
		
		/// <summary>
		/// Gets a value indicating whether the <see cref="MaterialMtl.Data"/> requires a decal command.
		/// </summary>
		public bool RequiresDecal
		{
			get;
			private set;
		}
		
		/// <summary>
		/// Gets a value indicating whether the <see cref="MaterialMtl.Data"/> requires a bump command.
		/// </summary>
		public bool RequiresBump
		{
			get;
			private set;
		}
		
		/// <summary>
		/// Gets a value indicating whether the <see cref="MaterialMtl.Data"/> requires a refl command.
		/// </summary>
		public bool RequiresRefl
		{
			get;
			private set;
		}
		
		/// <summary>
		/// Gets a value indicating whether the <see cref="MaterialMtl.Data"/> requires a tr command.
		/// </summary>
		public bool RequiresTr
		{
			get;
			private set;
		}
		
		/// <summary>
		/// Analyzes the <see cref="MaterialMtl.Data"/> to determine the Requires properties.
		/// </summary>
		/// <param name="material">The material to analyze.</param>
		public MaterialMtlCaps( MaterialMtl material )
		{
			// Flags are only ever set to true, never cleared. A command that repeats leaves the
			// same result, an instruction not listed is ignored, and empty Data leaves every flag
			// false.
			foreach ( MaterialMtlCommand command in material.Data )
			{
				switch ( command.Instruction )
				{
					case MaterialMtlInstruction.newmtl: RequiresNewmtl = true; break;
					case MaterialMtlInstruction.Ka: RequiresKa = true; break;
					case MaterialMtlInstruction.Kd: RequiresKd = true; break;
					case MaterialMtlInstruction.Ks: RequiresKs = true; break;
					case MaterialMtlInstruction.Tf: RequiresTf = true; break;
					case MaterialMtlInstruction.illum: RequiresIllum = true; break;
					case MaterialMtlInstruction.d: RequiresD = true; break;
					case MaterialMtlInstruction.Ns: RequiresNs = true; break;
					case MaterialMtlInstruction.sharpness: RequiresSharpness = true; break;
					case MaterialMtlInstruction.Ni: RequiresNi = true; break;
					case MaterialMtlInstruction.map_Ka: RequiresMap_Ka = true; break;
					case MaterialMtlInstruction.map_Kd: RequiresMap_Kd = true; break;
					case MaterialMtlInstruction.map_Ks: RequiresMap_Ks = true; break;
					case MaterialMtlInstruction.map_Ns: RequiresMap_Ns = true; break;
					case MaterialMtlInstruction.map_d: RequiresMap_d = true; break;
					case MaterialMtlInstruction.map_aat: RequiresMap_aat = true; break;
					case MaterialMtlInstruction.disp: RequiresDisp = true; break;
					case MaterialMtlInstruction.decal: RequiresDecal = true; break;
					case MaterialMtlInstruction.bump: RequiresBump = true; break;
					case MaterialMtlInstruction.refl: RequiresRefl = true; break;
					case MaterialMtlInstruction.tr: RequiresTr = true; break;
				}
			}
			
		}
	}
}
