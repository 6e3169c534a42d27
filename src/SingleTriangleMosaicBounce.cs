/*
 * Builds a mesh of 39 by 39 cells, each holding two interlocking triangles, and gives every
 * triangle one random vertex color and one flat UV. Start fills the vertex, index, color and UV
 * arrays once and hands them to the mesh. Update then scrolls the material's texture offset by one
 * 1/512 step every half second. On a six-second cycle it also glides the BG image's hue,
 * saturation and brightness toward a new random target.
 */
using UnityEngine;
using UnityEngine.UI;

//RANDOM COLOR PATTERN
[RequireComponent(typeof(MeshFilter))]
[RequireComponent(typeof(MeshRenderer))]

public class SingleTriangleMosaicBounce : MonoBehaviour
{		
	MeshFilter _meshFilter;
	
	float lastUpdate;
	float _offsetX;
	float _offsetY;
	public Image BG;
	float[] bArray = new float[6400];
	Color32[] colors = new Color32[25002];

	void Start ()
	{
	    _meshFilter = GetComponent<MeshFilter>();
		_meshFilter.mesh = new Mesh();

		// Populate the vertex, index and color arrays
		Vector3[] vertices = new Vector3[25002];
		int[] indices = new int[vertices.Length];
		Color32[] colors = new Color32[vertices.Length];
		
				Vector2[] uv = new Vector2[vertices.Length];
		Vector3[] normals = new Vector3[vertices.Length];
		
		int v = 0;
		
		float offset = 0;
		
		float rowShift = 0;
		// The loops run 40 by 40, but only cells with x and y below 39 emit geometry, so 39 × 39 ×
		// 6 = 9126 of the 25002 array slots are filled and later slots keep their default values.
		for (int y = 0; y < 40; ++y)
		{
			offset = y;
			if (y % 2 == 0)
			{
				rowShift = 0;
			}
			else
			{
				rowShift = -0.5f;
			}
			for (int x = 0; x < 40; ++x)
			{
				// Make another quad
				if (y < 39 && x < 39)
				{
					// Even rows point the first triangle's tip up and odd rows point it down, so
					// neighbouring rows interlock with a half-cell offset.
					if (y % 2 == 0)
					{
						// Make another quad
						vertices[v] = new Vector3(x, offset, 0);
						vertices[v + 1] = new Vector3(x - 0.5f, offset + 1, 0);
						vertices[v + 2] = new Vector3(x + 0.5f, offset + 1, 0);

						vertices[v + 3] = new Vector3(x, offset, 0);
						vertices[v + 4] = new Vector3(x + 0.5f, offset + 1, 0);
						vertices[v + 5] = new Vector3(x + 1, offset, 0);
						
						indices[v] = (v);
						indices[v + 1] = (v + 1);
						indices[v + 2] = (v + 2);

						indices[v + 3] = (v + 3);
						indices[v + 4] = (v + 4);
						indices[v + 5] = (v + 5);


						// 0.001953125 is 1/512. All three vertices share one UV so the triangle
						// samples a single texel, and the second triangle reads 200 steps further
						// along x (200 × 1/512 = 0.390625).
						uv[v] = new Vector2(x * 0.001953125f, y * 0.001953125f);
						uv[v+1] = uv[v];
						uv[v+2] = uv[v];

						uv[v+3] = new Vector2((x + 200)*0.001953125f, y * 0.001953125f);
						uv[v+4] = uv[v+3];
						uv[v+5] = uv[v+3];

						
					}
					else
					{
						// Make another quad
						vertices[v] = new Vector3(x - 0.5f, offset, 0);
						vertices[v + 1] = new Vector3(x, offset + 1, 0);
						vertices[v + 2] = new Vector3(x + 0.5f, offset, 0);

						vertices[v + 3] = new Vector3(x + 0.5f, offset, 0);
						vertices[v + 4] = new Vector3(x, offset + 1, 0);
						vertices[v + 5] = new Vector3(x + 1, offset + 1, 0);
						
						indices[v] = (v);
						indices[v + 1] = (v + 1);
						indices[v + 2] = (v + 2);

						indices[v + 3] = (v + 3);
						indices[v + 4] = (v + 4);
						indices[v + 5] = (v + 5);


						uv[v] = new Vector2(x * 0.001953125f, y * 0.001953125f);
						uv[v+1] = uv[v];
						uv[v+2] = uv[v];
						
						uv[v+3] = new Vector2((x + 200) * 0.001953125f, y * 0.001953125f);
						uv[v+4] = uv[v+3];
						uv[v+5] = uv[v+3];

					}

					colors[v] = new Color32((byte)Random.Range(0, 255), (byte)Random.Range(0, 255), (byte)Random.Range(0, 255), 255);
					colors[v+1] = colors[v];
					colors[v+2] = colors[v];

					colors[v+3] = new Color32((byte)Random.Range(0, 255), (byte)Random.Range(0, 255), (byte)Random.Range(0, 255), 255);
					colors[v+4] = colors[v+3];
					colors[v+5] = colors[v+3];

					v += 6;
				}
				




			}
		}
				

		// Assign them to the mesh
		_meshFilter.mesh.vertices = vertices;
		_meshFilter.mesh.SetIndices(indices, MeshTopology.Triangles, 0);
		_meshFilter.mesh.colors32 = colors;
		_meshFilter.mesh.uv = uv;
		_meshFilter.mesh.normals = normals;
	}
	
	float hCur;
	float sCur;
	float bCur;
	
	float targetTime;
	
	float hTarget;
	float sTarget;
	float bTarget;
	
	float hDelta;
	float sDelta;
	float bDelta;
	
	void Update()
	{
		// lastUpdate advances by a fixed 0.5 rather than jumping to Time.time, so after a long
		// stall the offset steps once per frame until it catches up.
		if (Time.time >= lastUpdate + 0.5f)
		{
			lastUpdate += 0.5f;
			_offsetX += 0.001953125f;
			_offsetY += 0.001953125f;
			GetComponent<Renderer>().material.mainTextureOffset = new Vector2(_offsetX, _offsetY);
		}
		
		if (Time.time >= targetTime)
		{
			// New target
			targetTime = Time.time + 6;
			hCur = hTarget;
			sCur = sTarget;
			bCur = bTarget;
			
			// Redrawing until the hue is at least 0.2 away forces a visible change; with hCur in
			// 0..1 such a range always exists, so the loop ends.
			hTarget = Random.RandomRange(0f, 1f);
			while(Mathf.Abs(hTarget - hCur) < 0.2f)
			{
				hTarget = Random.RandomRange(0f, 1f);
			}
			
			sTarget = Random.RandomRange(0.4f, 0.47f);
			bTarget = Random.RandomRange(0.15f, 0.37f);
			
			// Dividing by 6 gives change per second over the six-second cycle, e.g. hue 0.1 to 0.7
			// moves 0.1 per second and arrives as the next target is drawn.
			hDelta = (hTarget - hCur)/6;
			sDelta = (sTarget - sCur)/6;
			bDelta = (bTarget - bCur)/6;
		}
		
		hCur += hDelta * Time.deltaTime;
		sCur += sDelta * Time.deltaTime;
		bCur += bDelta * Time.deltaTime;
		
		BG.color = new HSBColor(hCur, sCur, bCur).ToColor();
	}
}
