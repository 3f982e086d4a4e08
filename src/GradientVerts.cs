/*
 * Colors a 24-vertex box mesh face by face. Six serializable groups each hold four corner colors,
 * and DoApply writes them to fixed vertex indices of the mesh taken in Awake. DoCopyColor first
 * sets every corner to the top face's upper-left color and then applies, which gives the whole
 * mesh one flat color. Because of ExecuteInEditMode, Awake also runs in the editor, so the mesh
 * reference exists there before either method is called.
 */
using UnityEngine;

[ExecuteInEditMode]
public class GradientVerts : MonoBehaviour {

	/// <summary>
	/// Each face class holds the same four corner fields, all starting white, so a face nobody
	/// edits is applied as plain white.
	/// </summary>
	[System.Serializable]
	public class Top{
		public Color uppearLeft = Color.white;
		public Color uppearRight = Color.white;
		public Color downLeft = Color.white;
		public Color downRight = Color.white;
	}
	
	[System.Serializable]
	public class Bottom{
		public Color uppearLeft = Color.white;
		public Color uppearRight = Color.white;
		public Color downLeft = Color.white;
		public Color downRight = Color.white;
	}

	[System.Serializable]
	public class Left{
		public Color uppearLeft = Color.white;
		public Color uppearRight = Color.white;
		public Color downLeft = Color.white;
		public Color downRight = Color.white;
	}

	[System.Serializable]
	public class Right{
		public Color uppearLeft = Color.white;
		public Color uppearRight = Color.white;
		public Color downLeft = Color.white;
		public Color downRight = Color.white;
	}

	[System.Serializable]
	public class Front{
		public Color uppearLeft = Color.white;
		public Color uppearRight = Color.white;
		public Color downLeft = Color.white;
		public Color downRight = Color.white;
	}

	[System.Serializable]
	public class Back{
		public Color uppearLeft = Color.white;
		public Color uppearRight = Color.white;
		public Color downLeft = Color.white;
		public Color downRight = Color.white;
	}

	public Top top;
	public Bottom bottom;
	public Left left;
	public Right right;
	public Front front;
	public Back back;

	/// <summary>
	/// Only Awake sets this field and DoApply reads it, so calling DoApply before Awake has run
	/// throws. Reading MeshFilter.mesh gives this object its own mesh instance, so the colors
	/// written here leave the shared mesh asset unchanged.
	/// </summary>
	Mesh msh;
	public bool isApply;
	public bool isCopyColor;
	
	// Use this for initialization
	void Awake () {
		msh = GetComponent<MeshFilter> ().mesh;
	}

	/// <summary>
	/// Top's upper-left color is the source for every assignment, including top's own three other
	/// corners, so it must be set before this runs.
	/// </summary>
	public void DoCopyColor () {

		top.downRight = top.uppearLeft;
		top.downLeft = top.uppearLeft;
		top.uppearRight =  top.uppearLeft;
		
		bottom.uppearRight = top.uppearLeft;
		bottom.downLeft = top.uppearLeft;
		bottom.uppearLeft = top.uppearLeft;
		bottom.downRight = top.uppearLeft;
		
		left.downLeft = top.uppearLeft;
		left.uppearRight = top.uppearLeft;
		left.downRight = top.uppearLeft;
		left.uppearLeft = top.uppearLeft;
		
		right.downLeft = top.uppearLeft;
		right.uppearRight = top.uppearLeft;
		right.downRight = top.uppearLeft;
		right.uppearLeft = top.uppearLeft;
		
		front.downRight = top.uppearLeft;
		front.downLeft = top.uppearLeft;
		front.uppearRight = top.uppearLeft;
		front.uppearLeft = top.uppearLeft;
		
		back.downRight = top.uppearLeft;
		back.downLeft = top.uppearLeft;
		back.uppearRight = top.uppearLeft;
		back.uppearLeft = top.uppearLeft;

		DoApply ();
	}
	
	/// <summary>
	/// Builds a fresh array sized to the vertex count but fills only indices 0 to 23. The mesh
	/// therefore needs at least 24 vertices, and any vertex past 23 keeps the array's default
	/// color. Assigning the whole array to msh.colors is the step that pushes the colors to the
	/// mesh.
	/// </summary>
	public void DoApply () {

		Color[] vertexColors = new Color[msh.vertices.Length];
		vertexColors[4] = top.downRight;
		vertexColors[5] = top.downLeft;
		vertexColors[8] = top.uppearRight;
		vertexColors[9] = top.uppearLeft;
		
		vertexColors[12] = bottom.uppearRight;
		vertexColors[13] = bottom.downLeft;
		vertexColors[14] = bottom.uppearLeft;
		vertexColors[15] = bottom.downRight;
		
		
		vertexColors[16] = left.downLeft;
		vertexColors[17] = left.uppearRight;
		vertexColors[18] = left.downRight;
		vertexColors[19] = left.uppearLeft;
		
		vertexColors[20] = right.downLeft;
		vertexColors[21] = right.uppearRight;
		vertexColors[22] = right.downRight;
		vertexColors[23] = right.uppearLeft;
		
		vertexColors[6] = front.downRight;
		vertexColors[7] = front.downLeft;
		vertexColors[10] = front.uppearRight;
		vertexColors[11] = front.uppearLeft;
		
		vertexColors[0] = back.downRight;
		vertexColors[1] = back.downLeft;
		vertexColors[2] = back.uppearRight;
		vertexColors[3] = back.uppearLeft;
		
		msh.colors = vertexColors;
	}
}
