/*
 * Scans the commands of a ModelObj once and records, for each statement keyword, whether the model
 * uses it. The constructor walks model.Data and sets a flag for every instruction it meets. Flags
 * are only ever set to true, so repeated statements change nothing and command order does not
 * affect the result. The remaining properties are computed on each read by OR-ing those flags into
 * broader categories, and the categories overlap: a single vp statement makes both
 * RequiresFreeFormGeometry and RequiresVertexData true. A cstype statement also records which
 * basis kind its argument names.
 */
using System;


namespace Torribex.CTools.Brres.ObjModel {
    public class ModelObjCaps {
        /// <summary>
        /// True when any free-form keyword appears, either directly or through
        /// RequiresFreeFormBodyStatments and RequiresConnectivity. It includes the bsp, bzp, cdc
        /// and cdp flags but not RequiresRes, which only RequiresOldFeatures covers.
        /// </summary>
        public Boolean RequiresFreeFormGeometry {
            get {
                return (RequiresVp || RequiresCstype || RequiresDeg || RequiresBmat || RequiresStep ||
                    RequiresCurv || RequiresCurv2 || RequiresSurf || RequiresFreeFormBodyStatments ||
                    RequiresConnectivity || RequiresMg || RequiresCtech || RequiresStech || RequiresBsp ||
                    RequiresBzp || RequiresCdc || RequiresCdp);
            }
        }

        /// <summary>
        /// bevel, c_interp and d_interp count here and are counted again in
        /// RequiresDisplayAttributes.
        /// </summary>
        public Boolean RequiresPolygonalGeometry { get { return (RequiresP || RequiresL || RequiresF || RequiresBevel || RequiresC_interp || RequiresD_interp); } }
        public Boolean RequiresGeneralStatement { get { return (RequiresCall || RequiresScmp || RequiresCsh); } }

        /// <summary>
        /// Besides v, vt, vn and vp, this also counts cstype, deg and step. bmat is not part of it.
        /// </summary>
        public Boolean RequiresVertexData {
            get {
                return (RequiresV || RequiresVt || RequiresVn || RequiresVp ||
                    RequiresCstype || RequiresDeg || RequiresStep);
            }
        }

        /// <summary>
        /// Groups point, line and face elements together with curve and surface elements, so a
        /// model with only curv statements still reports elements.
        /// </summary>
        public Boolean RequiresElements {
            get { return (RequiresP || RequiresL || RequiresF || RequiresCurv || RequiresCurv2 || RequiresSurf); }
        }

        /// <summary>
        /// Built from the six body statements parm, trim, hole, scrv, sp and end, and folded into
        /// RequiresFreeFormGeometry.
        /// </summary>
        public Boolean RequiresFreeFormBodyStatments {
            get {
                return (RequiresParm || RequiresTrim || RequiresHole ||
                    RequiresScrv || RequiresSp || RequiresEnd);
            }
        }

        /// <summary>
        /// con is the only statement behind this.
        /// </summary>
        public Boolean RequiresConnectivity { get { return RequiresCon; } }
        /// <summary>
        /// mg also feeds RequiresFreeFormGeometry.
        /// </summary>
        public Boolean RequiresGrouping { get { return (RequiresG || RequiresS || RequiresMg || RequiresO); } }

        /// <summary>
        /// ctech and stech are counted here and also in RequiresFreeFormGeometry.
        /// </summary>
        public Boolean RequiresDisplayAttributes {
            get {
                return (RequiresBevel || RequiresC_interp || RequiresD_interp ||
                    RequiresLod || RequiresUsemtl || RequiresMtllib || RequiresUsemap || RequiresMaplib ||
                    RequiresShadow_obj || RequiresTrace_obj || RequiresCtech || RequiresStech);
            }
        }

        public Boolean RequiresOldFeatures { get { return (RequiresBsp || RequiresBzp || RequiresCdc || RequiresCdp || RequiresRes); } }

        /// <summary>
        /// Each flag below is false until the constructor meets its instruction. Only the
        /// constructor sets them, so an instance never changes after it is built.
        /// </summary>
        public Boolean RequiresCall { get; private set; }
        public Boolean RequiresScmp { get; private set; }
        public Boolean RequiresCsh { get; private set; }

        public Boolean RequiresV { get; private set; }
        public Boolean RequiresVt { get; private set; }
        public Boolean RequiresVn { get; private set; }
        public Boolean RequiresVp { get; private set; }
        public Boolean RequiresCstype { get; private set; }
        public Boolean RequiresDeg { get; private set; }
        public Boolean RequiresBmat { get; private set; }
        public Boolean RequiresStep { get; private set; }

