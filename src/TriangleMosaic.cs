/*
 * Builds a flat mesh once at start from 11 rows of 10 vertices, with every other row shifted half
 * a unit left. The vertices are joined into triangles and given random opaque vertex colours.
 */
using UnityEngine;

[RequireComponent( typeof( MeshFilter ) )]
[RequireComponent (typeof (MeshRenderer))]
public class TriangleMosaic : MonoBehaviour
{	
	private MeshFilter _meshFilter;

	void Start ()
	{		
		_meshFilter = GetComponent<MeshFilter>();
		_meshFilter.mesh = new Mesh();
		
		Vector3[] vertices = new Vector3[120];
		int[] triangles = new int[720];
		
		Color32[] colors = new Color32[120];
		
		Vector2[] UVs = new Vector2[120];

		Vector3[] norms = new Vector3[120];
		
		int i = 0;
		float top = 0;
		float offset = 0;
		for(int y = 0; y < 11; ++y)
		{			
			offset = -0.5f;
			if(y % 2 == 0)
			{				
				offset = 0;
			}
			
			top = y;
			for(int x = 0; x < 10; ++x)			
			{
				// The last row and column start no quad. Each vertex's two triangles go in slots
				// i*6 to i*6+5, so the slots of those vertices keep their default zeros.
				if((y < 10) && (x < 9))
				{
					if(y % 2 == 0)
					{
						// Even row example, y 0 and x 0: triangles (0, 10, 11) and (0, 11, 1). Odd
						// rows pair the vertices the other way to follow the shift.
						triangles[i*6]   = (y * 10) + x;
						triangles[i*6+1] = ((y + 1) * 10) + x;
						triangles[i*6+2] = ((y + 1)*10) + x + 1;
						
						triangles[i*6+3] = (y * 10) + x;
						triangles[i*6+4] = ((y + 1) * 10) + x + 1;
						triangles[i*6+5] = (y*10) + x + 1;	
					} else
					{
						triangles[i*6]   = (y * 10) + x;
						triangles[i*6+1] = ((y + 1) * 10) + x;
						triangles[i*6+2] = (y*10) + x + 1;
						
						triangles[i*6+3] = (y*10) + x + 1;
						triangles[i*6+4] = ((y + 1) * 10) + x;
						triangles[i*6+5] = ((y + 1)*10) + x + 1;
					}
				}

				colors[i] = new Color32((byte)Random.Range(0, 255), (byte)Random.Range(0,255), (byte)Random.Range(0,255), 255);
				Debug.Log(colors[i]);
				UVs[i] = new Vector2(0, 0);
				norms[i] = new Vector3(0, 0, -1);
				vertices[i++] = new Vector3(x + offset, top, 0);				
			}
		}
		
		Debug.Log(i-1);
		Debug.Log((((i-1)*6)+5));
		Debug.Log(20);
		
		// Vertices are set before the indices, since Unity rejects indices past the vertex count.
		_meshFilter.mesh.vertices = vertices;
		_meshFilter.mesh.SetIndices(triangles, MeshTopology.Triangles, 0);
		_meshFilter.mesh.colors32 = colors;
		_meshFilter.mesh.uv = UVs;
		_meshFilter.mesh.normals = norms;
	}

	void Update ()
	{
		
	}
}
