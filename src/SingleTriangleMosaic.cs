/*
 * Builds a flat mosaic mesh of 39 by 39 cells. Each cell is split into two triangles with their
 * own vertices, so each triangle carries a single random colour. Start fills vertex, index,
 * colour, UV and normal arrays and assigns them to a new mesh. Update re-randomises some of the
 * colours about once a second by reading, editing and writing back colors32.
 */
using UnityEngine;

[RequireComponent(typeof(MeshRenderer))]
[RequireComponent(typeof(MeshFilter))]
public class SingleTriangleMosaic : MonoBehaviour
{
    MeshFilter  _meshFilter;
    float       lastUpdate;
    float       _offsetX;
    float       _offsetY;

    void Start()
    {
        _meshFilter = GetComponent<MeshFilter>();
        _meshFilter.mesh = new Mesh();

        // The arrays hold 25002 entries but only 9126 are filled (1521 cells times 6). The rest
        // keep their defaults, so the trailing indices are all 0 and form zero-area triangles at
        // the first vertex. The normals stay zero throughout.
        Vector3[] v = new Vector3[25002];
        int[] i = new int[v.Length];
        Color32[] c = new Color32[v.Length];
        Vector2[] uvs = new Vector2[v.Length];
        Vector3[] n = new Vector3[v.Length];

        int count = 0;

        float y = 0;
        float offset = 0;

        for (int j = 0; j < 40; j++)
        {
            y = j;
            // Odd rows place their vertices half a unit over, so their bottom points line up with
            // the k ± 0.5 points on top of the even row below.
            if (j % 2 == 0)
            {
                offset = 0;
            }
            else
            {
                offset = -0.5f;
            }
            for (int k = 0; k < 40; k++)
            {
                // The loops run to 40, but only j and k below 39 emit a cell, giving 39 × 39 =
                // 1521 cells.
                if (j < 39 && k < 39)
                {
                    if (j % 2 == 0)
                    {
                        // On an even row, the first triangle has its point at (k, y) and its edge
                        // on y + 1. The second has its edge on y and its point at (k + 0.5, y +
                        // 1).
                        v[count] = new Vector3(k, y, 0);
                        v[count + 1] = new Vector3(k - 0.5f, y + 1, 0);
                        v[count + 2] = new Vector3(k + 0.5f, y + 1, 0);
                        v[count + 3] = new Vector3(k, y, 0);
                        v[count + 4] = new Vector3(k + 0.5f, y + 1, 0);
                        v[count+5] = new Vector3(k+1, y, 0);

                        // Indices simply equal vertex positions because no vertex is shared
                        // between triangles.
                        i[count] = count;
                        i[count + 1] = count + 1;
                        i[count + 2] = count + 2;
                        i[count + 3] = count + 3;
                        i[count + 4] = count + 4;
                        i[count + 5] = count + 5;

                        // Each triangle gets one UV for all three corners. For example, cell k =
                        // 2, j = 3 gives (0.02, 0.03) and (0.025, 0.03).
                        uvs[count] = new Vector2((k / 100.0f), ((j) / 100.0f));
                        uvs[count + 1] = uvs[count];
                        uvs[count + 2] = uvs[count];
                        uvs[count + 3] = new Vector2((k + 0.5f) / 100.0f, ((j) / 100.0f));
                        uvs[count + 4] = uvs[count + 3];
                        uvs[count + 5] = uvs[count + 3];
                    }
                    else
                    {
                        v[count] = new Vector3(k - 0.5f, y, 0);
                        v[count + 1] = new Vector3(k, y + 1, 0);
                        v[count + 2] = new Vector3(k + 0.5f, y, 0);
                        v[count + 3] = new Vector3(k + 0.5f, y, 0);
                        v[count + 4] = new Vector3(k, y + 1, 0);
                        v[count + 5] = new Vector3(k + 1, y + 1, 0);

                        i[count] = count;
                        i[count + 1] = count + 1;
                        i[count + 2] = count + 2;
                        i[count + 3] = count + 3;
                        i[count + 4] = count + 4;
                        i[count + 5] = count + 5;

                        uvs[count] = new Vector2((k / 100.0f), ((j) / 100.0f));
                        uvs[count + 1] = uvs[count];
                        uvs[count + 2] = uvs[count];
                        uvs[count + 3] = new Vector2((k + 0.5f) / 100.0f, ((j) / 100.0f));
                        uvs[count + 4] = uvs[count + 3];
                        uvs[count + 5] = uvs[count + 3];
                    }

                    // Random.Range with ints excludes the maximum, so each channel ranges from 0
                    // to 254; alpha is fully opaque.
                    c[count] = new Color32((byte)Random.Range(0, 255), (byte)Random.Range(0, 255), (byte)Random.Range(0, 255), 255);
                    c[count + 1] = c[count];
                    c[count + 2] = c[count];
                    c[count + 3] = new Color32((byte)Random.Range(0, 255), (byte)Random.Range(0, 255), (byte)Random.Range(0, 255), 255);
                    c[count + 4] = c[count + 3];
                    c[count + 5] = c[count + 3];

                    count+=6;
                }
            }
        }

        _meshFilter.mesh.vertices = v;
        _meshFilter.mesh.SetIndices(i, MeshTopology.Triangles, 0);
        _meshFilter.mesh.colors32 = c;
        _meshFilter.mesh.uv = uvs;
        _meshFilter.mesh.normals = n;
    }

	void Update()
    {
        // lastUpdate starts at 0, so the first refresh comes once Time.time passes 1 second.
        if (Time.time > lastUpdate + 1)
        {
            lastUpdate = Time.time;
            // colors32 returns a copy, so the edit only takes effect when it is assigned back
            // below.
            Color32[] colors = _meshFilter.mesh.colors32;
            int count = 0;
            // Touches 11 × 10 = 110 cells, the first 660 entries in build order. That covers row
            // 0's 39 cells, row 1's 39 cells and 32 cells of row 2.
            for (int j = 0; j < 11; j++)
            {
                for (int k = 0; k < 10; k++)
                {
                    colors[count] = new Color32((byte)Random.Range(0, 255), (byte)Random.Range(0, 255), (byte)Random.Range(0, 255), 255);
                    colors[count + 1] = colors[count];
                    colors[count + 2] = colors[count];
                    colors[count + 3] = new Color32((byte)Random.Range(0, 255), (byte)Random.Range(0, 255), (byte)Random.Range(0, 255), 255);
                    colors[count + 4] = colors[count + 3];
                    colors[count + 5] = colors[count + 3];

                    count += 6;
                }
            }


            _meshFilter.mesh.colors32 = colors;
        }
        

    }
}