        public Boolean RequiresP { get; private set; }
        public Boolean RequiresL { get; private set; }
        public Boolean RequiresF { get; private set; }
        public Boolean RequiresCurv { get; private set; }
        public Boolean RequiresCurv2 { get; private set; }
        public Boolean RequiresSurf { get; private set; }

        public Boolean RequiresParm { get; private set; }
        public Boolean RequiresTrim { get; private set; }
        public Boolean RequiresHole { get; private set; }
        public Boolean RequiresScrv { get; private set; }
        public Boolean RequiresSp { get; private set; }
        public Boolean RequiresEnd { get; private set; }

        public Boolean RequiresCon { get; private set; }

        public Boolean RequiresG { get; private set; }
        public Boolean RequiresS { get; private set; }
        public Boolean RequiresMg { get; private set; }
        public Boolean RequiresO { get; private set; }

        public Boolean RequiresBevel { get; private set; }
        public Boolean RequiresC_interp { get; private set; }
        public Boolean RequiresD_interp { get; private set; }
        public Boolean RequiresLod { get; private set; }
        public Boolean RequiresUsemtl { get; private set; }
        public Boolean RequiresMtllib { get; private set; }
        public Boolean RequiresUsemap { get; private set; }
        public Boolean RequiresMaplib { get; private set; }
        public Boolean RequiresShadow_obj { get; private set; }
        public Boolean RequiresTrace_obj { get; private set; }
        public Boolean RequiresCtech { get; private set; }
        public Boolean RequiresStech { get; private set; }

        public Boolean RequiresBsp { get; private set; }
        public Boolean RequiresBzp { get; private set; }
        public Boolean RequiresCdc { get; private set; }
        public Boolean RequiresCdp { get; private set; }
        public Boolean RequiresRes { get; private set; }

        /// <summary>
        /// True if either the library statement or the use statement appears, so a use statement
        /// without a library still counts.
        /// </summary>
        public Boolean RequiresMaps { get { return (RequiresMaplib || RequiresUsemap); } }
        public Boolean RequiresMtls { get { return (RequiresMtllib || RequiresUsemtl); } }

        /// <summary>
        /// These five are set only by cstype statements and are not part of any grouped property.
        /// Several of them can be true when a model has more than one cstype statement.
        /// </summary>
        public Boolean RequiresCstypeBmatrix { get; private set; }
        public Boolean RequiresCstypeBezier { get; private set; }
        public Boolean RequiresCstypeBspline { get; private set; }
        public Boolean RequiresCstypeCardinal { get; private set; }
        public Boolean RequiresCstypeTaylor { get; private set; }

