namespace Torribex.CTools.Brres.ObjModel
{
	/// <summary>
	/// The curve and surface types of the cstype command.
	/// </summary>
	public enum ModelObjCstype
	{
		none,
		bmatrix,
		bezier,
		bspline,
		cardinal,
		taylor
	}
}
