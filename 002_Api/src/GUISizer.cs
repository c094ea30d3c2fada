using UnityEngine;
using System.Collections.Generic;

public class GUISizer : MonoBehaviour
{
    static float WIDTH = 1024f;
    static float HEIGHT = 768f;
	static List<Matrix4x4> stack = new List<Matrix4x4>();

    public static void BeginGUI ()
	{
		// record GUI.matrix to restore it also after return
		stack.Add (GUI.matrix);

		// Setup screen resize matrix
		Matrix4x4 m = new Matrix4x4 ();
		float rx = Screen.width, ry = Screen.height;
		float rw = rx / ry;
		float size = 1;
		Vector3 offset = Vector3.zero;
		if (rw < WIDTH / HEIGHT) {
			// Screen is narrow, limit horizontally
			size = Screen.width / WIDTH;
			offset.y += (Screen.height - HEIGHT * size) * 0.5f;
		} 
		else {
			// Screen is wide, limit vertically
			size = Screen.height / HEIGHT;
			offset.x += (Screen.width - WIDTH * size) * 0.5f;
		}
		m.SetTRS (offset, Quaternion.identity, Vector3.one * size);
		GUI.matrix *= m;
	}

	public static void EndGUI ()
	{
		GUI.matrix = stack [stack.Count - 1];
		stack.RemoveAt (stack.Count - 1);
	}
}