        /// <summary>
        /// Commands are visited in list order, and an instruction with no case here sets nothing.
        /// An empty Data leaves every flag false, and so every grouped property is false too.
        /// </summary>
        public ModelObjCaps(ModelObj model) {
            foreach (ModelObjCommand command in model.Data) {
                switch (command.Instruction) {
                    // call, scmp and csh feed only RequiresGeneralStatement.
                    case ModelObjInstruction.call: { RequiresCall = true; break; }
                    case ModelObjInstruction.scmp: { RequiresScmp = true; break; }
                    case ModelObjInstruction.csh: { RequiresCsh = true; break; }

                    // v, vt, vn and vp feed RequiresVertexData, and vp also feeds
                    // RequiresFreeFormGeometry.
                    case ModelObjInstruction.v: { RequiresV = true; break; }
                    case ModelObjInstruction.vt: { RequiresVt = true; break; }
                    case ModelObjInstruction.vn: { RequiresVn = true; break; }
                    case ModelObjInstruction.vp: { RequiresVp = true; break; }
                    // Sets RequiresCstype for every cstype statement, even when the name maps to
                    // none of the five kinds below.
                    case ModelObjInstruction.cstype: {
                        RequiresCstype = true;
                        String cstypeName = command.ArgumentString;
                        // Only one leading rat is removed, compared without regard to case, and
                        // Trim runs only in that case, so "rat bezier" and "RAT bezier" both
                        // become "bezier". A name without the prefix is looked up exactly as
                        // given.
                        if (cstypeName.StartsWith("rat", StringComparison.OrdinalIgnoreCase)) cstypeName = cstypeName.Substring(3).Trim();
                        // The division treats CsTypes as two entries per type, with enum values
                        // starting at 1. Index 4 or 5 gives (4 + 2) / 2 = 3. An unmatched name gives
                        // -1, and (-1 + 2) / 2 = 0, none, which sets no flag. IndexOf compares names
                        // case-sensitively.
                        switch ((ModelObjCstype)((Array.IndexOf(ModelObjCommand.CsTypes, cstypeName) + 2) / 2)) {
                            // A kind with no case here, such as none, leaves these five flags
                            // unchanged.
                            case ModelObjCstype.bezier: { RequiresCstypeBezier = true; break; }
                            case ModelObjCstype.bmatrix: { RequiresCstypeBmatrix = true; break; }
                            case ModelObjCstype.bspline: { RequiresCstypeBspline = true; break; }
                            case ModelObjCstype.cardinal: { RequiresCstypeCardinal = true; break; }
                            case ModelObjCstype.taylor: { RequiresCstypeTaylor = true; break; }
                        }
                        break;
                    }
                    case ModelObjInstruction.deg: { RequiresDeg = true; break; }
                    case ModelObjInstruction.bmat: { RequiresBmat = true; break; }
                    case ModelObjInstruction.step: { RequiresStep = true; break; }

                    // p, l and f feed both RequiresPolygonalGeometry and RequiresElements. curv,
                    // curv2 and surf feed RequiresElements and RequiresFreeFormGeometry.
                    case ModelObjInstruction.p: { RequiresP = true; break; }
                    case ModelObjInstruction.l: { RequiresL = true; break; }
                    case ModelObjInstruction.f: { RequiresF = true; break; }
                    case ModelObjInstruction.curv: { RequiresCurv = true; break; }
                    case ModelObjInstruction.curv2: { RequiresCurv2 = true; break; }
                    case ModelObjInstruction.surf: { RequiresSurf = true; break; }

                    case ModelObjInstruction.parm: { RequiresParm = true; break; }
                    case ModelObjInstruction.trim: { RequiresTrim = true; break; }
                    case ModelObjInstruction.hole: { RequiresHole = true; break; }
                    case ModelObjInstruction.scrv: { RequiresScrv = true; break; }
                    case ModelObjInstruction.sp: { RequiresSp = true; break; }
                    case ModelObjInstruction.end: { RequiresEnd = true; break; }

                    case ModelObjInstruction.con: { RequiresCon = true; break; }

                    // g, s, mg and o together make up RequiresGrouping.
                    case ModelObjInstruction.g: { RequiresG = true; break; }
                    case ModelObjInstruction.s: { RequiresS = true; break; }
                    case ModelObjInstruction.mg: { RequiresMg = true; break; }
                    case ModelObjInstruction.o: { RequiresO = true; break; }

                    case ModelObjInstruction.bevel: { RequiresBevel = true; break; }
                    case ModelObjInstruction.c_interp: { RequiresC_interp = true; break; }
                    case ModelObjInstruction.d_interp: { RequiresD_interp = true; break; }
                    case ModelObjInstruction.lod: { RequiresLod = true; break; }
                    // maplib and usemap also make RequiresMaps true, and mtllib and usemtl make
                    // RequiresMtls true.
                    case ModelObjInstruction.maplib: { RequiresMaplib = true; break; }
                    case ModelObjInstruction.mtllib: { RequiresMtllib = true; break; }
                    case ModelObjInstruction.usemap: { RequiresUsemap = true; break; }
                    case ModelObjInstruction.usemtl: { RequiresUsemtl = true; break; }
                    case ModelObjInstruction.shadow_obj: { RequiresShadow_obj = true; break; }
                    case ModelObjInstruction.trace_obj: { RequiresTrace_obj = true; break; }
                    case ModelObjInstruction.ctech: { RequiresCtech = true; break; }
                    case ModelObjInstruction.stech: { RequiresStech = true; break; }

                    // These statements feed RequiresOldFeatures, and all of them except res also
                    // feed RequiresFreeFormGeometry.
                    case ModelObjInstruction.bsp: { RequiresBsp = true; break; }
                    case ModelObjInstruction.bzp: { RequiresBzp = true; break; }
                    case ModelObjInstruction.cdc: { RequiresCdc = true; break; }
                    case ModelObjInstruction.cdp: { RequiresCdp = true; break; }
                    case ModelObjInstruction.res: { RequiresRes = true; break; }
                }
            }
        }
    }
}
