/*
 * Tests for reading, refusing, importing, regridding and saving KCL collision files, and for
 * handing them to a host. Files come either from the template resource or from an OBJ model
 * imported through a KclToolInstance. Most tests write the file to bytes with Save, read those
 * bytes back, and then compare figures or bytes. Import needs a tool that already holds a file, so
 * one test calls NewFile first and the other builds the tool from the template.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Torribex.CTools.Brres.ObjModel;
using Torribex.CTools.Kcl;
using Torribex.CTools.Kcl.Properties;
using Torribex.CTools.Models;
using Xunit;

namespace Torribex.CTools.Tests
{
	public class KclTests
	{
		/// <summary>
		/// Progress callback for Save and RegenerateGrid that discards every report.
		/// </summary>
		private static void IgnoreProgress(int value, object userState)
		{
		}

		/// <summary>
		/// Writes the file into memory and returns the bytes, so a result can be compared byte for
		/// byte or read back in.
		/// </summary>
		private static byte[] Save(KclFile kcl)
		{
			MemoryStream output = new MemoryStream();
			kcl.Save(IgnoreProgress, output);
			return output.ToArray();
		}

		/// <summary>
		/// Compares only sizes, counts and octree figures, not the vertices or planes themselves.
		/// </summary>
		private static void AssertSameFigures(KclFile expected, KclFile actual)
		{
			Assert.Equal(expected.Size, actual.Size);
			Assert.Equal(expected.VertexData.Count, actual.VertexData.Count);
			Assert.Equal(expected.NormalData.Count, actual.NormalData.Count);
			Assert.Equal(expected.PlanarData.Count, actual.PlanarData.Count);
			Assert.Equal(expected.OctreeData.NodeCount, actual.OctreeData.NodeCount);
			Assert.Equal(expected.OctreeData.BranchCount, actual.OctreeData.BranchCount);
			Assert.Equal(expected.OctreeData.LeafCount, actual.OctreeData.LeafCount);
			Assert.Equal(expected.OctreeData.Depth, actual.OctreeData.Depth);
			Assert.Equal(expected.OctreeData.LargestLeaf, actual.OctreeData.LargestLeaf);
		}

		[Fact]
		public void TemplateReadsAsAnEmptyFileAndSavesTheSame()
		{
			KclFile kcl = new KclFile(new MemoryStream(Resources.FormatNewKcl));

			Assert.Equal(108, kcl.Size);
			Assert.Empty(kcl.VertexData);
			Assert.Empty(kcl.NormalData);
			Assert.Empty(kcl.PlanarData);
			Assert.Equal(9, kcl.OctreeData.NodeCount);
			Assert.Equal(8, kcl.OctreeData.LeafCount);
			// Saving the template without changes must give back the resource unchanged.
			Assert.Equal(Resources.FormatNewKcl, Save(kcl));
		}

		/// <summary>
		/// The first case has the same four leading groups as the full 108-byte cases but is only
		/// 59 bytes long; each other case changes one leading group or leaves it zero.
		/// </summary>
		[Theory]
		[InlineData(new byte[] { 0, 0, 0, 0x3C, 0, 0, 0, 0x3C, 0, 0, 0, 0x2C, 0, 0, 0, 0x3C }, 59)]
		[InlineData(new byte[] { 0, 0, 0, 0x3C }, 108)]
		[InlineData(new byte[] { 0, 0, 0, 0x3C, 0, 0, 0, 0x48, 0, 0, 0, 0x2C, 0, 0, 0, 0x3C }, 108)]
		[InlineData(new byte[] { 0, 0, 0, 0x3C, 0, 0, 0, 0x3C, 0, 0, 0, 0x2C, 0, 0, 0, 0x30 }, 108)]
		[InlineData(new byte[] { 0, 0, 0, 0x3C, 0, 0, 0, 0x3C, 0, 0, 0, 0x2C, 0, 0, 1, 0 }, 108)]
		public void StreamThatIsNotAKclIsRefused(byte[] start, int length)
		{
			// A new array starts as zeros, so every byte after start is zero.
			byte[] data = new byte[length];
			start.CopyTo(data, 0);

			Assert.Throws<InvalidDataException>(() => new KclFile(new MemoryStream(data)));
		}

		/// <summary>
		/// Two triangles under "floor", which is given a type, and one under "wall", which is not.
		/// The second floor triangle has no right angle.
		/// </summary>
		internal static KclToolInstance Import(KclToolInstance tool)
		{
			FormObjImporter objForm = new FormObjImporter();
			objForm.Path = "model.obj";
			objForm.Model = new ModelObj("v 0 0 0\nv 1000 0 0\nv 0 0 1000\nv 500 0 1000\nv 0 1000 0\nvn 0 1 0\ng floor\nf 1//1 3//1 2//1\nf 2//1 3//1 4//1\ng wall\nf 1 2 5\n");
			// Scale 2 doubles every coordinate, so the 1000 values become 2000.
			objForm.ScaleValue = 2;
			objForm.CullAutomatic = true;
			FormPolygonType typeForm = new FormPolygonType(objForm.Model, "model");
			// Only "floor" gets a type; "wall" is left unmapped.
			typeForm.Mapping["floor"] = 0x1A;

			// The worker runs synchronously on the test thread, between SetTask and TaskCompleted.
			tool.MainWindow.SetTask("");
			tool.ImportObjWorker(null, new DoWorkEventArgs(new object[] { objForm, typeForm }));
			tool.MainWindow.TaskCompleted();
			return tool;
		}

		[Fact]
		public void ImportBuildsPlanesOfTheTypedGroupsOnly()
		{
			using (KclToolInstance tool = new KclToolInstance(new string[0]))
			{
				tool.NewFile();
				KclFile kcl = Import(tool).Kcl;

				// The unmapped wall triangle gives no plane.
				Assert.Equal(2, kcl.PlanarData.Count);
				Assert.All(kcl.PlanarData, plane => Assert.Equal(0x1A, plane.CollisionType));
				Assert.Equal(2000, kcl.VertexData.Max(vertex => vertex.Z));
				Assert.All(kcl.PlanarData, plane => Assert.Equal(1, kcl.NormalData[plane.DirectionIndex].Dot(kcl.NormalData[plane.DirectionIndex]), 4));
				// Length is the distance from the plane's vertex to the opposite edge.
				Assert.True(new Matrix3x1(2000, 0, 0).Equals(kcl.VertexData[kcl.PlanarData[0].VertexIndex]));
				// The first triangle becomes (0,0,0), (0,0,2000), (2000,0,0); its opposite edge
				// lies on the z axis, 2000 away.
				Assert.Equal(2000, kcl.PlanarData[0].Length, 2);
				Assert.True(new Matrix3x1(1000, 0, 2000).Equals(kcl.VertexData[kcl.PlanarData[1].VertexIndex]));
				// The edge from (2000,0,0) to (0,0,2000) lies on x+z=2000; the point (1000,0,2000)
				// gives |1000+2000-2000|/√2 = 1000/√2.
				Assert.Equal(1000 / Math.Sqrt(2), kcl.PlanarData[1].Length, 2);
				Assert.Equal(-1, kcl.Size);
				Assert.True(kcl.OctreeData.LeafCount >= 8);
				Assert.Equal(2, kcl.OctreeData.LargestLeaf);

				// Reading the saved bytes and saving again must reproduce them exactly.
				byte[] saved = Save(kcl);
				KclFile read = new KclFile(new MemoryStream(saved));
				AssertSameFigures(kcl, read);
				Assert.Equal(saved, Save(read));
			}
		}

		[Fact]
		public void GridOfMorePlanesThanSixteenBitsHoldIsRefused()
		{
			KclFile kcl = new KclFile(new MemoryStream(Resources.FormatNewKcl));
			// The loop adds 65536 planes, one more than ushort.MaxValue.
			for (int i = 0; i <= ushort.MaxValue; i++)
			{
				kcl.PlanarData.Add(new KclPlane());
			}

			Assert.Throws<InvalidOperationException>(() => kcl.RegenerateGrid(IgnoreProgress, new Matrix3x1(0), new Matrix3x1(1000)));
		}

		[Fact]
		public void HostScoresOnlyKclFiles()
		{
			FileFormat format = ToolInfo.Tool.Formats[0];

			Assert.Equal(100, format.Match("Untitled.kcl", ToolInfo.Tool.NewFiles[0].Data, 0));
			Assert.Equal(0, format.Match("a.kcl", new byte[] { 0, 0, 0, 0x3D }, 0));
			Assert.Equal(0, format.Match("a.kcl", new byte[] { 0, 0, 0, 0x3C }, 1));
		}

		[Theory]
		[InlineData(true)]
		[InlineData(false)]
		public void HostedSaveHandsTheBytesToTheHost(bool taken)
		{
			// BackgroundWorker completion events post through this context, so they run when
			// DoEvents pumps messages below.
			SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
			byte[] handed = null;
			// The callback records the handed bytes and reports them taken or not.
			EditorInstance instance = ToolInfo.Tool.Editors[0].CreateInstance(ToolInfo.Tool.NewFiles[0].Data, "a.kcl", (sender, e) =>
			{
				handed = e.Data;
				e.Saved = taken;
			}, null);

			using (KclToolInstance tool = Import((KclToolInstance)instance))
			{
				tool.Kcl.Changed = true;
				tool.Save();
				while (tool.MainWindow.mainBackgroundWorker.IsBusy)
				{
					Application.DoEvents();
				}

				Assert.Same(ToolInfo.Tool.Editors[0], instance.Editor);
				Assert.Equal(Save(tool.Kcl), handed);
				// Changed stays set only when the host does not take the bytes.
				Assert.Equal(!taken, tool.Kcl.Changed);
			}
		}
	}
}
