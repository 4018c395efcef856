namespace Torribex.CTools.Brres.ObjModel
{
	/// <summary>
	/// The commands of an .mtl file, numbered one past their place in MaterialMtlCommand.Commands.
	/// </summary>
	public enum MaterialMtlInstruction
	{
		unknown,
		newmtl,
		Ka,
		Kd,
		Ks,
		Ke,
		Tf,
		illum,
		d,
		Ns,
		sharpness,
		Ni,
		map_Ka,
		map_Kd,
		map_Ks,
		map_Ke,
		map_Ns,
		map_d,
		map_aat,
		disp,
		decal,
		bump,
		refl,
		tr
	}
}
