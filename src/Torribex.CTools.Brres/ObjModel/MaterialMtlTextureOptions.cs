namespace Torribex.CTools.Brres.ObjModel
{
	/// <summary>
	/// The options of the texture map commands, numbered one past their place in MaterialMtlCommand.TextureOptions.
	/// </summary>
	public enum MaterialMtlTextureOptions
	{
		unknown,
		bm,
		blendu,
		blendv,
		boost,
		cc,
		clamp,
		imfchan,
		mm,
		o,
		s,
		t,
		texres
	}
}
