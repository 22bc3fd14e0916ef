/*
 * Plain data record grouping a Mesh, an index that starts at -1, an identifier string and source
 * and output triangle arrays.
 */
using UnityEngine;

namespace MantisLODEditor
{
	public class Mantis_Mesh
	{
		public Mesh mesh;
		public int index = -1;
		public string uuid = null;
		public int[][] origin_triangles;
		public int[] out_triangles;
		public int out_count = 0;
	}
}
