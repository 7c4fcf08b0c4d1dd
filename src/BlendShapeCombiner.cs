/*
 * Merges the blend shapes of several meshes into the blend shapes of one combined mesh. Combine is
 * called once per source mesh, in the order their vertices appear in the combined mesh. It groups
 * shapes by name, records each frame's deltas with a vertex offset into the combined range, and
 * then grows vertexCount. CombineTo then builds full-length delta arrays for each shape and frame
 * index by copying every recorded frame into place, and adds them to the target mesh with the
 * first weight seen for that index.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// Deltas of one source submesh for one frame index, meant to be placed at vertexOffset in the
/// combined arrays.
/// </summary>
public class BlendShapeFrame
{
	public int frameIndex;
	public int vertexOffset;
	public Vector3[] deltaVertices;
	public Vector3[] deltaNormals;
	public Vector3[] deltaTangents;
    public BlendShapeFrame()
    {
		
    }
}


	public class BlendShape
	{
		public string	shapeName;
		public int		frameCount;
		public List<BlendShapeFrame> frames = new List<BlendShapeFrame> ();
		public List<float> frameWeights = new List<float>();

        public BlendShape()
        {

        }

	/// <summary>
	/// Copies every stored frame with a matching index into the caller's full-length arrays at its
	/// offset; regions with no matching frame keep whatever the caller put there.
	/// </summary>
	public void GetBlendShapeFrameVertices (int frameIndex
		, Vector3[] deltaVertices
		, Vector3[] deltaNormals
		, Vector3[] deltaTangents)
	{
		foreach (var frame in frames) {
			if (frame.frameIndex == frameIndex) {
				Array.Copy (frame.deltaVertices, 0, deltaVertices, frame.vertexOffset, frame.deltaVertices.Length);
				Array.Copy (frame.deltaNormals, 0, deltaNormals, frame.vertexOffset, frame.deltaNormals.Length);
				Array.Copy (frame.deltaTangents, 0, deltaTangents, frame.vertexOffset, frame.deltaTangents.Length);
			}
		}
	}

    /// <summary>
    /// Indexed by frame index; frameWeights keeps the first weight seen for each frame index.
    /// </summary>
    public float GetBlendShapeFrameWeight (int frameIndex
        )
    {
        return frameWeights [frameIndex];
    }
}

	public class BlendShapeCombiner
	{
	private List<BlendShape>	_blendShapes	= new List<BlendShape>();

		
		public BlendShapeCombiner ()
		{
			
		}

		/// <summary>
		/// The vertex count.
		/// </summary>
		public int vertexCount{ get; private set; }

		/// <summary>
		/// The blend shape count.
		/// </summary>
		public int blendShapeCount{ get { return _blendShapes.Count; } }

		/// <summary>
		/// Gets the <see cref="BlendShapeCombiner"/> with the specified shapeIndex.
		/// </summary>
		/// <param name="shapeIndex">Shape index.</param>
		public BlendShape this [int shapeIndex] { get { return _blendShapes [shapeIndex]; } }

	public void Combine(Mesh[] meshes)
	{
		foreach (Mesh mesh in meshes) {
			Combine (mesh);
		}
	}

		/// <summary>
		/// Combine the specified mesh.
		/// </summary>
		/// <param name="mesh">Mesh.</param>
	public void Combine (Mesh mesh)
	{
		int subMeshCount = mesh.subMeshCount;
		int meshVertexCount = mesh.vertexCount;

		// For each blend shape
		int shapeCount = mesh.blendShapeCount;

		for (int i = 0; i < shapeCount; ++i) {
			string shapeName = mesh.GetBlendShapeName (i);

			// Find blend shape
			BlendShape blendShape = _blendShapes.Find ((obj) => obj.shapeName == shapeName);

			// blend shape not found!
			if (blendShape == null) {
				blendShape = new BlendShape ();
				blendShape.shapeName = shapeName;

				_blendShapes.Add (blendShape);
			}

			// For each frame
			int frameCount = mesh.GetBlendShapeFrameCount (i);

			for (int j = 0; j < frameCount; j++) {
				// New arrays are needed for each frame because every submesh record below keeps a
				// reference to them.
				var deltaVertices = new Vector3[meshVertexCount];
				var deltaNormals = new Vector3[meshVertexCount];
				var deltaTangents = new Vector3[meshVertexCount];

				mesh.GetBlendShapeFrameVertices (i, j, deltaVertices, deltaNormals, deltaTangents);

				// Accumulate blend shape
				for (int submeshIndex = 0; submeshIndex < subMeshCount; ++submeshIndex) {
					// Each submesh gets its own record pointing at the same arrays, so the mesh's
					// full deltas are repeated once per submesh in the combined layout.
					BlendShapeFrame frame = new BlendShapeFrame ();

					frame.frameIndex = j;
					// E.g. a first mesh of 100 vertices with 2 submeshes gets offsets 0 and 100
					// and leaves vertexCount at 200; a second mesh of 50 vertices with 1 submesh
					// then starts at 200.
					frame.vertexOffset = meshVertexCount * submeshIndex + vertexCount;
					frame.deltaVertices = deltaVertices;
					frame.deltaNormals = deltaNormals;
					frame.deltaTangents = deltaTangents;

					blendShape.frames.Add (frame);
				}

				float frameWeight = mesh.GetBlendShapeFrameWeight (i, j);

				// Only the first mesh that reaches frame index j sets its weight; weights from
				// later meshes for that index are dropped.
				if (j >= blendShape.frameWeights.Count) {
					blendShape.frameWeights.Add (frameWeight);
				}
			}

			// A shape's frame count is the largest count among the meshes that contain it.
			blendShape.frameCount = Mathf.Max (blendShape.frameCount, frameCount);
		}

		vertexCount += meshVertexCount * subMeshCount;
	}

    /// <summary>
    /// The target mesh is expected to have vertexCount vertices, the length of the delta arrays
    /// passed to AddBlendShapeFrame.
    /// </summary>
    public void CombineTo(Mesh mesh)
    {
        Vector3[] deltaVertices = new Vector3[vertexCount];
        Vector3[] deltaNormals = new Vector3[vertexCount];
        Vector3[] deltaTangents = new Vector3[vertexCount];

        for (int index = 0; index < blendShapeCount; ++index)
        {
            BlendShape blendShape = _blendShapes[index];
            string shapeName = blendShape.shapeName;

            int frameCount = blendShape.frameCount;

            for (int i = 0; i < frameCount; i++)
            {
                // Buffers are reused across shapes and frames, and meshes lacking a shape leave
                // gaps, so they are zeroed before every frame.
                Array.Clear (deltaVertices, 0, vertexCount);
                Array.Clear (deltaNormals, 0, vertexCount);
                Array.Clear (deltaTangents, 0, vertexCount);

                blendShape.GetBlendShapeFrameVertices(i, deltaVertices, deltaNormals, deltaTangents);

                float frameWeight = blendShape.GetBlendShapeFrameWeight(i);

                mesh.AddBlendShapeFrame(blendShape.shapeName, frameWeight, deltaVertices, deltaNormals, deltaTangents);
            }
        }
    }
}
